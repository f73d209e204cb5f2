/*
 * Fills the print block "0_100A4.3" with the personal and address data of one person and queues it
 * in m_variantenListe. Field values are collected as name/value pairs in a list that is attached
 * to the block before it is filled. Most fields follow one pattern: an empty value gets
 * FormularfeldBleiben = true, and a filled value takes _antragCloud. The address is read into
 * locals first and written after the person branch, so it is emitted both with and without a
 * person. After queuing, the method calls AusgebenBausteinBT000_100_X1 and then marks this block
 * as the last one in its group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Any of the three object arguments may be null, and the checks below handle each case.
        /// _person selects between the filled branch and an all-empty branch. _fuss is attached
        /// only when present. _produkt is used for the entry age and for IstBav in both branches.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4_3(BT_Person _person, Boolean _erstesElementInGruppe,
        BT_DruckInfo _fuss, BT_Produkt _produkt)
        {
            // These address locals start as empty strings so that the address section after the
            // person branch can always test them. They stay empty when there is no person or no
            // usable first address.
            string _strasse = "";
            string _hausnummer = "";
            string _land = "";
            string _plz = "";
            string _ort = "";


            // The block is identified by the text key passed to the constructor. The report
            // variant number and spacing are set here together with it.
            var baustein = new BT_DruckInfo("0_100A4.3")
            {
                VariantenNrInReport = 134,
                Abstand = BT_BausteinAbstand.Artikelabstand
            };

            // When no footer is passed, FussBaustein is left at the value the constructor gives it
            // rather than being set to null.
            if (_fuss != null)
            {
                baustein.FussBaustein = _fuss;
            }
            baustein.AnGruppeAnhaengen = true;

            // The list is assigned to the block before any values are added. Every later Add
            // therefore ends up in baustein.VariablenListe without a second assignment.
            var variablenListe = new List<BT_DruckVarWert>();
            baustein.VariablenListe = variablenListe;

            if (_person != null)
            {
                // Only the first address entry is read, and only if the list is non-empty and that
                // entry is not null. Each field is copied only when non-empty, so a missing part
                // keeps its "" default.
                if (_person.Anschrift.Count > 0 && _person.Anschrift[0] != null)
                {
                    if (!string.IsNullOrEmpty(_person.Anschrift[0].Strasse))
                    {
                        _strasse = _person.Anschrift[0].Strasse;
                    }

                    if (!string.IsNullOrEmpty(_person.Anschrift[0].Hausnummer))
                    {
                        _hausnummer = _person.Anschrift[0].Hausnummer;
                    }

                    // The country enum is turned into text twice, once for the test and once for
                    // the value. A country that maps to an empty string leaves _land as "".
                    if (!string.IsNullOrEmpty(BT_EnumToString.Land(_person.Anschrift[0].Land)))
                    {
                        _land = BT_EnumToString.Land(_person.Anschrift[0].Land);
                    }

                    if (!string.IsNullOrEmpty(_person.Anschrift[0].Postleitzahl))
                    {
                        _plz = _person.Anschrift[0].Postleitzahl;
                    }

                    if (!string.IsNullOrEmpty(_person.Anschrift[0].Ort))
                    {
                        _ort = _person.Anschrift[0].Ort;
                    }
                }

                // The type labels of Telefon1 and Telefon2 are read from the phone entries that
                // Telefon1() and Telefon2() return.

                #region Telefon1

                if (string.IsNullOrWhiteSpace(_person.Telefon1()))
                {
                    // A blank phone number still adds an empty GPM_tel1. That way the type label
                    // field is present in both cases.
                    variablenListe.Add(new BT_DruckVarWert("Telefon1", "") { FeldBreite = 480, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Telefon1", _person.Telefon1()) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
                    variablenListe.Add(new BT_DruckVarWert("GPM_tel1", BT_EnumToString.TelefonKommunikationstyp(_person.GetTelefonverbindungen().First().ArtID)));
                }
                #endregion

                #region Telefon2

                // Telefon2 is handled like Telefon1, but its type label comes from the second
                // phone connection, at ElementAt(1).
                if (string.IsNullOrWhiteSpace(_person.Telefon2()))
                {
                    variablenListe.Add(new BT_DruckVarWert("Telefon2", "") { FeldBreite = 480, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Telefon2", _person.Telefon2()) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
                    variablenListe.Add(new BT_DruckVarWert("GPM_tel2", BT_EnumToString.TelefonKommunikationstyp(_person.GetTelefonverbindungen().ElementAt(1).ArtID)));
                }

                #endregion

                #region EMail

                // The e-mail field uses width 1330 rather than the 480 used by the name and phone
                // fields.
                if (string.IsNullOrWhiteSpace(_person.EMail()))
                {
                    variablenListe.Add(new BT_DruckVarWert("EMail", "") { FeldBreite = 1330, FormularfeldBleiben = true });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("EMail", _person.EMail()) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });
                }

                #endregion

                #region Nachname

                // Nachname, Vorname and Titel share one pattern. A value that is null, empty or
                // whitespace prints as "" and keeps its form field, and any other value is printed
                // as is.
                if (string.IsNullOrWhiteSpace(_person.Name))
                {
                    variablenListe.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Nachname", _person.Name) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
                }

                #endregion

                #region Vorname

                if (string.IsNullOrWhiteSpace(_person.Vorname))
                {
                    variablenListe.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Vorname", _person.Vorname) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
                }

                #endregion

                #region Titel

                if (string.IsNullOrWhiteSpace(_person.Titel))
                {
                    variablenListe.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Titel", _person.Titel) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
                }

                #endregion

                #region Anrede

                // Geschlecht takes precedence over Anrede. Anrede is consulted only when
                // Geschlecht is null. The checkboxes use 1 for ticked and 0 for unticked, and the
                // other box is always explicitly cleared.
                if (_person.Geschlecht != null)
                {
                    // A Geschlecht value other than Maennlich_1 or Weiblich_2 matches no case, so
                    // neither KMann nor KFrau is added to the list.
                    switch (_person.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:

                            variablenListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                            break;
                        // In this switch the Geschlecht checkboxes carry no FormularfeldBleiben
                        // setting, unlike the Anrede checkboxes below.
                        case BT_ST_Geschlecht.Weiblich_2:

                            variablenListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                            break;
                    }
                }
                else
                {
                    if (_person.Anrede != null)
                    {
                        switch (_person.Anrede)
                        {
                            // In the Anrede fallback, Herr_1 ticks KMann. Frau_2 and Fraeulein_5
                            // both tick KFrau, and any other Anrede value adds neither box.
                            case BT_ST_Anredeschluessel.Herr_1:

                                variablenListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                variablenListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                break;

                            case BT_ST_Anredeschluessel.Frau_2:
                            case BT_ST_Anredeschluessel.Fraeulein_5:
                                variablenListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                variablenListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                break;
                        }
                    }
                    else
                    {
                        // With neither Geschlecht nor Anrede known, both boxes are added unticked
                        // and keep their form fields.
                        variablenListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true });
                        variablenListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }
                }

                #endregion

                #region Geburtsdatum

                // A missing birth date passes null as the value rather than "". A present date is
                // formatted with literal dots, for example 3 March 1980 gives "03.03.1980". The
                // filled date sets neither a width nor FormularfeldBleiben.
                if (_person.Geburtsdatum_DateTime == null)
                {
                    variablenListe.Add(new BT_DruckVarWert("GebDat", null) { FeldBreite = 480, FormularfeldBleiben = true });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }

                #endregion

                #region Geburtsort

                // Geburtsort and Geburtsland print null, not "", when empty. Each one keeps its
                // form field in that case.
                if (!string.IsNullOrWhiteSpace(_person.Geburtsort))
                {
                    variablenListe.Add(new BT_DruckVarWert("GebOrt", _person.Geburtsort) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("GebOrt", null) { FeldBreite = 480, FormularfeldBleiben = true });
                }
                #endregion

                #region Geburtsland

                // The birth country enum is converted to text twice. The output of
                // BT_EnumToString.Land decides whether the value or null is printed.
                if (!string.IsNullOrWhiteSpace(BT_EnumToString.Land(_person.Geburtsland)))
                {
                    variablenListe.Add(new BT_DruckVarWert("GebLand", BT_EnumToString.Land(_person.Geburtsland)) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("GebLand", null) { FeldBreite = 480, FormularfeldBleiben = true });
                }
                #endregion

                #region Eintrittsalter

                // The entry age is computed twice, once for the test and once for the text. For
                // example, a result of 35 prints "35 Jahre". A result of 0 or below prints null
                // with width 480 and no FormularfeldBleiben setting.
                if (BT_EintrittsalterHV.Eintrittsalter(_produkt, _person) > 0)
                {
                    variablenListe.Add(new BT_DruckVarWert("Eintrittsalter",
                           BT_EintrittsalterHV.Eintrittsalter(_produkt, _person) + " Jahre"));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Eintrittsalter", null)
                    { FeldBreite = 480 });
                }

                #endregion

                #region Nation

                // Nationality has three cases. A blank conversion prints "". Converted text
                // containing "sonstige" (a case-sensitive substring test) is replaced by
                // SonstigeStaatsangehoerigkeit. Any other text is printed directly.
                if (string.IsNullOrWhiteSpace(BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit)))
                {
                    variablenListe.Add(new BT_DruckVarWert("Nation", "") { FeldBreite = 1330, FormularfeldBleiben = true });
                }
                else if (BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit).Contains(@"sonstige"))
                {
                    // Only a null SonstigeStaatsangehoerigkeit falls back to "". An empty string
                    // is passed through with FormularfeldBleiben = _antragCloud.
                    if (_person.SonstigeStaatsangehoerigkeit != null)
                    {
                        variablenListe.Add(new BT_DruckVarWert("Nation", _person.SonstigeStaatsangehoerigkeit) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("Nation", "") { FeldBreite = 1330, FormularfeldBleiben = true });
                    }
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Nation", BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit)) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });
                }
                #endregion

                #region Bestandsaktion ausschliessen

                // Only the last BT_BestandsaktionDaten entry among the additional business-process
                // data is used. _na is read again in the Bereits Kunde section, where its presence
                // alone changes where contract numbers come from.
                var _na = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();

                var _beruf = true;

                // _beruf turns false only when that last entry exists and EvradorBestandsaktion is
                // exactly true. A null or false flag keeps the occupation fields enabled.
                if (_na != null && _na.EvradorBestandsaktion == true)
                    _beruf = false;

                #endregion

                #region Beruf

                // When there is no Berufstaetigkeit or _beruf is false, Beruf prints "" with its
                // form field kept, exactly as an empty occupation would.
                if (_person.Berufstaetigkeit != null && _beruf)
                {
                    if (string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Beruf))
                    {
                        variablenListe.Add(new BT_DruckVarWert("Beruf", "") { FeldBreite = 830, FormularfeldBleiben = true });
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("Beruf", _person.Berufstaetigkeit.Beruf) { FeldBreite = 830, FormularfeldBleiben = _antragCloud });
                    }
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Beruf", "") { FeldBreite = 830, FormularfeldBleiben = true });
                }
                #endregion

                #region Seit

                // For IstBav products, both the "Seit" label (BT000_100_Z64) and the date are
                // blanked. For other products the label is printed as "Seit" and the date depends
                // on the occupation data.
                if (_produkt.IstBav())
                {
                    variablenListe.Add(new BT_DruckVarWert("BT000_100_Z64", ""));
                    variablenListe.Add(new BT_DruckVarWert("BerufSeit", ""));
                }
                else
                {

                    variablenListe.Add(new BT_DruckVarWert("BT000_100_Z64", "Seit"));

                    if (_person.Berufstaetigkeit != null && _beruf)
                    {
                        // A known start date is printed as dd.MM.yyyy at width 330. An unknown
                        // date prints "" and keeps the form field.
                        if (_person.Berufstaetigkeit.BerufSeit_DateTime != null)
                        {
                            variablenListe.Add(new BT_DruckVarWert("BerufSeit",
                                _person.Berufstaetigkeit.BerufSeit_DateTime.Value.ToString("dd.MM.yyyy")) { FeldBreite = 330, FormularfeldBleiben = _antragCloud });
                        }
                        else
                        {
                            variablenListe.Add(new BT_DruckVarWert("BerufSeit", "") { FeldBreite = 330, FormularfeldBleiben = true });
                        }
                    }
                    else
                    {
                        // Without usable occupation data, BerufSeit is null with width 330 and no
                        // FormularfeldBleiben setting. This is the same value the no-person branch
                        // uses.
                        variablenListe.Add(new BT_DruckVarWert("BerufSeit", null) { FeldBreite = 330 });
                    }
                }
                #endregion

                #region 2.0 Bereits Kunde

                // BereitsKunde is tested with == true and == false, so a null value takes the
                // third branch. There both checkboxes are unticked and the number field is empty.
                if (_person.BereitsKunde == true)
                {
                    variablenListe.Add(new BT_DruckVarWert("KNueKundeja", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    variablenListe.Add(new BT_DruckVarWert("KNueKundenein", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });

                    var versicherungsschein = string.Empty;

                    // When any Bestandsaktion entry exists, the contract number is taken from the
                    // first VorNebenVersicherung of the application TAA instead of the person's
                    // own list. It does not matter whether that entry's EvradorBestandsaktion flag
                    // is set.
                    if (_na != null)
                    {
                        //code für VN ages - bestandsaktion
                        var _antrag = TAA as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag;

                        if (_antrag.VorNebenVersicherung != null && _antrag.VorNebenVersicherung.FirstOrDefault() != null)
                        {
                            var _vnAntrag = _antrag.VorNebenVersicherung.FirstOrDefault();

                            if (_vnAntrag != null && _vnAntrag.Vertragsnummer != null)
                            {
                                var _vtn = _vnAntrag.Vertragsnummer.FirstOrDefault();
                                if (_vtn != null)
                                {
                                    versicherungsschein = _vtn.Versicherungsscheinnummer;
                                }
                                // The separator is appended even when the first Vertragsnummer
                                // entry is null or has a null number. In that case the text
                                // becomes ", ", which is not whitespace, and trimming below turns
                                // it into "".
                                versicherungsschein += ", ";
                            }
                        }
                    }
                    else if (_person.Vertragsnummer != null)
                    {
                        // Each number is followed by ", ". For example, ["A1", "B2"] builds "A1,
                        // B2, ", and the trailing two characters are removed below.
                        foreach (string vertragsnummer in _person.Vertragsnummer)
                        {
                            versicherungsschein += vertragsnummer;
                            versicherungsschein += ", ";
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(versicherungsschein))
                    {
                        // This removal relies on every non-blank value having been built with a
                        // trailing ", ". It turns "A1, B2, " into "A1, B2".
                        var vertragsnummerString = versicherungsschein.Remove(versicherungsschein.Length - 2, 2);

                        variablenListe.Add(
                            new BT_DruckVarWert("NLVNummernVN", vertragsnummerString) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
                    }
                    else
                    {
                        // This branch is reached when neither source yielded a number. For
                        // example, there is no Bestandsaktion and the person's Vertragsnummer is
                        // null or empty.
                        variablenListe.Add(new BT_DruckVarWert("NLVNummernVN", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
                    }
                }
                else if (_person.BereitsKunde == false)
                {
                    variablenListe.Add(new BT_DruckVarWert("KNueKundeja", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    variablenListe.Add(new BT_DruckVarWert("KNueKundenein", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    variablenListe.Add(new BT_DruckVarWert("NLVNummernVN", string.Empty) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("NLVNummernVN", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("KNueKundeja", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    variablenListe.Add(new BT_DruckVarWert("KNueKundenein", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                }
                #endregion
            }
            else
            {
                // Without a person, every personal field is added empty with its form field kept.
                // Fax appears only in this branch. GPM_tel1, GPM_tel2, KMann and KFrau are not
                // added here.
                variablenListe.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("GebDat", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Eintrittsalter", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("GebOrt", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("GebLand", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Nation", "") { FeldBreite = 1330, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Telefon1", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Telefon2", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Fax", "") { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("EMail", "") { FeldBreite = 1330, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Beruf", "") { FeldBreite = 830, FormularfeldBleiben = true });


                #region Seit

                // The BerufSeit logic here mirrors the person branch for the case of no occupation
                // data, and it still depends on _produkt.IstBav().
                if (_produkt.IstBav())
                {
                    variablenListe.Add(new BT_DruckVarWert("BT000_100_Z64", ""));
                    variablenListe.Add(new BT_DruckVarWert("BerufSeit", ""));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BT000_100_Z64", "Seit"));
                    variablenListe.Add(new BT_DruckVarWert("BerufSeit", null) { FeldBreite = 330 });
                }
                #endregion

                // The customer checkboxes are added unticked. As in the person branch, their
                // FormularfeldBleiben follows _antragCloud rather than being forced to true.
                variablenListe.Add(new BT_DruckVarWert("NLVNummernVN", string.Empty) { FeldBreite = 480, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("KNueKundeja", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                variablenListe.Add(new BT_DruckVarWert("KNueKundenein", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });

            }

            #region Strasse

            // The address fields are emitted after the branch, for both person and no-person
            // cases. When there is no person, all five are "" with their form fields kept.
            if (string.IsNullOrWhiteSpace(_strasse))
            {
                variablenListe.Add(new BT_DruckVarWert("Strasse", "") { FeldBreite = 480, FormularfeldBleiben = true });
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Strasse", _strasse) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
            }

            #endregion

            #region Hausnummer

            if (string.IsNullOrWhiteSpace(_hausnummer))
            {
                variablenListe.Add(new BT_DruckVarWert("Hausnummer", "") { FeldBreite = 480, FormularfeldBleiben = true });
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Hausnummer", _hausnummer) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
            }

            #endregion

            #region Land

            if (string.IsNullOrWhiteSpace(_land))
            {
                variablenListe.Add(new BT_DruckVarWert("LandKennzeichen", "") { FeldBreite = 480, FormularfeldBleiben = true });
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("LandKennzeichen", _land) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
            }

            #endregion

            #region Plz

            if (string.IsNullOrWhiteSpace(_plz))
            {
                variablenListe.Add(new BT_DruckVarWert("Plz", "") { FeldBreite = 480, FormularfeldBleiben = true });
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Plz", _plz) { FeldBreite = 480, FormularfeldBleiben = _antragCloud });
            }

            #endregion

            #region Ort

            // Ort uses the wider 1330 width, while the other address parts use 480.
            if (string.IsNullOrWhiteSpace(_ort))
            {
                variablenListe.Add(new BT_DruckVarWert("Ort", "") { FeldBreite = 1330, FormularfeldBleiben = true });
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Ort", _ort) { FeldBreite = 1330, FormularfeldBleiben = _antragCloud });
            }

            #endregion

            // The block is queued only after its variable list is complete. The X1 block output
            // below is therefore queued after it.
            m_variantenListe.Add(baustein);

            // The footer is passed on unchanged with the constant true. _erstesElementInGruppe is
            // not forwarded.
            AusgebenBausteinBT000_100_X1(_person, _fuss, true);

            // LetzterBausteinInGruppe is set on this block only after the X1 call returns, while
            // AnGruppeAnhaengen was already set to true above.
            baustein.LetzterBausteinInGruppe = true;



        }
    }
}
