/*
 * Builds the print blocks for a two-part pay-slip comparison and appends them to m_variantenListe.
 * The first part shows the current state (values from nettoIst and helper calls with
 * BT_VorNach.Ist). The second part shows the state after conversion (values from nettoNeueBav and
 * helper calls with BT_VorNach.Bav). Each part appends the same sequence: a BAV_A008 header on a
 * new page, a BAV_A009a person/employer block, exactly six BAV_A009b line rows, an empty BAV_A009c
 * block and a BAV_A009d totals block. The one shared BT_BavAnalyseHelper, built from Daten,
 * supplies the income objects and every derived amount for both parts. Blocks are added in the
 * order they should appear in the list.
 */
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;

using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : SYRIVO.Net.BL.BavBasis.BT_BavBasis
    {
        /// <summary>
        /// Analyse
        /// </summary>
        private void SeiteAnalyseGehaltsabrechnung()
        {
            // One helper instance serves both parts, so the Ist and Bav amounts come from the same
            // data snapshot; only the BT_VorNach argument selects which state a value belongs to.
            BT_BavAnalyseHelper bavHelper = new BT_BavAnalyseHelper(Daten);

            // FirstOrDefault gives null when the partner has no employer; both person blocks then
            // print an empty FirmaNameAdr instead of failing.
            BT_Partner arbeitgeber = Daten.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
            BT_Einkommen einkommen = bavHelper.Einkommen;
            BT_Nettoeinkommen nettoIst = bavHelper.NettoIst;
            BT_Nettoeinkommen nettoNeueBav = bavHelper.NettoNeueBav;

            // The product is needed only to look up the person through VP1; from the second block
            // onward person1 members are read directly, so a person must come back here.
            BT_Elementarprodukt ElementargefoerdertjalveNex = BavElementarProdukt();
            BT_Person person1 = VP1(ElementargefoerdertjalveNex);
            // Pension and health records for both states are fetched once; any of them may be
            // null, and every later use checks for that before reading rates or assessment bases.
            BT_Sozialversicherung svIstRv = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
            BT_Sozialversicherung svIstKv = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);
            BT_Sozialversicherung svNettoNeueBavRv = nettoNeueBav.GetSozialVersicherung(BT_ST_SozialversicherungArt.Rente);
            BT_Sozialversicherung svNettoNeueBavKv = nettoNeueBav.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);

            // The product's Zusagedatum, when present, takes priority for the header date in both
            // parts.
            BT_Produkt bav = BavProdukt();

            // A single di variable is reused for every block; each block is added to
            // m_variantenListe right after it is filled, so reassigning di afterwards does not
            // affect earlier entries.
            BT_DruckInfo di;
            //Persönliche Daten
            #region "Persönliche Daten"
            di = new BT_DruckInfo("BAV_A008");
            // Variant numbers 9 to 13 are reused unchanged in the second part, so both parts
            // render with the same layout.
            di.VariantenNrInReport = 9;
            // Forcing a new page makes each part begin on its own page.
            di.BausteinAufNeuerSeite = true;
            List<BT_DruckVarWert> vl = new List<BT_DruckVarWert>();
            // The date is chosen in this order: Zusagedatum if the product and its BAV data exist,
            // then the tax date from SteuerTermin, then the prefix alone with no date.
            if (bav != null && bav.BAV != null && bav.BAV.Zusagedatum_DateTime != null)
            {
                vl.Add(new BT_DruckVarWert("Datum", "Ist-Zustand " + bav.BAV.Zusagedatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else if (person1 != null && person1.Einkommenssteuer != null)
            {
                vl.Add(new BT_DruckVarWert("Datum", "Ist-Zustand " + person1.Einkommenssteuer.SteuerTermin().ToString("dd.MM.yyyy")));
            }
            else
            {
                vl.Add(new BT_DruckVarWert("Datum", "Ist-Zustand"));
            }
            // The same BS0006 text is placed in both headers.
            vl.Add(new BT_DruckVarWert("BS0006", LiefereTextVariableBS0006()));
            di.VariablenListe = vl;
            m_variantenListe.Add(di);

            di = new BT_DruckInfo("BAV_A009a");
            di.VariantenNrInReport = 10;
            di.Abstand = BT_BausteinAbstand.Gross;
            // Name and birth date come first; a missing birth date prints as an empty string.
            vl = new List<BT_DruckVarWert>() {
                new BT_DruckVarWert("NameAN", person1.NamensString(true)),
                new BT_DruckVarWert("Gebdat", person1.Geburtsdatum_DateTime == null ? "" : person1.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")),
            };

            if (arbeitgeber != null)
                vl.Add(new BT_DruckVarWert("FirmaNameAdr", arbeitgeber.GetNameLang()));
            else
                vl.Add(new BT_DruckVarWert("FirmaNameAdr", ""));

            // The child allowance count is printed with one decimal place, so 1.5 appears as "1,5"
            // under German formatting. When no count is present, the literal "0,0" is used.
            if (person1.GetAnzahlKinderfreibetag() != null && person1.GetAnzahlKinderfreibetag() != null)
                vl.Add(new BT_DruckVarWert("AnzKinder", person1.GetAnzahlKinderfreibetag().Value.ToString("N1")));
            else
                vl.Add(new BT_DruckVarWert("AnzKinder", "0,0"));

            // Lohnsteuerklasse is read without a null check on Einkommenssteuer, so tax data must
            // exist for the person at this point.
            vl.Add(new BT_DruckVarWert("Steuerklasse", person1.Einkommenssteuer.Lohnsteuerklasse.ToString()));

            // IstKiSt() == true counts only an explicit true, so false and null both print "Nein".
            vl.Add(person1.IstKiSt() == true ? new BT_DruckVarWert("KistJN", "Ja") : new BT_DruckVarWert("KistJN", "Nein"));
            // The church tax rate is shown only when church tax applies and a rate is stored;
            // otherwise "-" is printed.
            if (person1.IstKiSt() == true && person1.Einkommenssteuer.Kirchensteuer != null && person1.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz != null)
                vl.Add(new BT_DruckVarWert("KistProz", person1.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz.Value.ToString("N1")));
            else
                vl.Add(new BT_DruckVarWert("KistProz", "-"));

            // KKProz is the sum of the employer and employee rates, for example 7.3 + 7.3 gives
            // "14,6". It prints only for statutory health insurance with both rates present;
            // otherwise it prints "-".
            if (person1.IstGesetzlichKrankenVersichert() == true && svIstKv != null) {
                if (svIstKv.ANBeitragssatz != null && svIstKv.AGBeitragssatz != null)
                    vl.Add(new BT_DruckVarWert("KKProz", (svIstKv.AGBeitragssatz.Value + svIstKv.ANBeitragssatz.Value).ToString("N1")));
                else
                    vl.Add(new BT_DruckVarWert("KKProz", "-"));
            }
            else {
                vl.Add(new BT_DruckVarWert("KKProz", "-"));
            }

            vl.Add(new BT_DruckVarWert("AnredeAN", BT_EnumToString.Anrede(person1.Anrede)));
            vl.Add(new BT_DruckVarWert("NameAN", person1.NamensString(true)));
            vl.Add(new BT_DruckVarWert("StrasseAN", person1.StrasseMitHausnummer()));
            vl.Add(new BT_DruckVarWert("OrtAN", person1.LKZ_PLZMitOrt()));
            // The monthly gross salary falls back to the literal "0,00 EUR" when it is null.
            vl.Add(new BT_DruckVarWert("Bruttogehalt", einkommen.Bruttomonatseinkommen == null ? "0,00 EUR" : einkommen.Bruttomonatseinkommen.Value.ToString("N2") + " EUR"));


            di.VariablenListe = vl;
            m_variantenListe.Add(di);
            #endregion
            //bAV ind Entgeltumwandlung
            #region "bAV Umwandlung"
            int i = 0;
            decimal vwl1;
            // Each line row is added only for a positive amount; zero or negative amounts produce
            // no row.
            vwl1 = bavHelper.GetVwlAg(BT_BavAnalyseHelper.BT_VorNach.Ist);
            if (vwl1 > 0)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", "AG-Anteil VWL"),
                    new BT_DruckVarWert("Wert", vwl1.ToString("N2") + " EUR")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }

            decimal wertVor;
            // The employer-financed amount excludes VWL and includes existing contracts
            // (MitBestehendeBav), current state.
            wertVor = bavHelper.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Ist);
            if (wertVor > 0)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", "Betr. AV AG lfd. ST-frei"),
                    new BT_DruckVarWert("Wert", wertVor.ToString("N2") + " EUR")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }

            decimal anVwlVor;
            // The employee-financed amount, including VWL, drives two rows. It appears once as a
            // positive tax-free amount and once negated as salary waiver, so 100 gives "100,00
            // EUR" and "-100,00 EUR".
            anVwlVor = bavHelper.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Ist);
            if (anVwlVor > 0)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", "bAV AN-finanziert steuerfrei"),
                    new BT_DruckVarWert("Wert", anVwlVor.ToString("N2") + " EUR")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }

            // The condition matches the previous block, so the two employee-financed rows always
            // appear together or not at all.
            if (anVwlVor > 0)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", "bAV AN-finanziert Gehaltsverzicht"),
                    new BT_DruckVarWert("Wert", "-" + anVwlVor.ToString("N2") + " EUR")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }

            // At most four rows can be added above, so this loop always adds between two and six
            // empty rows. For example, with only the VWL row present, i is 1 and five blank rows
            // follow, keeping the block at exactly six rows.
            while (i < 6)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", ""),
                    new BT_DruckVarWert("Wert", "")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }


            // This block carries no variable list; it is appended between the line rows and the
            // totals.
            di = new BT_DruckInfo("BAV_A009c");
            di.VariantenNrInReport = 12;
            di.Abstand = BT_BausteinAbstand.Keiner;
            m_variantenListe.Add(di);

            di = new BT_DruckInfo("BAV_A009d");
            di.VariantenNrInReport = 13;
            di.Abstand = BT_BausteinAbstand.Standard;
            vl = new List<BT_DruckVarWert>();
            // For the current state, the gross total comes from GetBruttoMitVwl.
            vl.Add(new BT_DruckVarWert("BruttoSumme", bavHelper.GetBruttoMitVwl(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"));
            // The tax base is divided by 12 before printing, so 36000 gives "3.000,00 EUR". A null
            // value prints the literal "0,00 EUR".
            vl.Add(new BT_DruckVarWert("Steuerbrutto", nettoIst.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.EnumSteuerGrundlage) == null ? "0,00 EUR" : ((nettoIst.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.EnumSteuerGrundlage) ?? 0m) / 12).ToString("N2") + " EUR"));
            // steuer adds up only the tax amounts that are printed: wage tax, solidarity surcharge
            // and, when it applies, church tax. For example, 400 + 22 + 36 gives a Steuersumme of
            // 458,00 EUR.
            decimal steuer = 0;
            if (nettoIst.Steuer != null)
            {
                vl.Add(new BT_DruckVarWert("Lst", nettoIst.Steuer.Value.ToString("N2") + " EUR"));
                steuer += nettoIst.Steuer.Value;
            }
            else
                vl.Add(new BT_DruckVarWert("Lst", "0,00 EUR"));

            if (nettoIst.Solidaritaetszuschlag != null)
            {
                vl.Add(new BT_DruckVarWert("Soli", nettoIst.Solidaritaetszuschlag.Value.ToString("N2") + " EUR"));
                steuer += nettoIst.Solidaritaetszuschlag.Value;
            }
            else
                vl.Add(new BT_DruckVarWert("Soli", "0,00 EUR"));

            // Church tax is added to the sum only when IstKiSt() is true; a stored Kirchensteuer
            // value is otherwise shown as 0,00 and left out of the total.
            if (person1.IstKiSt() == true)
            {
                if (nettoIst.Kirchensteuer != null)
                {
                    vl.Add(new BT_DruckVarWert("Kist", nettoIst.Kirchensteuer.Value.ToString("N2") + " EUR"));
                    steuer += nettoIst.Kirchensteuer.Value;
                }
                else
                    vl.Add(new BT_DruckVarWert("Kist", "0,00 EUR"));
            }
            else
                vl.Add(new BT_DruckVarWert("Kist", "0,00 EUR"));

            vl.Add(new BT_DruckVarWert("Steuersumme", steuer.ToString("N2") + " EUR"));
            // Assessment bases are shown only when the person is not exempt from social insurance
            // and both the health and pension records exist. A record with no base prints "-".
            if (person1.Berufstaetigkeit.SozVersBefreit != true && svIstRv != null && svIstKv != null)
            {
                vl.Add(new BT_DruckVarWert("KVPVBrutto", svIstKv.Bemessungsgroesse == null ? "-" : svIstKv.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
                vl.Add(new BT_DruckVarWert("RVAVBrutto", svIstRv.Bemessungsgroesse == null ? "-" : svIstRv.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
            }
            else
            {
                vl.Add(new BT_DruckVarWert("KVPVBrutto", "-"));
                vl.Add(new BT_DruckVarWert("RVAVBrutto", "-"));
            }

            // steuer is reset and reused as the employee social-insurance total, for example 300 +
            // 60 + 280 + 40 = 680,00 EUR.
            steuer = 0;
            // Health and care contributions count only for statutory health insurance; pension and
            // unemployment contributions count only when the person is not exempt.
            if (person1.IstGesetzlichKrankenVersichert() == true)
            {
                vl.Add(new BT_DruckVarWert("KVBeitrag", nettoIst.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
                vl.Add(new BT_DruckVarWert("PVBeitrag", nettoIst.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege).ToString("N2") + " EUR"));
                steuer += nettoIst.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit) + nettoIst.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege);
            }
            else
            {
                vl.Add(new BT_DruckVarWert("KVBeitrag", "-"));
                vl.Add(new BT_DruckVarWert("PVBeitrag", "-"));
            }
            if (person1.Berufstaetigkeit.SozVersBefreit != true)
            {
                vl.Add(new BT_DruckVarWert("RVBeitrag", nettoIst.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente).ToString("N2") + " EUR"));
                vl.Add(new BT_DruckVarWert("AVBeitrag", nettoIst.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos).ToString("N2") + " EUR"));
                steuer += nettoIst.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente) + nettoIst.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos);
            }
            else
            {
                vl.Add(new BT_DruckVarWert("RVBeitrag", "-"));
                vl.Add(new BT_DruckVarWert("AVBeitrag", "-"));
            }
            vl.Add(new BT_DruckVarWert("SummeSVAbzuege", steuer.ToString("N2") + " EUR"));

            // The net amount including the employee-financed share is taken from the helper, not
            // computed from the deductions printed in this block.
            vl.Add(new BT_DruckVarWert("SummeNetto", bavHelper.GetNettoPlusBavAn(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"));
            // This repeats the amount already held in anVwlVor and prints it negated as the bAV
            // deduction; a zero amount leaves both text and value empty.
            wertVor = bavHelper.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Ist);
            if (wertVor > 0)
            {
                vl.Add(new BT_DruckVarWert("bavText", "bAV"));
                vl.Add(new BT_DruckVarWert("bav", (-wertVor).ToString("N2") + " EUR"));
            }
            else
            {
                vl.Add(new BT_DruckVarWert("bavText", ""));
                vl.Add(new BT_DruckVarWert("bav", ""));
            }

            // VWL paid out is printed as a negative deduction, or left blank when it is not
            // positive.
            wertVor = bavHelper.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Ist);
            if (wertVor > 0)
            {
                vl.Add(new BT_DruckVarWert("VWLText", "VWL"));
                vl.Add(new BT_DruckVarWert("VWL", (-wertVor).ToString("N2") + " EUR"));
            }
            else
            {
                vl.Add(new BT_DruckVarWert("VWLText", ""));
                vl.Add(new BT_DruckVarWert("VWL", ""));
            }

            // The payout amount comes directly from the helper; it is not derived from the values
            // listed above it.
            vl.Add(new BT_DruckVarWert("Auszahlung", bavHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2") + " EUR"));
            di.VariablenListe = vl;
            m_variantenListe.Add(di);


            #endregion
            //bAV nach Entgeltumwandlung
            #region "bAV nach Umwandlung"
            di = new BT_DruckInfo("BAV_A008");
            // The second header repeats the first with the prefix "Nach Entgeltumwandlung" and
            // follows the same date fallback order.
            di.VariantenNrInReport = 9;
            di.BausteinAufNeuerSeite = true;
            vl = new List<BT_DruckVarWert>();
            if (bav != null && bav.BAV != null && bav.BAV.Zusagedatum_DateTime != null)
            {
                vl.Add(new BT_DruckVarWert("Datum", "Nach Entgeltumwandlung " + bav.BAV.Zusagedatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else if (person1 != null && person1.Einkommenssteuer != null)
            {
                vl.Add(new BT_DruckVarWert("Datum", "Nach Entgeltumwandlung " + person1.Einkommenssteuer.SteuerTermin().ToString("dd.MM.yyyy")));
            }
            else
            {
                vl.Add(new BT_DruckVarWert("Datum", "Nach Entgeltumwandlung"));
            }
            vl.Add(new BT_DruckVarWert("BS0006", LiefereTextVariableBS0006()));
            di.VariablenListe = vl;
            m_variantenListe.Add(di);

            // From here on, nach selects the post-conversion state in every helper call, and tax
            // and social-insurance values are read from nettoNeueBav and its records.
            BT_BavAnalyseHelper.BT_VorNach nach = BT_BavAnalyseHelper.BT_VorNach.Bav;
            di = new BT_DruckInfo("BAV_A009a");
            di.VariantenNrInReport = 10;
            di.Abstand = BT_BausteinAbstand.Gross;
            vl = new List<BT_DruckVarWert>() {
                new BT_DruckVarWert("NameAN", person1.NamensString(true)),
                new BT_DruckVarWert("Gebdat", person1.Geburtsdatum_DateTime == null ? "" : person1.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy"))
            };

            if (arbeitgeber != null)
                vl.Add(new BT_DruckVarWert("FirmaNameAdr", arbeitgeber.GetNameLang()));
            else
                vl.Add(new BT_DruckVarWert("FirmaNameAdr", ""));

            if (person1.GetAnzahlKinderfreibetag() != null && person1.GetAnzahlKinderfreibetag() != null)
                vl.Add(new BT_DruckVarWert("AnzKinder", person1.GetAnzahlKinderfreibetag().Value.ToString("N1")));
            else
                vl.Add(new BT_DruckVarWert("AnzKinder", "0,0"));

            vl.Add(new BT_DruckVarWert("Steuerklasse", person1.Einkommenssteuer.Lohnsteuerklasse.ToString()));
            vl.Add(person1.IstKiSt() == true ? new BT_DruckVarWert("KistJN", "Ja") : new BT_DruckVarWert("KistJN", "Nein"));
            if (person1.IstKiSt() == true && person1.Einkommenssteuer.Kirchensteuer != null && person1.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz != null)
                vl.Add(new BT_DruckVarWert("KistProz", person1.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz.Value.ToString("N1")));
            else
                vl.Add(new BT_DruckVarWert("KistProz", "-"));
            // KKProz uses the post-conversion health record; it prints "-" under the same
            // conditions as in the first part.
            if (person1.IstGesetzlichKrankenVersichert() == true && svNettoNeueBavKv != null)
            {
                if (svNettoNeueBavKv.ANBeitragssatz != null && svNettoNeueBavKv.AGBeitragssatz != null)
                    vl.Add(new BT_DruckVarWert("KKProz", (svNettoNeueBavKv.AGBeitragssatz.Value + svNettoNeueBavKv.ANBeitragssatz.Value).ToString("N1")));
                else
                    vl.Add(new BT_DruckVarWert("KKProz", "-"));
            }
            else
            {
                vl.Add(new BT_DruckVarWert("KKProz", "-"));
            }
            vl.Add(new BT_DruckVarWert("AnredeAN", BT_EnumToString.Anrede(person1.Anrede)));
            vl.Add(new BT_DruckVarWert("NameAN", person1.NamensString(true)));
            vl.Add(new BT_DruckVarWert("StrasseAN", person1.StrasseMitHausnummer()));
            vl.Add(new BT_DruckVarWert("OrtAN", person1.LKZ_PLZMitOrt()));
            // The null check is on the stored monthly income, but the printed value is
            // GetBruttoOhneVwl for the post-conversion state.
            vl.Add(new BT_DruckVarWert("Bruttogehalt", einkommen.Bruttomonatseinkommen == null ? "0,00 EUR" : bavHelper.GetBruttoOhneVwl(nach).ToString("N2") + " EUR"));
            di.VariablenListe = vl;
            m_variantenListe.Add(di);

            // Resetting the counter gives the second line block its own six rows.
            i = 0;
            decimal vwl;

            vwl = bavHelper.GetVwlAg(nach);
            if (vwl > 0)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", "AG-Anteil VWL"),
                    new BT_DruckVarWert("Wert", vwl.ToString("N2") + " EUR")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }

            // In this part, the employer row under the same label is filled from GetBavAgInklVwl,
            // not from GetBavAgOhneVwl as in the first part.
            vwl = bavHelper.GetBavAgInklVwl(nach);
            if (vwl > 0)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", "Betr. AV AG lfd. ST-frei"),
                    new BT_DruckVarWert("Wert", vwl.ToString("N2") + " EUR")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }
            decimal anVwlNach;
            // The employee-financed amount for the post-conversion state again drives both a
            // positive row and a negated salary-waiver row.
            anVwlNach = bavHelper.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, nach);

            if (anVwlNach > 0)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", "bAV AN-finanziert steuerfrei"),
                    new BT_DruckVarWert("Wert", anVwlNach.ToString("N2") + " EUR")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }

            if (anVwlNach > 0)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", "bAV AN-finanziert Gehaltsverzicht"),
                    new BT_DruckVarWert("Wert", "-" + anVwlNach.ToString("N2") + " EUR")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }

            // The same padding rule applies: between two and six blank rows, for a total of six.
            while (i < 6)
            {
                di = new BT_DruckInfo("BAV_A009b");
                di.VariantenNrInReport = 11;
                di.Abstand = BT_BausteinAbstand.Keiner;
                vl = new List<BT_DruckVarWert>() {
                    new BT_DruckVarWert("Text", ""),
                    new BT_DruckVarWert("Wert", "")
                };
                di.VariablenListe = vl;
                m_variantenListe.Add(di);
                i++;
            }


            di = new BT_DruckInfo("BAV_A009c");
            di.VariantenNrInReport = 12;
            di.Abstand = BT_BausteinAbstand.Keiner;
            m_variantenListe.Add(di);

            di = new BT_DruckInfo("BAV_A009d");
            di.VariantenNrInReport = 13;
            di.Abstand = BT_BausteinAbstand.Standard;
            vl = new List<BT_DruckVarWert>();
            // In this part, the gross total comes from GetGesBruttoAbrechnung, not from
            // GetBruttoMitVwl as in the first part.
            vl.Add(new BT_DruckVarWert("BruttoSumme", bavHelper.GetGesBruttoAbrechnung(nach).ToString("N2") + " EUR"));
            // The same division by 12 and the same "0,00 EUR" fallback apply as in the first part.
            vl.Add(new BT_DruckVarWert("Steuerbrutto", nettoNeueBav.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.EnumSteuerGrundlage) == null ? "0,00 EUR" : ((nettoNeueBav.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.EnumSteuerGrundlage) ?? 0m) / 12).ToString("N2") + " EUR"));
            // The tax total is reset, so only post-conversion wage tax, solidarity surcharge and
            // applicable church tax are summed.
            steuer = 0;
            if (nettoNeueBav.Steuer != null)
            {
                vl.Add(new BT_DruckVarWert("Lst", nettoNeueBav.Steuer.Value.ToString("N2") + " EUR"));
                steuer += nettoNeueBav.Steuer.Value;
            }
            else
                vl.Add(new BT_DruckVarWert("Lst", "0,00 EUR"));

            if (nettoNeueBav.Solidaritaetszuschlag != null)
            {
                vl.Add(new BT_DruckVarWert("Soli", nettoNeueBav.Solidaritaetszuschlag.Value.ToString("N2") + " EUR"));
                steuer += nettoNeueBav.Solidaritaetszuschlag.Value;
            }
            else
                vl.Add(new BT_DruckVarWert("Soli", "0,00 EUR"));

            if (person1.IstKiSt() == true)
            {
                if (nettoNeueBav.Kirchensteuer != null)
                {
                    vl.Add(new BT_DruckVarWert("Kist", nettoNeueBav.Kirchensteuer.Value.ToString("N2") + " EUR"));
                    steuer += nettoNeueBav.Kirchensteuer.Value;
                }
                else
                    vl.Add(new BT_DruckVarWert("Kist", "0,00 EUR"));
            }
            else
                vl.Add(new BT_DruckVarWert("Kist", "0,00 EUR"));

            vl.Add(new BT_DruckVarWert("Steuersumme", steuer.ToString("N2") + " EUR"));
            // Assessment bases are read from the post-conversion health and pension records; a
            // missing record or an exemption prints "-".
            if (person1.Berufstaetigkeit.SozVersBefreit != true && svNettoNeueBavKv != null && svNettoNeueBavRv != null)
            {
                vl.Add(new BT_DruckVarWert("KVPVBrutto", svNettoNeueBavKv.Bemessungsgroesse == null ? "-" : svNettoNeueBavKv.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
                vl.Add(new BT_DruckVarWert("RVAVBrutto", svNettoNeueBavRv.Bemessungsgroesse == null ? "-" : svNettoNeueBavRv.Bemessungsgroesse.Value.ToString("N2") + " EUR"));
            }
            else
            {
                vl.Add(new BT_DruckVarWert("KVPVBrutto", "-"));
                vl.Add(new BT_DruckVarWert("RVAVBrutto", "-"));
            }

            // The social-insurance total follows the same rules as in the first part, using
            // post-conversion employee contributions.
            steuer = 0;
            if (person1.IstGesetzlichKrankenVersichert() == true)
            {
                vl.Add(new BT_DruckVarWert("KVBeitrag", nettoNeueBav.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
                vl.Add(new BT_DruckVarWert("PVBeitrag", nettoNeueBav.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege).ToString("N2") + " EUR"));
                steuer += nettoNeueBav.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit) + nettoNeueBav.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege);
            }
            else
            {
                vl.Add(new BT_DruckVarWert("KVBeitrag", "-"));
                vl.Add(new BT_DruckVarWert("PVBeitrag", "-"));
            }
            if (person1.Berufstaetigkeit.SozVersBefreit != true)
            {
                vl.Add(new BT_DruckVarWert("RVBeitrag", nettoNeueBav.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente).ToString("N2") + " EUR"));
                vl.Add(new BT_DruckVarWert("AVBeitrag", nettoNeueBav.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos).ToString("N2") + " EUR"));
                steuer += nettoNeueBav.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente) + nettoNeueBav.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Arbeitslos);
            }
            else
            {
                vl.Add(new BT_DruckVarWert("RVBeitrag", "-"));
                vl.Add(new BT_DruckVarWert("AVBeitrag", "-"));
            }
            vl.Add(new BT_DruckVarWert("SummeSVAbzuege", steuer.ToString("N2") + " EUR"));

            // The net amount and the bAV deduction below both use the post-conversion state, so
            // they line up with the line rows above.
            vl.Add(new BT_DruckVarWert("SummeNetto", bavHelper.GetNettoPlusBavAn(nach).ToString("N2") + " EUR"));
            anVwlNach = bavHelper.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, nach);
            if (anVwlNach > 0)
            {
                vl.Add(new BT_DruckVarWert("bavText", "bAV"));
                vl.Add(new BT_DruckVarWert("bav", (-anVwlNach).ToString("N2") + " EUR"));
            }
            else
            {
                vl.Add(new BT_DruckVarWert("bavText", ""));
                vl.Add(new BT_DruckVarWert("bav", ""));
            }

            // VWL paid out after conversion is printed negated, or left blank when it is not
            // positive.
            vwl = bavHelper.GetVwlAusgezahlt(nach);
            if (vwl > 0)
            {
                vl.Add(new BT_DruckVarWert("VWLText", "VWL"));
                vl.Add(new BT_DruckVarWert("VWL", (-vwl).ToString("N2") + " EUR"));
            }
            else
            {
                vl.Add(new BT_DruckVarWert("VWLText", ""));
                vl.Add(new BT_DruckVarWert("VWL", ""));
            }

            // The closing payout for the post-conversion state completes the second totals block
            // and ends the page list for this section.
            vl.Add(new BT_DruckVarWert("Auszahlung", bavHelper.GetAuszahlung(nach).ToString("N2") + " EUR"));
            di.VariablenListe = vl;
            m_variantenListe.Add(di);

            #endregion

        }
    }
}
