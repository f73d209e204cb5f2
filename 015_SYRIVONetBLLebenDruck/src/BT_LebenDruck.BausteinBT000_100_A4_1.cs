/*
 * Builds the sequence of print blocks for one person on an application printout and appends them,
 * in order, to the shared m_variantenListe. Each block gets its own list of variable values. A
 * value that is present is printed and its FormularfeldBleiben copies the _antragCloud field,
 * while a missing value is printed blank with FormularfeldBleiben set to true. Between its own
 * blocks the method calls the other Ausgeben/Liefere builders, passing on the same footer, product
 * and person number, so the call order is the print order. The last appended entry is flagged as
 * the group end, and a block that depends on the person's position in the company may follow it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml.Schema;
using SYRIVO.Net.BL.Basis;
using System.Reflection.Emit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_ST_StellungImBetrieb = SYRIVO.Net.DM.Zendelio.Partner.BT_ST_StellungImBetrieb;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Baustein Versicherungsnehmer VN für einzelne Person holen
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_erstesElementInGruppe"></param>
        void AusgebenBausteinBT000_100_A4_1(BT_Person _person, bool _erstesElementInGruppe, BT_DruckInfo _fuss, BT_Produkt _produkt, int _nrPerson)
        {

            //Rueckgabewert aufbauen
            BT_DruckInfoGruppen _baustein = new BT_DruckInfoGruppen("100A4.1a") { VariantenNrInReport = 125, Abstand = BT_BausteinAbstand.KeinAbstand, AnGruppeAnhaengen = true };
            // The footer is only assigned when one is given, so a null _fuss leaves the block's
            // own default untouched; every later block in this method repeats this check.
            if (_fuss != null)
            {
                _baustein.FussBaustein = _fuss;
            }
            // Only this first block can open a group, and only when the caller says so; the later
            // blocks here are appended with AnGruppeAnhaengen and never set
            // ErsterBausteinInGruppe.
            if (_erstesElementInGruppe)
            {
                _baustein.ErsterBausteinInGruppe = true;
            }
            //Liste der Variablenwerte
            var varwLeist = new List<BT_DruckVarWert>();
            // The list is attached to the block first and filled afterwards through varwLeist, so
            // every Add below lands in block 100A4.1a until varwLeist is replaced.
            _baustein.VariablenListe = varwLeist;
            // The address parts default to empty strings, so a missing person, an empty Anschrift
            // list or a null first entry all reach the blank branches of the Adresse abfuellen
            // region.
            string strasse = "";
            string hausnr = "";
            string land = "";
            string plz = "";
            string ort = "";
            #region Person vorhanden?
            // Without a person, the else branch at the end of this region adds every field of the
            // block as empty, so the block keeps the same set of variables either way.
            if (_person != null)
            {
                //Adresse
                if (_person.Anschrift.Count > 0)
                {
                    // Only the first address entry is read; any further entries are ignored.
                    if (_person.Anschrift[0] != null)
                    {

                        if (!string.IsNullOrEmpty(_person.Anschrift[0].Strasse))
                        {
                            strasse = _person.Anschrift[0].Strasse;
                        }
                        if (!string.IsNullOrEmpty(_person.Anschrift[0].Hausnummer))
                        {
                            hausnr = _person.Anschrift[0].Hausnummer;
                        }
                        // The country enum is turned into text with BT_EnumToString.Land, and the
                        // value is only kept when that text is not empty.
                        if (!string.IsNullOrEmpty(BT_EnumToString.Land(_person.Anschrift[0].Land)))
                        {

                            land = BT_EnumToString.Land(_person.Anschrift[0].Land);
                        }
                        if (!string.IsNullOrEmpty(_person.Anschrift[0].Postleitzahl))
                        {
                            plz = _person.Anschrift[0].Postleitzahl;
                        }
                        if (!string.IsNullOrEmpty(_person.Anschrift[0].Ort))
                        {
                            ort = _person.Anschrift[0].Ort;
                        }
                    }
                }

                // All text fields follow the same rule: blank or whitespace gives an empty value
                // with FormularfeldBleiben true, and a real value is printed with
                // FormularfeldBleiben equal to _antragCloud. The form field name gets the person
                // number as suffix, e.g. CA_NachnameVP1 for _nrPerson 1.
                if (string.IsNullOrWhiteSpace(_person.Name))
                {
                    varwLeist.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_NachnameVP" + _nrPerson });
                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("Nachname", _person.Name) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_NachnameVP" + _nrPerson });
                }

                if (string.IsNullOrWhiteSpace(_person.Vorname))
                {
                    varwLeist.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_VornameVP" + _nrPerson });
                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("Vorname", _person.Vorname) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_VornameVP" + _nrPerson });
                }

                if (string.IsNullOrWhiteSpace(_person.Titel))
                {
                    varwLeist.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TitelVP" + _nrPerson });
                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("Titel", _person.Titel) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_TitelVP" + _nrPerson });
                }


                // Geschlecht has priority over Anrede. Both checkboxes share the form field
                // CA_KGeschlechtVP plus the person number, and exactly one of them is set to 1
                // when the sex can be decided.
                if (_person.Geschlecht != null)
                {
                    switch (_person.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            varwLeist.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = _antragCloud });
                            varwLeist.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = _antragCloud });
                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            varwLeist.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = _antragCloud });
                            varwLeist.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = _antragCloud });
                            break;
                        // A Geschlecht value that is neither male nor female adds no gender
                        // checkboxes at all; the Anrede fallback is not tried in that case.
                        default:
                            break;
                    }
                }
                else
                {
                    // Anrede is only consulted when Geschlecht is null. It is cast to
                    // BT_ST_Anredeschluessel, and Herr_1 maps to male while Frau_2 and Frauundfrau
                    // both map to female.
                    if (_person.Anrede != null)
                    {
                        var _anrede = (BT_ST_Anredeschluessel)_person.Anrede;
                        switch (_anrede)
                        {
                            case BT_ST_Anredeschluessel.Herr_1:
                                varwLeist.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = _antragCloud });
                                varwLeist.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = _antragCloud });
                                break;
                            case BT_ST_Anredeschluessel.Frau_2:
                            case BT_ST_Anredeschluessel.Frauundfrau:
                                varwLeist.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = _antragCloud });
                                varwLeist.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = _antragCloud });
                                break;
                            // Any other salutation adds no gender checkboxes.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // With neither Geschlecht nor Anrede both boxes are printed unchecked and
                        // FormularfeldBleiben is set to true, as for other missing values.
                        varwLeist.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = true });
                        varwLeist.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = true });
                    }
                }

                // A missing birth date is passed as null, not as an empty string.
                if (_person.Geburtsdatum_DateTime == null)
                {
                    varwLeist.Add(new BT_DruckVarWert("GebDat", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebDatVP" + _nrPerson });
                }
                else
                {
                    // The date is printed as dd.MM.yyyy, e.g. 3 March 1980 becomes 03.03.1980.
                    // Only person 0 copies _antragCloud here; for any other person number a filled
                    // birth date always gets FormularfeldBleiben false.
                    varwLeist.Add(new BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")) { FeldBreite = 480, FormularfeldBleiben = _nrPerson == 0 ? _antragCloud : false, FeldName = "CA_GebDatVP" + _nrPerson });
                }

                if (!string.IsNullOrWhiteSpace(_person.Geburtsort))
                {
                    varwLeist.Add(new BT_DruckVarWert("GebOrt", _person.Geburtsort) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_GebOrtVP" + _nrPerson });
                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("GebOrt", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebOrtVP" + _nrPerson });
                }

                // The birth country is tested through its text form from BT_EnumToString.Land, the
                // same conversion used for the address country.
                if (!string.IsNullOrWhiteSpace(BT_EnumToString.Land(_person.Geburtsland)))
                {
                    varwLeist.Add(new BT_DruckVarWert("GebLand", BT_EnumToString.Land(_person.Geburtsland)) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_GebLandVP" + _nrPerson });
                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("GebLand", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebLandVP" + _nrPerson });
                }

                // A positive age from BT_EintrittsalterHV is printed as text with a unit, e.g. 35
                // becomes "35 Jahre". That variable carries no FeldName or width. A result of zero
                // or less yields null with the form field CA_EintrittsalterVP plus the person
                // number.
                if (BT_EintrittsalterHV.Eintrittsalter(_produkt, _person) > 0)
                {

                    varwLeist.Add(new BT_DruckVarWert("Eintrittsalter", BT_EintrittsalterHV.Eintrittsalter(_produkt, _person) + " Jahre"));

                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("Eintrittsalter", null) { FeldBreite = 480, FeldName = "CA_EintrittsalterVP" + _nrPerson });
                }

                var natio = _person.Staatsangehoerigkeit;
                // The nationality is tested through its ToString form, so a value whose string
                // form is blank is treated as missing and prints an empty field of width 1330.
                if (string.IsNullOrWhiteSpace(natio.ToString()))
                {
                    varwLeist.Add(new BT_DruckVarWert("Nation", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_NationVP" + _nrPerson });
                }
                else
                {
                    // When the text for the nationality contains "sonstige", the free-text
                    // SonstigeStaatsangehoerigkeit is printed instead, or an empty field if that
                    // text is null.
                    if (BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit).Contains("sonstige"))
                    {
                        if (_person.SonstigeStaatsangehoerigkeit != null)
                        {
                            varwLeist.Add(new BT_DruckVarWert("Nation", _person.SonstigeStaatsangehoerigkeit) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_NationVP" + _nrPerson });
                        }
                        else
                        {
                            varwLeist.Add(new BT_DruckVarWert("Nation", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_NationVP" + _nrPerson });
                        }

                    }
                    else
                    {
                        varwLeist.Add(new BT_DruckVarWert("Nation", BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit)) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_NationVP" + _nrPerson });
                    }
                }
            }
            else
            {
                // Without a person every field of this block is still added with an empty value or
                // null, so the layout receives the same variable names as with a person.
                varwLeist.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_NachnameVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_VornameVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TitelVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = true });
                varwLeist.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FeldName = "CA_KGeschlechtVP" + _nrPerson, FormularfeldBleiben = true });
                varwLeist.Add(new BT_DruckVarWert("GebDat", null) { FeldBreite = 480, FeldName = "CA_GebDatVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("Eintrittsalter", null) { FeldBreite = 480, FeldName = "CA_EintrittsalterVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("GebOrt", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebOrtVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("GebLand", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebLandVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("Nation", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_NatioVP" + _nrPerson });

            }
            #endregion

            #region Adresse abfuellen
            // This region runs whether or not a person exists and uses the values gathered above.
            // Strasse, Hausnummer, LandKennzeichen and Plz use width 480, while Ort uses 1330 like
            // Nation and EMail.
            if (string.IsNullOrWhiteSpace(strasse))
            {
                varwLeist.Add(new BT_DruckVarWert("Strasse", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_StrasseVP" + _nrPerson });
            }
            else
            {
                varwLeist.Add(new BT_DruckVarWert("Strasse", strasse) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_StrasseVP" + _nrPerson });
            }

            if (string.IsNullOrWhiteSpace(hausnr))
            {
                varwLeist.Add(new BT_DruckVarWert("Hausnummer", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_HausnummerVP" + _nrPerson });
            }
            else
            {
                varwLeist.Add(new BT_DruckVarWert("Hausnummer", hausnr) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_HausnummerVP" + _nrPerson });
            }

            if (string.IsNullOrWhiteSpace(land))
            {
                varwLeist.Add(new BT_DruckVarWert("LandKennzeichen", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_LandKennzeichenVP" + _nrPerson });
            }
            else
            {
                varwLeist.Add(new BT_DruckVarWert("LandKennzeichen", land) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_LandKennzeichenVP" + _nrPerson });
            }

            if (string.IsNullOrWhiteSpace(plz))
            {
                varwLeist.Add(new BT_DruckVarWert("Plz", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_PlzVP" + _nrPerson });
            }
            else
            {
                varwLeist.Add(new BT_DruckVarWert("Plz", plz) { FeldBreite = 480, FormularfeldBleiben  = _antragCloud, FeldName = "CA_PlzVP" + _nrPerson });
            }

            if (string.IsNullOrWhiteSpace(ort))
            {
                varwLeist.Add(new BT_DruckVarWert("Ort", "") { FeldBreite = 1330, FormularfeldBleiben = true , FeldName = "CA_OrtVP" + _nrPerson });
            }
            else
            {
                varwLeist.Add(new BT_DruckVarWert("Ort", ort) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_OrtVP" + _nrPerson });
            }
            #endregion



            //Baustein in die Variantenliste aufnehmen
            m_variantenListe.Add(_baustein);

            // Bausteine der Gruppe hinzufuegen

            AusgebenBausteinBT000_100_A4e(_person, _fuss, _nrPerson);
            // The blocks that these two calls produce are appended after 100A4.1a, so they are
            // printed in that order.
            AusgebenBausteinBT000_100_A4a(_person, _produkt, _fuss, _nrPerson);

            // liefere SB für PP Versicherungsbeginn February 2020

            var _bestAkt = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();

            // Only the last BT_BestandsaktionDaten entry in the additional transaction data
            // counts. The flag stays true unless that entry has EvradorBestandsaktion set to true.
            // It then decides the family status below and is passed on to Z47, Z42, Z42a and A4c.
            var _keineBestandsaktion = true;

            if(_bestAkt != null && _bestAkt.EvradorBestandsaktion == true)
            {
                _keineBestandsaktion = false;
            }

            // The variable is reused for the next block. The block built above was already
            // appended to m_variantenListe, so it stays in the list.
            _baustein = new BT_DruckInfoGruppen("100A4.1ba") { VariantenNrInReport = 127, Abstand = BT_BausteinAbstand.XBasisparameter, AnGruppeAnhaengen = true };
            if (_fuss != null)
            {
                _baustein.FussBaustein = _fuss;
            }

            // A new list is created so the new block does not share the variable list of the block
            // before it.
            varwLeist = new List<BT_DruckVarWert>();  //Liste wird damit fuer den naechsten Baustein genutzt
            _baustein.VariablenListe = varwLeist;

            if (_person != null)
            {
                // Family status is only printed for a known Familienstand outside an inventory
                // action. Married or in a registered partnership checks Kverheiratet, and any
                // other known status checks Knichtverheiratet.
                if (_person.Familienstand != null && _keineBestandsaktion)
                {
                    if (_person.IstVerheiratetInEingetragenerLebenspartnerschaft())
                    {
                        varwLeist.Add(new BT_DruckVarWert("Kverheiratet", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KFamStandVP" + _nrPerson });
                        varwLeist.Add(new BT_DruckVarWert("Knichtverheiratet", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KFamStandVP" + _nrPerson });
                    }
                    else
                    {
                        varwLeist.Add(new BT_DruckVarWert("Knichtverheiratet", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KFamStandVP" + _nrPerson });
                        varwLeist.Add(new BT_DruckVarWert("Kverheiratet", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KFamStandVP" + _nrPerson });
                    }
                }
                else
                {
                    // With no Familienstand, or during an inventory action, both boxes stay
                    // unchecked and FormularfeldBleiben is set to true.
                    varwLeist.Add(new BT_DruckVarWert("Knichtverheiratet", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_KFamStandVP" + _nrPerson});
                    varwLeist.Add(new BT_DruckVarWert("Kverheiratet", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_KFamStandVP" + _nrPerson });
                }


                if (string.IsNullOrWhiteSpace(_person.EMail()))
                {
                    varwLeist.Add(new BT_DruckVarWert("EMail", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_EMailVP" + _nrPerson });
                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("EMail", _person.EMail()) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_EMailVP" + _nrPerson });
                }

                // The phone entries that Telefon1() and Telefon2() read, in the same order. Index 0
                // labels the type of Telefon1 and index 1 labels Telefon2.
                var tele = _person.GetTelefonverbindungen().ToArray();


                // Each printed number also sets a matching GPM_tel1 or GPM_tel2 label with the
                // type text from the phone entry. These label variables carry no FeldName and are
                // set to empty when the number is blank.
                if (string.IsNullOrWhiteSpace(_person.Telefon1()))
                {
                    varwLeist.Add(new BT_DruckVarWert("Telefon1", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TelefonVP" + _nrPerson });
                    varwLeist.Add(new BT_DruckVarWert("GPM_tel1", ""));
                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("Telefon1", _person.Telefon1()) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_TelefonVP" + _nrPerson });
                    varwLeist.Add(new BT_DruckVarWert("GPM_tel1", BT_EnumToString.TelefonKommunikationstyp(tele[0].ArtID)));
                }

                if (string.IsNullOrWhiteSpace(_person.Telefon2()))
                {
                    // The second phone number uses the form field CA_HandyVP, while the first one
                    // uses CA_TelefonVP.
                    varwLeist.Add(new BT_DruckVarWert("Telefon2", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_HandyVP" + _nrPerson });
                    varwLeist.Add(new BT_DruckVarWert("GPM_tel2", ""));
                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("Telefon2", _person.Telefon2()) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_HandyVP" + _nrPerson });
                    // A second number is printed from Telefon2, and its type comes from the entry
                    // at index 1.
                    varwLeist.Add(new BT_DruckVarWert("GPM_tel2", BT_EnumToString.TelefonKommunikationstyp(tele[1].ArtID)));
                }
          


            }
            else
            {
                // Without a person, both family status boxes are unchecked with
                // FormularfeldBleiben equal to _antragCloud, while the phone and e-mail fields use
                // true. No GPM_tel labels are added in this case.
                varwLeist.Add(new BT_DruckVarWert("Kverheiratet", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KFamStandVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("Knichtverheiratet", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KFamStandVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("Telefon1", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TelefonVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("Telefon2", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_HandyVP" + _nrPerson });
                varwLeist.Add(new BT_DruckVarWert("EMail", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_EMailVP" + _nrPerson });
            }

            //Baustein in die Variantenliste aufnehmen
            m_variantenListe.Add(_baustein);

            // Bausteine der Gruppe Antragsteller anhängen

            AusgebenBausteinBT000_100_A4k(_produkt, _person, _fuss);   // persönliche Daten, bisher nicht mit in der Antragsteller-Gruppe
            // These builders get the inventory-action flag computed above, so their output can
            // differ during an inventory action in the same way as the family status here.
            LiefereBausteinBT000_100_Z47(_produkt, _person, _keineBestandsaktion, _fuss, _nrPerson);
            LiefereBausteinBT000_100_Z42(_produkt, _person, _keineBestandsaktion, _fuss, _nrPerson);
            LiefereBausteinBT000_100_Z42a(_produkt, _person, _keineBestandsaktion, _fuss, _nrPerson);
            AusgebenBausteinBT000_100_A4c(_person, _produkt, _keineBestandsaktion, _fuss, _nrPerson);

            // The company pension blocks are only built when the product has BAV data, is not a
            // pension fund of the Pensionskasse kind, and the person number is not 2.
            if (_produkt.BAV != null && _produkt.IstPensionskasse() == false && _nrPerson != 2)
            {
                // First of two blocks with the same key 100A4.1bc and variant 149, each set up for
                // two lines of variables. This one holds Z36 (called with false) and Z32.
                BT_DruckInfoErweitert _bausteinBav = new BT_DruckInfoErweitert("100A4.1bc") { VariantenNrInReport = 149, ZusatzInfo = BT_BausteinZusatzInfo.zweiVariablenZeilen, Abstand = BT_BausteinAbstand.XBasisparameter, AnGruppeAnhaengen = true };
                if (_fuss != null)
                {
                    _bausteinBav.FussBaustein = _fuss;
                }

                varwLeist = new List<BT_DruckVarWert>();  //Liste wird damit fuer den naechsten Baustein genutzt
                _bausteinBav.VariablenListe = varwLeist;

                varwLeist.Add(new BT_DruckVarWert("BT000_100_Z36", LiefereVariableBT000_100_Z36(_produkt, false)));
                varwLeist.Add(new BT_DruckVarWert("BT000_100_Z32", LiefereVariableBT000_100_Z32(_person, _produkt)));

                // AddDeleteZeile(0, 1) is called on this first block after both of its variables
                // were added.
                _bausteinBav.AddDeleteZeile(0, 1);
                //Baustein in die Variantenliste aufnehmen
                m_variantenListe.Add(_bausteinBav);

                // The second 100A4.1bc block always holds Z37 and Z38. It only adds Z36 (called
                // with true) and Z32a when the commitment has an Auslagerung.
                _bausteinBav = new BT_DruckInfoErweitert("100A4.1bc") { VariantenNrInReport = 149, Abstand = BT_BausteinAbstand.XBasisparameter, AnGruppeAnhaengen = true, ZusatzInfo = BT_BausteinZusatzInfo.zweiVariablenZeilen };
                if (_fuss != null)
                {
                    _bausteinBav.FussBaustein = _fuss;
                }
                varwLeist = new List<BT_DruckVarWert>();  //Liste wird damit fuer den naechsten Baustein genutzt
                _bausteinBav.VariablenListe = varwLeist;

                varwLeist.Add(new BT_DruckVarWert("BT000_100_Z37", LiefereVariableBT000_100_Z37(_produkt)));
                varwLeist.Add(new BT_DruckVarWert("BT000_100_Z38", LiefereVariableBT000_100_Z38(_person, _produkt)));

                // Both Zusage and its Auslagerung must be non-null. Otherwise AddDeleteZeile(1, 1)
                // is called, and no variables are added for that second line.
                if ((_produkt.BAV.Zusage != null) && (_produkt.BAV.Zusage.Auslagerung != null))
                {
                    varwLeist.Add(new BT_DruckVarWert("BT000_100_Z36", LiefereVariableBT000_100_Z36(_produkt, true)));
                    varwLeist.Add(new BT_DruckVarWert("BT000_100_Z32", LiefereVariableBT000_100_Z32a(_person, _produkt)));
                }
                else
                {
                    _bausteinBav.AddDeleteZeile(1, 1);
                }

                //Baustein in die Variantenliste aufnehmen
                m_variantenListe.Add(_bausteinBav);
            }

            // Z40 and A4b are appended after the pension blocks, or directly after A4c when no
            // pension blocks were built.
            LiefereBausteinBT000_100_Z40(_produkt, _person, _fuss, _nrPerson); // darf bei PP aber nicht im PP-Video
            AusgebenBausteinBT000_100_A4b(_person, _produkt, _fuss, _nrPerson);

            // Bausteine der Gruppe Nachversicherungsgarantie

            BT_DruckInfoErweitert _bausteinKunde = new BT_DruckInfoErweitert("100A4.1bb") { VariantenNrInReport = 139, Abstand = BT_BausteinAbstand.XBasisparameter, AnGruppeAnhaengen = true, ZusatzInfo = BT_BausteinZusatzInfo.zweiVariablenZeilen };
            // Block 100A4.1bb (variant 139) holds whether the person is already a customer and
            // which contract numbers they hold.
            if (_fuss != null)
            {
                _bausteinKunde.FussBaustein = _fuss;
            }

            varwLeist = new List<BT_DruckVarWert>();  //Liste wird damit fuer den naechsten Baustein genutzt
            _bausteinKunde.VariablenListe = varwLeist;

            // Three outcomes: BereitsKunde true checks "ja" and lists contract numbers; false
            // checks "nein" with an empty number field; no person or unknown BereitsKunde adds
            // only the empty number field and no checkboxes.
            if (_person != null && _person.BereitsKunde != null)
            {
                if (_person.BereitsKunde == true)
                {
                    varwLeist.Add(new BT_DruckVarWert("KNueKundeja", 1) { Checkbox = true, FeldName = "CA_KNueKundeVN" + _nrPerson, FormularfeldBleiben = _antragCloud});
                    varwLeist.Add(new BT_DruckVarWert("KNueKundenein", 0) { Checkbox = true, FeldName = "CA_KNueKundeVN" + _nrPerson, FormularfeldBleiben = _antragCloud });
                    string _scheinnrnummern = "";
                    // When any inventory-action data exists (whatever its EvradorBestandsaktion
                    // value), only the first Versicherungsscheinnummer of the first
                    // VorNebenVersicherung in the application is used. The person's own
                    // Vertragsnummer list is then ignored.
                    if (_bestAkt != null)
                    {
                        // TAA is cast to BT_Antrag to reach its VorNebenVersicherung list. The
                        // list must be non-null and its first entry must exist before it is read.
                        if (((BT_Antrag)TAA).VorNebenVersicherung != null && ((BT_Antrag)TAA).VorNebenVersicherung.FirstOrDefault() != null)
                        {
                            BT_VorNebenVersicherung tempnvv = ((BT_Antrag)TAA).VorNebenVersicherung.FirstOrDefault();
                            if (tempnvv != null)
                            {
                                if (tempnvv.Vertragsnummer != null)
                                {
                                    BT_Vertragsnummer tempvt = tempnvv.Vertragsnummer.FirstOrDefault();
                                    if (tempvt != null)
                                    {
                                        _scheinnrnummern = tempvt.Versicherungsscheinnummer;
                                        // Each number gets a trailing ", " so it can be treated
                                        // the same way as the list built in the loop below.
                                        _scheinnrnummern += ", ";
                                    }
                                }

                            }
                        }
                    }
                    else if (_person.Vertragsnummer != null)
                    {
                        // Each contract number of the person is added with ", " after it, e.g.
                        // "111" and "222" become "111, 222, ".
                        foreach (string _scheinnr in _person.Vertragsnummer)
                        {
                            _scheinnrnummern += _scheinnr.ToString();
                            _scheinnrnummern += ", ";
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(_scheinnrnummern))
                    {
                        // The last two characters, the trailing ", ", are cut off, e.g. "111, 222,
                        // " becomes "111, 222". The whitespace test before this means the string
                        // always ends with such a separator here.
                        var _scheinnrnummernNEU = _scheinnrnummern.Remove(_scheinnrnummern.Length - 2, 2);
                        varwLeist.Add(new BT_DruckVarWert("NLVNummernVN", _scheinnrnummernNEU) { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_NLVNummernVN" + _nrPerson });
                    }
                    else
                    {
                        varwLeist.Add(new BT_DruckVarWert("NLVNummernVN", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_NLVNummernVN" + _nrPerson });
                    }
                }
                else
                {
                    varwLeist.Add(new BT_DruckVarWert("KNueKundeja", 0) { Checkbox = true, FeldName = "CA_KNueKundeVN" + _nrPerson, FormularfeldBleiben = _antragCloud });
                    varwLeist.Add(new BT_DruckVarWert("KNueKundenein", 1) { Checkbox = true, FeldName = "CA_KNueKundeVN" + _nrPerson, FormularfeldBleiben = _antragCloud });
                    // For a person who is not yet a customer, the empty number field copies
                    // _antragCloud instead of using true.
                    varwLeist.Add(new BT_DruckVarWert("NLVNummernVN", "") { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_NLVNummernVN" + _nrPerson });
                }

            }
            else
            {
                varwLeist.Add(new BT_DruckVarWert("NLVNummernVN", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_NLVNummernVN" + _nrPerson });
            }
            //Baustein in die Variantenliste aufnehmen
            m_variantenListe.Add(_bausteinKunde);

            // Bausteine der Gruppe

            AusgebenBausteinBT000_100_A4d(_person, _produkt, _fuss, _nrPerson);// wird bei PP nicht angezeigt, da dort nicht benötigt
            // The true passed to X1 is the only argument that differs from the other calls in this
            // group.
            AusgebenBausteinBT000_100_X1(_person, _fuss, true);


            // Gruppenende setzen

            m_variantenListe.Last().LetzterBausteinInGruppe = true;

            // Selbstandigengruppe

            if (_produkt.IstUnterstuetzungskasse() || _produkt.IstPensionsfonds())
            {
                bool _psv = false;
                BT_DruckInfo _baustein2 = null;

                if (_person != null && _person.Berufstaetigkeit != null)
                {
                    // Only an explicit true for PsvPflichtig counts; null or false leave _psv
                    // false.
                    if (_person.Berufstaetigkeit.PsvPflichtig == true)
                    {
                        _psv = true;
                    }
                }

                if (_person != null && _person.Berufstaetigkeit != null)
                {
                    // Employees with or without a leading role get 0_Z34.1 (variant 9010), while
                    // Unternehmer gets 0_Z34.2 (variant 9011).
                    switch (_person.Berufstaetigkeit.StellungImBetrieb)
                    {
                        case BT_ST_StellungImBetrieb.AngestellterOhneLeitendeFunktion:
                        case BT_ST_StellungImBetrieb.LeitendeAngestellter:
                            _baustein2 = new BT_DruckInfo("0_Z34.1") { VariantenNrInReport = 9010, Abstand = BT_BausteinAbstand.KeinAbstand };
                            break;
                        case BT_ST_StellungImBetrieb.Unternehmer:
                            _baustein2 = new BT_DruckInfo("0_Z34.2") { VariantenNrInReport = 9011, Abstand = BT_BausteinAbstand.KeinAbstand };
                            break;
                        case BT_ST_StellungImBetrieb.Selbständiger:
                        case BT_ST_StellungImBetrieb.FreiberuflerUngebunden:
                            // Self-employed and freelance persons get 0_Z34.1 when PsvPflichtig is
                            // true, and 0_Z34.2 otherwise.
                            if (_psv)
                            {
                                _baustein2 = new BT_DruckInfo("0_Z34.1") { VariantenNrInReport = 9010, Abstand = BT_BausteinAbstand.KeinAbstand };
                            }
                            else
                            {
                                _baustein2 = new BT_DruckInfo("0_Z34.2") { VariantenNrInReport = 9011, Abstand = BT_BausteinAbstand.KeinAbstand };
                            }
                            break;
                        // Any other position leaves _baustein2 null, as does a missing person or
                        // Berufstaetigkeit.
                        default:
                            break;
                    }
                }

                // Nothing is appended unless one of the cases above chose a block.
                if (_baustein2 != null)
                {
                    if (_fuss != null)
                    {
                        _baustein2.FussBaustein = _fuss;
                    }
                    m_variantenListe.Add(_baustein2);
                }
            }
        }
    }
}
