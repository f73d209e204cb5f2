/*
 * Adds up to three print blocks for a life insurance application to the shared m_variantenListe.
 * Each block carries a list of BT_DruckVarWert field values. B3 fills the deviating beneficial
 * owner section for private customer products. B4 fills the payout bank details for immediately
 * starting annuities. B8 fills the tax residency checkboxes when FATCA applies and then calls
 * AusgebenBausteinBT000_100_B10. All three read the same inherited state: TAA,
 * VersicherungsNehmer, PartnerListe and _antragCloud. They follow one field pattern: a blank
 * source value is written as an empty field with FormularfeldBleiben = true, while a filled value
 * takes FormularfeldBleiben = _antragCloud.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        #region Aechtheitszwangtext

        /// <summary>
        /// Baustein 0_B3.1 Abweichender Wirtschaftlich Berechtigter bei Privatkunden.
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_fuss"></param>
        private void AusgebenBausteinBT000_100_B3(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            BT_Partnerrolle zahlendePerson = null; //Hier landet der zahlenende Partner
            // The 'as' cast gives null when TAA is not a BT_Antrag, so the payer lookup below is
            // skipped for other object types.
            BT_Antrag antrag = TAA as BT_Antrag;
            // Pensionskasse products leave at once, so no block is added for them; the private
            // customer check further down also excludes them.
            if (_prod.IstPensionskasse())
            {
                return;
            }
            if (antrag != null)
            {
                zahlendePerson = antrag.Beitragszahler;
                if ((zahlendePerson != null) && (VersicherungsNehmer != null))
                {
                    if (zahlendePerson.PartnerID != VersicherungsNehmer.PartnerID)
                    {
                        //Finden wir mal den Partner.
                        foreach (BT_Partner _person in PartnerListe.Where(_person => zahlendePerson.PartnerID == _person.PartnerID))
                        {
                        }
                    }
                }
            }
            //Nur bei Privatkundenprodukten ausgeben.
            if ((!_prod.IstDirektversicherung()) && (!_prod.IstPensionskasse()) && (!_prod.IstPensionsfonds()) && (!_prod.IstUnterstuetzungskasse()))
            {
                // The block is built with report variant 352 and no spacing, and the footer is
                // attached only when one is passed in.
                BT_DruckInfo varPerson = new BT_DruckInfo("0_B3.1") { VariantenNrInReport = 352, Abstand = BT_BausteinAbstand.KeinAbstand };    
                if (_fuss != null)
                {
                    varPerson.FussBaustein = _fuss;
                }

                #region Textbausteine

                // Werte zuweisen.
                List<BT_DruckVarWert> liVarWert = new List<BT_DruckVarWert>();

                   // These address parts start empty and are only overwritten from the beneficial
                   // owner's first address. The shared address section at the end writes them in
                   // both branches, so the address fields are always present.
                   string strPerson = "";
                   string strHausnummer = "";
                   string strLand = "";
                   string strPostleitzahl = "";
                   string strOrt = "";

                // Bei keiner bevollmaechtigten Person alle Felder defaulten.
                BT_Partner wirtBerechtigtePerson = null;
                // The owner is the partner that VersicherungsNehmer.HandeltAufRechnungVon points
                // to by PartnerID. If there is no policyholder, no reference or no ID,
                // wirtBerechtigtePerson stays null and the all-empty branch below is used.
                if ((VersicherungsNehmer != null) && (VersicherungsNehmer.HandeltAufRechnungVon != null) && (VersicherungsNehmer.HandeltAufRechnungVon.PartnerID != null))
                {
                    // Partners are matched by PartnerID only; if several partners in PartnerListe
                    // share that ID, the first one in list order is taken.
                    IEnumerable<BT_Partner> le = this.PartnerListe.Where(_person => _person.PartnerID == VersicherungsNehmer.HandeltAufRechnungVon.PartnerID);
                    if (le.Count() > 0)
                    {
                        wirtBerechtigtePerson = le.FirstOrDefault();
                    }
                }
                if (wirtBerechtigtePerson != null)
                {
                   // The deviating beneficial owner checkbox is set to 1 whenever a matching
                   // partner was found, even if all its data fields turn out blank.
                   liVarWert.Add(new BT_DruckVarWert("KGWGAbweichender", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                   // An empty or whitespace-only name is written as an empty field with
                   // FormularfeldBleiben = true; a real name keeps the _antragCloud setting.
                   if (string.IsNullOrWhiteSpace(wirtBerechtigtePerson.Name))
                   {
                      liVarWert.Add(new BT_DruckVarWert("GWGNameWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                   }
                   else
                   {
                      liVarWert.Add(new BT_DruckVarWert("GWGNameWB", wirtBerechtigtePerson.Name) { FeldBreite = 530, FormularfeldBleiben = _antragCloud });
                   }
                    // Title, first name, birth place, birth country and nationality exist only on
                    // BT_Person. For any other partner type these five fields are added as empty
                    // strings without FeldBreite or FormularfeldBleiben settings.
                    if (wirtBerechtigtePerson is BT_Person)
                    {
                        if (string.IsNullOrWhiteSpace((wirtBerechtigtePerson as BT_Person).Titel))
                        {
                            liVarWert.Add(new BT_DruckVarWert("GWGTitelWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                        }
                        else
                        {
                            liVarWert.Add(new BT_DruckVarWert("GWGTitelWB", (wirtBerechtigtePerson as BT_Person).Titel) { FeldBreite = 530, FormularfeldBleiben = _antragCloud });
                        }
                        //Vorname
                        if (string.IsNullOrWhiteSpace((wirtBerechtigtePerson as BT_Person).Vorname))
                        {
                            liVarWert.Add(new BT_DruckVarWert("GWGVornameWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                        }
                        else
                        {
                            liVarWert.Add(new BT_DruckVarWert("GWGVornameWB", (wirtBerechtigtePerson as BT_Person).Vorname) { FeldBreite = 530, FormularfeldBleiben = _antragCloud });
                        }
                        //Geburtsort
                        if (!string.IsNullOrWhiteSpace((wirtBerechtigtePerson as BT_Person).Geburtsort))
                        {
                            // Birth place and birth country pass null rather than "" as the empty
                            // value, unlike the other text fields in this block.
                            liVarWert.Add(new BT_DruckVarWert("GWGGebortWB", (wirtBerechtigtePerson as BT_Person).Geburtsort) { FeldBreite = 530, FormularfeldBleiben = _antragCloud });
                        }
                        else
                        {
                            liVarWert.Add(new BT_DruckVarWert("GWGGebortWB", null) { FeldBreite = 530, FormularfeldBleiben = true });
                        }
                        //Geburtsland
                        if (!string.IsNullOrWhiteSpace(BT_EnumToString.Land((wirtBerechtigtePerson as BT_Person).Geburtsland)))
                        {
                            // The country enum is turned into text by BT_EnumToString.Land, once
                            // for the check and once for the value.
                            liVarWert.Add(new BT_DruckVarWert("GWGGeburtslandWB", BT_EnumToString.Land((wirtBerechtigtePerson as BT_Person).Geburtsland)) { FeldBreite = 530, FormularfeldBleiben = _antragCloud });
                        }
                        else
                        {
                            liVarWert.Add(new BT_DruckVarWert("GWGGeburtslandWB", null) { FeldBreite = 530, FormularfeldBleiben = true });
                        }
                        //Nation
                        if (string.IsNullOrWhiteSpace(BT_EnumToString.Staatsangehoerigkeit((wirtBerechtigtePerson as BT_Person).Staatsangehoerigkeit)))
                        {
                            // Nationality uses the wider field width of 1380, like the place of
                            // residence, while most other fields use 530.
                            liVarWert.Add(new BT_DruckVarWert("GWGNationWB", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                        }
                        else
                        {
                            // When the nationality text contains "sonstige" (a case-sensitive
                            // match), the free text in SonstigeStaatsangehoerigkeit is printed
                            // instead of the enum text. A null free text gives an empty field with
                            // FormularfeldBleiben = true; a non-null value is printed even when it
                            // is whitespace.
                            if (BT_EnumToString.Staatsangehoerigkeit((wirtBerechtigtePerson as BT_Person).Staatsangehoerigkeit).Contains("sonstige"))
                            {
                                if ((wirtBerechtigtePerson as BT_Person).SonstigeStaatsangehoerigkeit != null)
                                {
                                    liVarWert.Add(new BT_DruckVarWert("GWGNationWB", (wirtBerechtigtePerson as BT_Person).SonstigeStaatsangehoerigkeit) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud });
                                }
                                else
                                {
                                    liVarWert.Add(new BT_DruckVarWert("GWGNationWB", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                                }
                            }
                            else
                            {
                                liVarWert.Add(new BT_DruckVarWert("GWGNationWB", BT_EnumToString.Staatsangehoerigkeit((wirtBerechtigtePerson as BT_Person).Staatsangehoerigkeit)) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud });
                            }
                        }
                    }
                    else
                    {
                        //In allen anderen Faellen wird hier die Variable initialisert.
                        liVarWert.Add(new BT_DruckVarWert("GWGTitelWB", ""));
                        liVarWert.Add(new BT_DruckVarWert("GWGVornameWB", ""));
                        liVarWert.Add(new BT_DruckVarWert("GWGGebortWB", ""));
                        liVarWert.Add(new BT_DruckVarWert("GWGGeburtslandWB", ""));
                        liVarWert.Add(new BT_DruckVarWert("GWGNationWB", ""));
                    }

                    //Anrede
                    if (wirtBerechtigtePerson.Anrede.HasValue)
                    {
                        // Exactly one of the Firma, Herr and Frau checkboxes is set. OhneAnrede_0
                        // selects Firma, Maennl selects Herr, and both Frau_2 and Weiblich select
                        // Frau. Any other key clears all three with FormularfeldBleiben = true. If
                        // Anrede has no value, none of the three fields is added at all.
                        switch (wirtBerechtigtePerson.Anrede.Value)
                        {
                            case BT_ST_Anredeschluessel.OhneAnrede_0:
                                liVarWert.Add(new BT_DruckVarWert("KGWGFirmaWB", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                liVarWert.Add(new BT_DruckVarWert("KGWGHerrWB", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                liVarWert.Add(new BT_DruckVarWert("KGWGFrauWB", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                break;
                            case BT_ST_Anredeschluessel.Maennl:
                                liVarWert.Add(new BT_DruckVarWert("KGWGFirmaWB", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                liVarWert.Add(new BT_DruckVarWert("KGWGHerrWB", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                liVarWert.Add(new BT_DruckVarWert("KGWGFrauWB", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                break;
                            case BT_ST_Anredeschluessel.Frau_2:
                            case BT_ST_Anredeschluessel.Weiblich:
                                liVarWert.Add(new BT_DruckVarWert("KGWGFirmaWB", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                liVarWert.Add(new BT_DruckVarWert("KGWGHerrWB", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                liVarWert.Add(new BT_DruckVarWert("KGWGFrauWB", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                                break;
                            default:
                                liVarWert.Add(new BT_DruckVarWert("KGWGFirmaWB", 0) { Checkbox = true, FormularfeldBleiben = true });
                                liVarWert.Add(new BT_DruckVarWert("KGWGHerrWB", 0) { Checkbox = true, FormularfeldBleiben = true });
                                liVarWert.Add(new BT_DruckVarWert("KGWGFrauWB", 0) { Checkbox = true, FormularfeldBleiben = true });
                                break;
                        }
                    }

                    //Anschrift
                    if ((wirtBerechtigtePerson.Anschrift.Count > 0) && (wirtBerechtigtePerson.Anschrift[0] != null))
                    {
                        // Only the first entry of Anschrift is read, and each part is copied only
                        // when it is non-empty.
                        if (!String.IsNullOrEmpty(wirtBerechtigtePerson.Anschrift[0].Strasse))
                        {
                            strPerson = wirtBerechtigtePerson.Anschrift[0].Strasse;
                        }

                        if (!String.IsNullOrEmpty(wirtBerechtigtePerson.Anschrift[0].Hausnummer))
                        {
                            strHausnummer = wirtBerechtigtePerson.Anschrift[0].Hausnummer;
                        }

                        // BT_EnumToString.Land converts the country enum to text; an empty result
                        // leaves strLand empty.
                        if (!String.IsNullOrEmpty(BT_EnumToString.Land(wirtBerechtigtePerson.Anschrift[0].Land)))
                        {
                            strLand = BT_EnumToString.Land(wirtBerechtigtePerson.Anschrift[0].Land);
                        }

                        if (!String.IsNullOrEmpty(wirtBerechtigtePerson.Anschrift[0].Postleitzahl))
                        {
                            strPostleitzahl = wirtBerechtigtePerson.Anschrift[0].Postleitzahl;
                        }

                        if (!String.IsNullOrEmpty(wirtBerechtigtePerson.Anschrift[0].Ort))
                        {
                            strOrt = wirtBerechtigtePerson.Anschrift[0].Ort;
                        }
                    }
                }
                else
                {
                    //Da hier keine gefunden werden kann, alle Felder leer machen.
                    liVarWert.Add(new BT_DruckVarWert("KGWGAbweichender", 0) { Checkbox = true, FormularfeldBleiben = true });
                    // With no beneficial owner found, the deviating checkbox is 0 and every owner
                    // field is written empty with FormularfeldBleiben = true. The address fields
                    // follow below from the still empty strings.
                    liVarWert.Add(new BT_DruckVarWert("GWGNameWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                    liVarWert.Add(new BT_DruckVarWert("GWGTitelWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                    liVarWert.Add(new BT_DruckVarWert("GWGVornameWB", "") { FeldBreite = 530, FormularfeldBleiben = true });

                    liVarWert.Add(new BT_DruckVarWert("KGWGFirmaWB", 0) { Checkbox = true, FormularfeldBleiben = true });
                    liVarWert.Add(new BT_DruckVarWert("KGWGHerrWB", 0) { Checkbox = true, FormularfeldBleiben = true });
                    liVarWert.Add(new BT_DruckVarWert("KGWGFrauWB", 0) { Checkbox = true, FormularfeldBleiben = true });

                    liVarWert.Add(new BT_DruckVarWert("GWGGebortWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                    liVarWert.Add(new BT_DruckVarWert("GWGGeburtslandWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                    liVarWert.Add(new BT_DruckVarWert("GWGNationWB", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                }

                //Strasse
                if (String.IsNullOrWhiteSpace(strPerson))
                {
                   // For each address field, whitespace-only text counts as blank. For example, a
                   // Hausnummer of " " is copied above because it is not empty, but here it is
                   // written as an empty field with FormularfeldBleiben = true.
                   liVarWert.Add(new BT_DruckVarWert("GWGStrasseWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                }
                else
                {
                   liVarWert.Add(new BT_DruckVarWert("GWGStrasseWB", strPerson) { FeldBreite = 530, FormularfeldBleiben = _antragCloud });
                }
                //Hausnummer
                if (String.IsNullOrWhiteSpace(strHausnummer))
                {
                   liVarWert.Add(new BT_DruckVarWert("GWGHausnummerWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                }
                else
                {
                   liVarWert.Add(new BT_DruckVarWert("GWGHausnummerWB", strHausnummer) { FeldBreite = 530, FormularfeldBleiben = _antragCloud });
                }
                //Wohnsitzland
                if (String.IsNullOrWhiteSpace(strLand))
                {
                   liVarWert.Add(new BT_DruckVarWert("GWGLandWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                }
                else
                {
                   liVarWert.Add(new BT_DruckVarWert("GWGLandWB", strLand) { FeldBreite = 530, FormularfeldBleiben = _antragCloud });
                }
                //PLZ
                if (String.IsNullOrWhiteSpace(strPostleitzahl))
                {
                   liVarWert.Add(new BT_DruckVarWert("GWGPlzWB", "") { FeldBreite = 530, FormularfeldBleiben = true });
                }
                else
                {
                   liVarWert.Add(new BT_DruckVarWert("GWGPlzWB", strPostleitzahl) { FeldBreite = 530, FormularfeldBleiben = _antragCloud });
                }
                //Ort
                if (String.IsNullOrWhiteSpace(strOrt))
                {
                   liVarWert.Add(new BT_DruckVarWert("GWGOrtWB", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                }
                else
                {
                   liVarWert.Add(new BT_DruckVarWert("GWGOrtWB", strOrt) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud });
                }

                // The value list replaces the block's list, and the block is appended to
                // m_variantenListe. Blocks are printed in the order these methods are called.
                varPerson.VariablenListe = liVarWert;
                #endregion

                //Variable hinzufuegen.
                m_variantenListe.Add(varPerson);
            }
        }

        /// <summary>
        /// Baustein BT000_100_B4.
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_fuss"></param>
        private void AusgebenBausteinBT000_100_B4(BT_Produkt _prod, BT_DruckInfo _fuss)
        {

            // Only an immediately starting annuity on the main insurance gets this block; any
            // other product returns without adding anything. The result of GetHauptVersicherung is
            // dereferenced directly.
            if (!_prod.GetHauptVersicherung().IstSofortbeginnendeRente())
            {
                return;
            }

            // This block is a BT_DruckInfoGruppen with report variant 360 and the
            // AuszahlendeStelleBegleitschreiben extra info.
            BT_DruckInfoGruppen varBankverbindung = new BT_DruckInfoGruppen("0_100B4.2") { VariantenNrInReport = 360, ZusatzInfo = BT_BausteinZusatzInfo.AuszahlendeStelleBegleitschreiben, Abstand = BT_BausteinAbstand.KeinAbstand };
            if (_fuss != null)
            {
                varBankverbindung.FussBaustein = _fuss;
            }

            #region Textbausteine
            // Werte zuweisen
            List<BT_DruckVarWert> liVarWert = new List<BT_DruckVarWert>();

            BT_Bankverbindung bv = null;
            BT_Antrag antrag = TAA as BT_Antrag;

            // The policyholder's bank account of type Sonstige is preferred. If the policyholder
            // has none, every partner with such an account is visited and each overwrites bv, so
            // the last match in PartnerListe wins. For example, if partners A and B both have one,
            // B's account is used.
            if ((antrag != null) && (VersicherungsNehmer != null))
            {
                bv = VersicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Sonstige);
                if (bv == null)
                {
                    foreach (BT_Partner _person in this.PartnerListe.Where(_person => (_person.GetBankverbindung(BT_ST_TypDerBankverbindung.Sonstige) != null)))
                    {
                        bv = _person.GetBankverbindung(BT_ST_TypDerBankverbindung.Sonstige);
                    }
                }
            }

            if (bv != null)
            {
                BT_BankverbindungErweiterung btBev = null;
                // Erweiterung is used only when it is a BT_BankverbindungErweiterung; otherwise
                // btBev stays null and the international IBAN fallback is skipped.
                if (bv.Erweiterung != null)
                {
                    btBev = bv.Erweiterung as BT_BankverbindungErweiterung;
                }

                // The IBAN comes from bv.IBAN, else from the extension's InternationaleIBAN, else
                // the field is empty. A found value passes through TextZuBlocktext with argument 4
                // before printing.
                if (!string.IsNullOrWhiteSpace(bv.IBAN))
                {
                   liVarWert.Add(new BT_DruckVarWert("IBAN", BT_AllgemeineFunktionen.TextZuBlocktext(bv.IBAN, 4)) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud });
                }
                else if ((btBev != null) && (!string.IsNullOrWhiteSpace(btBev.InternationaleIBAN)))
                {
                   liVarWert.Add(new BT_DruckVarWert("IBAN", BT_AllgemeineFunktionen.TextZuBlocktext(btBev.InternationaleIBAN, 4)) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                   liVarWert.Add(new BT_DruckVarWert("IBAN", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                }

                // The BIC is an empty field with FormularfeldBleiben = true when it is blank but
                // an IBAN exists, or when it is null. Otherwise bv.BIC is printed as is. For
                // example, BIC "  " with an empty IBAN takes the middle branch and prints "  ".
                if (string.IsNullOrWhiteSpace(bv.BIC) && !string.IsNullOrWhiteSpace(bv.IBAN))
                {
                   liVarWert.Add(new BT_DruckVarWert("BIC", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                }
                else if (bv.BIC != null)
                {
                   liVarWert.Add(new BT_DruckVarWert("BIC", bv.BIC) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                   liVarWert.Add(new BT_DruckVarWert("BIC", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                }

                if (!string.IsNullOrWhiteSpace(bv.Institut))
                {
                   liVarWert.Add(new BT_DruckVarWert("Institut", bv.Institut) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                   liVarWert.Add(new BT_DruckVarWert("Institut", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                }

                // The account holder text comes from the shared print helper for the application.
                // antrag is non-null here, because bv is only set inside the antrag check.
                string strKontoinhaber = BT_BLAllgemein_Druckfunktion.LiefertAuszahlungsKontoinhaber(antrag);
                if (!string.IsNullOrWhiteSpace(strKontoinhaber))
                {
                   liVarWert.Add(new BT_DruckVarWert("KontoinhaberRB", strKontoinhaber) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud });
                }
                else
                {
                   liVarWert.Add(new BT_DruckVarWert("KontoinhaberRB", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                }

            }
            else
            {
               //Defaults.
               liVarWert.Add(new BT_DruckVarWert("IBAN", "") { FeldBreite = 1380, FormularfeldBleiben = true });
               // With no bank account found, all four fields are written empty with
               // FormularfeldBleiben = true, so the block is still added with its full set of
               // variables.
               liVarWert.Add(new BT_DruckVarWert("BIC", "") { FeldBreite = 1380, FormularfeldBleiben = true });
               liVarWert.Add(new BT_DruckVarWert("Institut", "") { FeldBreite = 1380, FormularfeldBleiben = true });
               liVarWert.Add(new BT_DruckVarWert("KontoinhaberRB", "") { FeldBreite = 1380, FormularfeldBleiben = true });
            }

            varBankverbindung.VariablenListe = liVarWert;
            #endregion

            //Variable hinzufuegen.
            m_variantenListe.Add(varBankverbindung);
        }

        /// <summary>
        /// Baustein BT000_100_B8.
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_fuss"></param>
        public void AusgebenBausteinBT000_100_B8(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            // The FATCA check decides whether this block and the following B10 block are added at
            // all. If it fails, neither is produced.
            if (!BT_Basis.IstFatcaErforderlich(this.TAA as BT_Antrag))
            {
                return;
            }

            BT_DruckInfoGruppen varQuestach4Fatca;

            BT_Partner partner = null; //Hier landet der Versicherungsnehmer
            string idWirtsch = TAA.GetPartnerIDVonWirtschaftlichBerechtigten();
            // The suffix "VN" is appended to each checkbox FeldName and passed to B10, so these
            // fields refer to the policyholder.
            string strForWBVN = "VN"; 
            if (VersicherungsNehmer != null)
            {
                partner = VersicherungsNehmer;
            }

            // Values are added to VariablenListe directly instead of assigning a new list as B3
            // and B4 do. This relies on the list already existing after construction.
            varQuestach4Fatca = new BT_DruckInfoGruppen("0_B8.2") { VariantenNrInReport = 354, Abstand = BT_BausteinAbstand.KeinAbstand };
            #region Textbausteine

            // Werte zuweisen
            if ((partner != null) && (partner.Besteuerung != null) && partner.Besteuerung.SteuerpflichtNurInD == true)
            {
                // Both checkboxes share the FeldName CA_KGWGSteueransaessigDJNVN, and exactly one
                // of them is set to 1 when SteuerpflichtNurInD is true or false. No policyholder,
                // no Besteuerung, or any other value falls to the last branch, where both are 0
                // with FormularfeldBleiben = true.
                varQuestach4Fatca.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDJa", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteueransaessigDJN" + strForWBVN });
                varQuestach4Fatca.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDNein", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteueransaessigDJN" + strForWBVN });
            }
            else if ((partner != null) && (partner.Besteuerung != null) && partner.Besteuerung.SteuerpflichtNurInD == false)
            {
                varQuestach4Fatca.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDJa", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteueransaessigDJN" + strForWBVN });
                varQuestach4Fatca.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDNein", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteueransaessigDJN" + strForWBVN });
            }
            else
            {
                //Default, will man alle Felder auf "aktivierbar".
                varQuestach4Fatca.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDJa", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_KGWGSteueransaessigDJN" + strForWBVN });
                varQuestach4Fatca.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDNein", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_KGWGSteueransaessigDJN" + strForWBVN });
            }
            #endregion

            // Unlike B3 and B4, the footer is attached after the values are filled, just before
            // the block is added.
            if (_fuss != null)
            {
                varQuestach4Fatca.FussBaustein = _fuss;
            }

            // Both group flags are set on this block before it is added, ahead of the B10 block
            // that the call below adds.
            varQuestach4Fatca.ErsterBausteinInGruppe = true;
            varQuestach4Fatca.AnGruppeAnhaengen = true;

            //Variable hinzufuegen.
            m_variantenListe.Add(varQuestach4Fatca);

            //Steuerdaten Ausland ausgeben
            if (((partner != null) && (partner.Besteuerung != null)) && (partner.Besteuerung.SteuerdatenImAusland.Count > 0))
            {
                // B10 is always called after the B8 block is added: with the foreign tax entries
                // when at least one exists, otherwise with null. In both cases it gets the same
                // footer and the "VN" suffix.
                AusgebenBausteinBT000_100_B10(partner.Besteuerung.SteuerdatenImAusland, _fuss, strForWBVN);
            }
            else
            {
                AusgebenBausteinBT000_100_B10(null, _fuss, strForWBVN);
            }
        }



        #endregion
    }
}
