/*
 * Builds two print blocks for one form page and appends them to the shared m_variantenListe: an
 * employer header block and a SEPA block with the account holder and bank data. Each block is
 * preceded by a logo call, so the list ends up as logos, BA644-1, logos, BA644-2. Every form
 * variable is filled from partner data. When a value is blank or its source is missing, the
 * variable is still added, but with no text, FormularfeldBleiben set and a fixed FeldBreite. Both
 * paths therefore hand the form the same variable names. Nothing is appended when there is no
 * elementary product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region Methoden

        #region Einzelne Seiten im Druckformular

        /// <summary>
        /// Ausdruck von Kopfdaten.
        /// </summary>
        private void SeiteBAV644()
        {
            // Without an elementary product the method returns before any logos or blocks are
            // added, so this page contributes nothing.
            if (BavElementarProdukt() == null) { return; }

            List<BT_DruckVarWert> variablenliste;
            BT_DruckInfo variante = null;

            // geschaeftsfall is null when TAA is not a BT_Antrag. In that case the payer lookup
            // below is skipped and the SEPA block gets only empty name, address and bank fields.
            BT_Antrag geschaeftsfall = TAA as BT_Antrag;
            // Only the first employer found for the customer's partner ID is used. With none,
            // arbeitgeber is null and all six header fields are added empty.
            BT_Partner arbeitgeber = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();

            string ortDat = "";

            // Logos go into the shared list right before the header block, so they come ahead of
            // BA644-1 in print order.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            // The first block is the header, variant 10 of the same elmevex file that the second
            // block uses as variant 11.
            variante = new BT_DruckInfo("BA644-1") { VariantenNrInReport = 10, ElmevexName = "BT_PW_BAV001.elmevex" };
            variante.Abstand = BT_BausteinAbstand.ZeileDarunterLassen;
            variablenliste = new List<BT_DruckVarWert>();

            if (arbeitgeber != null)
            {
                // The blank test uses NamensString(true), but the printed text comes from
                // GetNameLang(). The test only decides between printing the long name and adding
                // an empty field 1670 wide.
                if (string.IsNullOrWhiteSpace(arbeitgeber.NamensString(true)))
                {
                    variablenliste.Add(new BT_DruckVarWert("firName1", "") { FeldBreite = 1670, FormularfeldBleiben = true });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("firName1", arbeitgeber.GetNameLang()));
                }

                // Each header field follows the same pattern. A blank value is added as empty text
                // with FormularfeldBleiben and width 800, and a filled value is added as plain
                // text with no width.
                if (string.IsNullOrWhiteSpace(arbeitgeber.StrasseMitHausnummer()))
                {
                    variablenliste.Add(new BT_DruckVarWert("a_strass", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("a_strass", arbeitgeber.StrasseMitHausnummer()));
                }

                if (string.IsNullOrWhiteSpace(arbeitgeber.LKZ_PLZMitOrt()))
                {
                    variablenliste.Add(new BT_DruckVarWert("a_ort", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("a_ort", arbeitgeber.LKZ_PLZMitOrt()));
                }

                arbeitgeber.Kommunikationsverbindung.Where(k => k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 || k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerMobil_30 || k.ArtID == BT_ST_Kommunikationstyp.TelefonnummerPrivat_10 || k.ArtID == BT_ST_Kommunikationstyp.TelefaxGeschaeftlich_42).ToArray();
                if (string.IsNullOrWhiteSpace(arbeitgeber.Telefon1()))
                {
                    variablenliste.Add(new BT_DruckVarWert("a_tel1", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("a_tel1", arbeitgeber.Telefon1()));
                }

                if (string.IsNullOrWhiteSpace(arbeitgeber.Telefon2()))
                {
                    variablenliste.Add(new BT_DruckVarWert("a_tel2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("a_tel2", arbeitgeber.Telefon2()));
                }

                if (string.IsNullOrWhiteSpace(arbeitgeber.EMail()))
                {
                    variablenliste.Add(new BT_DruckVarWert("a_email", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("a_email", arbeitgeber.EMail()));
                }
            }
            else
            {
                // Without an employer the same six names are added with the same widths as the
                // blank cases above, so the form receives every header variable on either path.
                variablenliste.Add(new BT_DruckVarWert("firName1", "") { FeldBreite = 1670, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("a_strass", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                variablenliste.Add(new BT_DruckVarWert("a_ort", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                variablenliste.Add(new BT_DruckVarWert("a_tel1", "") { FeldBreite = 800, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("a_tel2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("a_email", "") { FeldBreite = 800, FormularfeldBleiben = true });
            }

            // After this the header block is complete, and the variable list is rebuilt from
            // scratch for the SEPA group.
            variante.VariablenListe = variablenliste;
            m_variantenListe.Add(variante);
            variante = null;




            // A second logo call precedes the SEPA group, placing logos between BA644-1 and
            // BA644-2 in m_variantenListe.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);
            // The SEPA part is a group, so the account and institute table elements built below
            // can be attached to it alongside its variables.
            BT_DruckInfoGruppen gruppe = new BT_DruckInfoGruppen("BA644-2") { VariantenNrInReport = 11, ElmevexName = "BT_PW_BAV001.elmevex" };
            gruppe.Abstand = BT_BausteinAbstand.ZeileDarunterLassen;
            variablenliste = new List<BT_DruckVarWert>();

            if (string.IsNullOrWhiteSpace(ortDat))
            {
                variablenliste.Add(new BT_DruckVarWert("ortDatum", null) { FeldBreite = 790, FormularfeldBleiben = true });
            }
            else
            {
                variablenliste.Add(new BT_DruckVarWert("ortDatum", ortDat));
            }

            // This signature field has no value, only a quick-info text.
            variablenliste.Add(new BT_DruckVarWert("BA644_UnterFirma") { FeldQuickInfo = "Firma" });

            // Bankverbindung
            BT_Bankverbindung bankverbindung = null;
            BT_Partner bankInhaber = null;

            bool antragAufschub = (geschaeftsfall != null && (geschaeftsfall.Zahlungsart == BT_ST_Zahlungsart.ffnKontobelastungsverfahren));
            bool antragStreitig = (geschaeftsfall != null && (geschaeftsfall.Zahlungsart == null));

            bool istVWL = BavProdukt().IstVWL();

            if (geschaeftsfall != null)
            {
                // The payer decides whose bank data is printed: the policyholder when the partner
                // IDs match, otherwise a person from PartnerListe. Without a payer, both
                // bankverbindung and bankInhaber stay null.
                var zahlendePerson = geschaeftsfall.Beitragszahler;
                if (zahlendePerson != null)
                {
                    // Bank des Versicherungsnehmers
                    if (zahlendePerson.PartnerID == VersicherungsNehmer.PartnerID)
                    {
                        // Only a bank connection of the SEPA-information type is requested. If it
                        // is null, bankInhaber is still set, so name and address print while IBAN
                        // and institute stay empty.
                        bankverbindung = VersicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.ffnMitSEPAInformationen);
                        bankInhaber = VersicherungsNehmer;
                    }
                    else
                    {
                        // Abweichende Person ist der Arbeitnehmer (es gibt keine weiter Person neben der Vertragspartei)
                        //im Fall abweichende Person: Daten der Abweichenden Person
                        foreach (BT_Partner arbeitnehmer in PartnerListe.Where(p => p is BT_Person))
                        {
                            // The loop does not stop at the first match. Every BT_Person
                            // overwrites both values, so the last person in PartnerListe wins, and
                            // with no person both remain null.
                            bankverbindung = arbeitnehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.ffnMitSEPAInformationen);
                            bankInhaber = arbeitnehmer;
                        }
                    }
                }
            }

            if (bankInhaber != null)
            {
                if (string.IsNullOrWhiteSpace(bankInhaber.NamensString()))
                {
                    variablenliste.Add(new BT_DruckVarWert("NameFirma", "")
                    {
                        FeldBreite = 1670,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    // When the account holder is the employer, the long name is printed as in the
                    // header. For anyone else NamensString() is used.
                    if (arbeitgeber != null && arbeitgeber.PartnerID == bankInhaber.PartnerID)
                    {
                        variablenliste.Add(new BT_DruckVarWert("NameFirma", bankInhaber.GetNameLang()));
                    }
                    else
                    {
                        variablenliste.Add(new BT_DruckVarWert("NameFirma", bankInhaber.NamensString()));
                    }
                }

                if (string.IsNullOrWhiteSpace(bankInhaber.StrasseMitHausnummer()))
                {
                    variablenliste.Add(new BT_DruckVarWert("StrasseFirma", "")
                    {
                        FeldBreite = 1670,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("StrasseFirma", bankInhaber.StrasseMitHausnummer()));
                }

                // Count is checked first, so FirstOrDefault() is never dereferenced on an empty
                // list. Only the first address supplies postal code and city. For example, an
                // address with a postal code but an empty Ort gives a printed PLZFirma and an
                // empty OrtFirma 1210 wide.
                if (bankInhaber.Anschrift.Count < 1 || string.IsNullOrWhiteSpace(bankInhaber.Anschrift.FirstOrDefault().Postleitzahl))
                {
                    variablenliste.Add(new BT_DruckVarWert("PLZFirma", "")
                    {
                        FeldBreite = 320,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("PLZFirma", bankInhaber.Anschrift.FirstOrDefault().Postleitzahl));
                }

                if (bankInhaber.Anschrift.Count < 1 || string.IsNullOrWhiteSpace(bankInhaber.Anschrift.FirstOrDefault().Ort))
                {
                    variablenliste.Add(new BT_DruckVarWert("OrtFirma", "")
                    {
                        FeldBreite = 1210,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("OrtFirma", bankInhaber.Anschrift.FirstOrDefault().Ort));
                }
            }
            else
            {
                // Without an account holder all four fields are added with null values rather than
                // "". The widths match the blank cases above.
                variablenliste.Add(new BT_DruckVarWert("NameFirma", null)
                {
                    FeldBreite = 1670,
                    FormularfeldBleiben = true
                });

                variablenliste.Add(new BT_DruckVarWert("StrasseFirma", null)
                {
                    FeldBreite = 1670,
                    FormularfeldBleiben = true
                });

                variablenliste.Add(new BT_DruckVarWert("PLZFirma", null)
                {
                    FeldBreite = 320,
                    FormularfeldBleiben = true
                });

                variablenliste.Add(new BT_DruckVarWert("OrtFirma", null)
                {
                    FeldBreite = 1210,
                    FormularfeldBleiben = true
                });
            }

            if (bankverbindung != null)
            {
                // A blank IBAN is left unchanged and becomes the empty 1080-wide field. Otherwise
                // two characters are removed from the front, so a 22-character value is printed as
                // 20.
                string iban = bankverbindung.IBAN;
                if (!string.IsNullOrWhiteSpace(iban))
                {
                    // die ersten 2 Stellen, für das Länderkennzeichen, im Formular soll die Nummer ohne diese ausgedruckt werden
                    iban = iban.Remove(0, 2);
                }

                if (string.IsNullOrWhiteSpace(iban))
                {
                    variablenliste.Add(new BT_DruckVarWert("Iban1", "")
                    {
                        FeldBreite = 1080,
                        FormularfeldBleiben = true
                    });
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("Iban1", iban));
                    // The TabKonto table element is added to the group only when an IBAN is
                    // printed. It gets AddDeleteSpalte(3, 24) and a width of 1100 for column 2.
                    BT_DruckInfoErweitert kontoTabelle = new BT_DruckInfoErweitert("TabKonto") { ZusatzInfo = BT_BausteinZusatzInfo.CrStattBelegdruck };
                    kontoTabelle.AddDeleteSpalte(3, 24);
                    kontoTabelle.SpaltenSetzen = true;
                    kontoTabelle.SpaltenBreiteSetzen(2, 1100);
                    gruppe.AddGruppeelemente(kontoTabelle);
                }

                // There are three cases. If both institute and IBAN are blank, an empty 1680-wide
                // field is added. If the institute is non-null, even when blank but an IBAN
                // exists, its text is added together with the TabInstitut table. If the institute
                // is null but an IBAN exists, a plain empty value is added with no width and no
                // table.
                if (string.IsNullOrWhiteSpace(bankverbindung.Institut) && string.IsNullOrWhiteSpace(iban))
                {
                    variablenliste.Add(new BT_DruckVarWert("Institut", "")
                    {
                        FeldBreite = 1680,
                        FormularfeldBleiben = true
                    });
                }
                else if (bankverbindung.Institut != null)
                {
                    variablenliste.Add(new BT_DruckVarWert("Institut", bankverbindung.Institut));
                    BT_DruckInfoErweitert institutTabelle = new BT_DruckInfoErweitert("TabInstitut") { ZusatzInfo = BT_BausteinZusatzInfo.CrStattBelegdruck };
                    institutTabelle.AddDeleteSpalte(1, 33);
                    institutTabelle.SpaltenSetzen = true;
                    institutTabelle.SpaltenBreiteSetzen(0, 1650);
                    gruppe.AddGruppeelemente(institutTabelle);
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("Institut", ""));
                }
            }
            else
            {
                // Without a bank connection both fields become empty placeholders and no table
                // elements are attached to the group.
                variablenliste.Add(new BT_DruckVarWert("Iban1", "")
                {
                    FeldBreite = 1080,
                    FormularfeldBleiben = true
                });

                variablenliste.Add(new BT_DruckVarWert("Institut", "")
                {
                    FeldBreite = 1680,
                    FormularfeldBleiben = true
                });
            }

            // The SEPA date is always an empty 340-wide field, whatever the bank data. It is
            // followed by the account holder signature field.
            variablenliste.Add(new BT_DruckVarWert("DatumSepa", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 340
            });
            variablenliste.Add(new BT_DruckVarWert("BA644_UnterschriftKontoinhaberSepa") { FeldQuickInfo = "Kontoinhaber" });

            // The group, with its variables and any table elements, is appended last, so BA644-2
            // is the final entry this page adds.
            gruppe.VariablenListe = variablenliste;
            m_variantenListe.Add(gruppe);
        }

        #endregion Einzelne Seiten im Druckformular

        #endregion Methoden
    }
}
