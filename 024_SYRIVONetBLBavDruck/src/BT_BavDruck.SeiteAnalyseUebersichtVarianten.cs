/*
 * Builds the print blocks for a bAV analysis page that compares the current state ("Ist") with two
 * or three calculated variants, and appends them in display order to m_variantenListe. A
 * BT_BavAnalyseHelper without a variant number supplies the Ist figures; helpers built with
 * numbers 1, 2 and optionally 3 supply the variant figures. A third variant exists only when the
 * first BT_AnalysePartnerDaten of the person holds more than two desired contracts. Every table
 * block then either fills a fourth value column or deletes it and evens out the remaining column
 * widths. The blocks are a summary (100), conditional contribution rows (101), taxes, social
 * insurance and net pay (102), an optional desired-benefit group (110/111), a spacer (103) and the
 * calculation basis (120).
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck: BT_BavBasis
    {
        #region Analyse

        /// <summary>
        /// Informationen über die Vollständigkeit, Ist, NE, Steueritems
        /// </summary>
        private void SeiteAnalyseUebersichtVarianten()
        {
            // sa is only used to build the base helper. That helper, built without a variant
            // number, supplies every Ist value on the page and also the guard below.
            BT_Geschaeftsvorgang sa = Daten;
            BT_BavAnalyseHelper bavAnHelper = new BT_BavAnalyseHelper(sa);
            BT_Verlaufseintrag nettoIst = bavAnHelper.NettoIst;
            // If the base helper has no NettoNeueBav, the method returns before anything is
            // appended to m_variantenListe, so the whole page is left out.
            if (bavAnHelper.NettoNeueBav == null)
            {
                return;
            }

            // vp supplies the name, the partner data with existing contributions and desired
            // contracts, tax class, church tax flag and employment data used throughout the
            // method.
            BT_Elementarprodukt elProd = BavElementarProdukt();
            BT_Person vp = VP1(elProd);
            // The Krankheit entry of the Ist state provides the Bemessungsgroesse printed later as
            // SVPflichtBruttoIst.
            BT_Sozialversicherung sozIst = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);

            // Both amounts start at 0 and are set through the out parameters, requested for the
            // Monatlich_8 payment frequency. They feed the two "bestehende bAV" rows, which are
            // only printed when the amount is above 0.
            decimal beitragVorhandenAn = 0;
            decimal beitragVorhandenAg = 0;
            vp.GetAnalysePartnerDaten().GetBestehendeBavBeitragGes(BT_ST_Zahlungsweise.Monatlich_8, out beitragVorhandenAn, out beitragVorhandenAg);

            BT_BavAnalyseHelper nettoNeu1 = null;
            BT_BavAnalyseHelper nettoNeu2 = null;
            BT_BavAnalyseHelper nettoNeu3 = null;

            // Variants 1 and 2 are always calculated. nettoNeu3 stays null unless the check below
            // finds a third desired contract, and every later branch tests nettoNeu3 != null to
            // choose between three and two variant columns.
            nettoNeu1 = new BT_BavAnalyseHelper(Daten, 1);
            nettoNeu2 = new BT_BavAnalyseHelper(Daten, 2);

            // Falls gewünschte Leistung zu 3. Variante vorhanden
            IEnumerable<BT_AnalysePartnerDaten> apd = vp.ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>();
            // Only the first BT_AnalysePartnerDaten found in ZusaetzlichePartnerdaten is
            // consulted. For example, three desired contracts give Count 3 and create variant 3,
            // while two contracts leave nettoNeu3 null.
            if (apd.FirstOrDefault().GewuenschterVertrag.Count>2)
            {
                nettoNeu3 = new BT_BavAnalyseHelper(Daten, 3);
            }

            BT_DruckInfoErweitert di = new BT_DruckInfoErweitert("BS0007.2a");
            di.VariantenNrInReport = 100;
            di.Abstand = BT_BausteinAbstand.NachBausteinUnterschied;
            di.ZusatzInfo = BT_BausteinZusatzInfo.ToDoku;
            di.BausteinAufNeuerSeite = true;

            // The heading reads "Varianten", extended by " für " and the person's name when
            // NamensString(true) returns a non-blank string.
            string varianten = "Varianten";
            if(vp != null && !string.IsNullOrWhiteSpace(vp.NamensString(true)) )
            {
                varianten += " für ";
                varianten += vp.NamensString(true);
            }

            // Ist values use BT_VorNach.Ist and variant values use BT_VorNach.Bav. The
            // "Umgewandelt" amounts decide whether a variant's VWL cell is printed as zero and
            // whether the VWL-Umwandlung row appears.
            decimal vwlIst = bavAnHelper.GetVwlAg(BT_BavAnalyseHelper.BT_VorNach.Ist);
            decimal vwlNE1 = nettoNeu1.GetVwlAg(BT_BavAnalyseHelper.BT_VorNach.Bav);
            decimal vwlNE1Umgewandelt = nettoNeu1.GetVwlAgUmgewandelt();
            decimal vwlNE2 = nettoNeu2.GetVwlAg(BT_BavAnalyseHelper.BT_VorNach.Bav);
            decimal vwlNE2Umgewandelt = nettoNeu2.GetVwlAgUmgewandelt();

            // Without a third variant both values stay 0. The VWLNE3 cell then prints as zero, and
            // the row-deletion test below treats the third column as having no VWL.
            decimal vwlNE3 = 0;
            decimal vwlNE3Umgewandelt = 0;
            if (nettoNeu3 != null)
            {
                vwlNE3 = nettoNeu3.GetVwlAg(BT_BavAnalyseHelper.BT_VorNach.Bav);
                vwlNE3Umgewandelt = nettoNeu3.GetVwlAgUmgewandelt();
            }

            // Each variable name fills the placeholder of the same name in the template. Amounts
            // are formatted with "N2", giving two decimals in the current culture, plus " EUR". A
            // variant whose VWL is converted shows "0,00 EUR" here because the converted amount
            // appears in the "VWL-Umwandlung (AG)" row instead. Example: vwlNE1 40 with
            // vwlNE1Umgewandelt 40 gives "0,00 EUR". With vwlNE1Umgewandelt 0 it prints 40 in N2
            // format.
            List<BT_DruckVarWert> VariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Varianten", varianten),
                    new BT_DruckVarWert("BruttoIst", bavAnHelper.GetBruttoOhneVwl(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2")+" EUR"),
                    new BT_DruckVarWert("BruttoNE1", nettoNeu1.GetBruttoOhneVwl(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"),
                    new BT_DruckVarWert("BruttoNE2", nettoNeu2.GetBruttoOhneVwl(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"),
                    new BT_DruckVarWert("VWLIst", vwlIst.ToString("N2")+" EUR"),
                    new BT_DruckVarWert("VWLNE1", vwlNE1Umgewandelt>0 ? "0,00 EUR" : vwlNE1.ToString("N2")+" EUR"),
                    new BT_DruckVarWert("VWLNE2", vwlNE2Umgewandelt>0 ? "0,00 EUR" : vwlNE2.ToString("N2")+" EUR"),
                    new BT_DruckVarWert("VWLNE3", vwlNE3Umgewandelt>0 ? "0,00 EUR" : vwlNE3.ToString("N2")+" EUR") 
                };

            // Falls gewünschte Leistung
            if (nettoNeu3 != null)
            {
                // BruttoNE3 is only supplied when a third variant exists.
                VariablenListe.Add(new BT_DruckVarWert("BruttoNE3", nettoNeu3.GetBruttoOhneVwl(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
            }
            else
            {
                // Without a third variant, AddDeleteSpalte(4, 1) is registered for the fourth
                // column and columns 1 to 3 get SpaltenBreiteSetzen(…, 400). The same four calls
                // recur in every table block of this page that can hold a third variant.
                di.AddDeleteSpalte(4, 1);
                di.SpaltenBreiteSetzen(1, 400);
                di.SpaltenBreiteSetzen(2, 400);
                di.SpaltenBreiteSetzen(3, 400);
            }

            // Row 7 is removed only when every column would show no VWL. That means the Ist value
            // is 0 and each variant is either 0 or converted, which prints as zero anyway.
            // Example: vwlIst 0, vwlNE1 40 fully converted, vwlNE2 0 and no third variant deletes
            // the row. An unconverted vwlNE2 of 20 keeps it.
            if (vwlIst == 0)
            {
                if (vwlNE1 == 0 || vwlNE1Umgewandelt > 0)
                {
                    if (vwlNE2 == 0 || vwlNE2Umgewandelt > 0)
                    {
                        if (vwlNE3 == 0 || vwlNE3Umgewandelt > 0)
                        {
                            di.AddDeleteZeile(7, 1);
                        }
                    }
                }
            }

            // The list is assigned only after all conditional additions. di is then reused for the
            // next block, so this instance must be appended before it is reassigned.
            di.VariablenListe = VariablenListe;
            m_variantenListe.Add(di);

            // Umwandlungsbetrag
            di = new BT_DruckInfoErweitert("BS0007.2b");
            // Each "BS0007.2b" block is one row, number 101, with Text, an Ist column (Wert1) and
            // variant columns Wert11 to Wert13. For every "künftige" row, Wert1 is fixed at "0,00
            // EUR".
            di.VariantenNrInReport = 101;
            di.Abstand = BT_BausteinAbstand.NachKeinUnterschied;
            VariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Text", "künftige bAV - Entgeltumwandlung"),
                    new BT_DruckVarWert("Wert1", "0,00 EUR"),
                    new BT_DruckVarWert("Wert11", nettoNeu1.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"),
                    new BT_DruckVarWert("Wert12", nettoNeu2.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR")
                };

            // Falls gewünschte Leistung
            if (nettoNeu3 != null)
            {
                // Wert13 shows the third variant's AN contribution including VWL, counting
                // existing bAV (MitBestehendeBav).
                VariablenListe.Add(new BT_DruckVarWert("Wert13", nettoNeu3.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
            }
            else
            {
                // This is the same column reduction as in the summary block, so the row lines up
                // with it when only two variants exist.
                di.AddDeleteSpalte(4, 1);
                di.SpaltenBreiteSetzen(1, 400);
                di.SpaltenBreiteSetzen(2, 400);
                di.SpaltenBreiteSetzen(3, 400);
            }
            // The row is fully built before the check below, so a row that fails the check is
            // simply discarded.
            di.VariablenListe = VariablenListe;

            // Falls Umwandlungsbetrag
            if (nettoNeu1.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav) > 0 ||
                nettoNeu2.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav) > 0 ||
                (nettoNeu3 !=null  &&  nettoNeu3.GetBavAnMitVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav) > 0))
            {
                // The Entgeltumwandlung row is only appended when at least one variant has a
                // positive GetBavAnMitVwl amount. The third variant is only checked when it
                // exists.
                m_variantenListe.Add(di);
            }


            // VWL-Umwandlung
            di = new BT_DruckInfoErweitert("BS0007.2b");
            // The VWL-Umwandlung row also uses template "BS0007.2b" and number 101.
            di.VariantenNrInReport = 101;
            di.Abstand = BT_BausteinAbstand.NachKeinUnterschied;
            // Each variant cell adds the converted VWL to GetAvwl(). Example: 40 converted plus
            // 6.65 from GetAvwl prints 46.65 in N2 format.
            VariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Text", "künftige bAV - VWL-Umwandlung (AG)"),
                    new BT_DruckVarWert("Wert1", "0,00 EUR"),
                    new BT_DruckVarWert("Wert11", (vwlNE1Umgewandelt+nettoNeu1.GetAvwl()).ToString("N2")+" EUR"),
                    new BT_DruckVarWert("Wert12", (vwlNE2Umgewandelt+nettoNeu2.GetAvwl()).ToString("N2")+" EUR")
                };

            // Falls gewünschte Leistung
            if (nettoNeu3 != null)
            {
                // The third-variant cell uses the same sum.
                VariablenListe.Add(new BT_DruckVarWert("Wert13", (vwlNE3Umgewandelt+nettoNeu3.GetAvwl()).ToString("N2")+" EUR"));
            }
            else
            {
                di.AddDeleteSpalte(4, 1);
                di.SpaltenBreiteSetzen(1, 400);
                di.SpaltenBreiteSetzen(2, 400);
                di.SpaltenBreiteSetzen(3, 400);
            }
            // The row is assembled first and then appended only if the test below passes.
            di.VariablenListe = VariablenListe;

            // Falls VWL-Umwandlung
            if (vwlNE1Umgewandelt > 0 || vwlNE2Umgewandelt > 0 || (nettoNeu3 != null && vwlNE3Umgewandelt >0))
            {
                // Only the converted amounts decide whether this row is printed. A variant whose
                // GetAvwl() is positive but has nothing converted does not make the row appear.
                m_variantenListe.Add(di);
            }


            // AG-Beitrag
            di = new BT_DruckInfoErweitert("BS0007.2b");
            // The AG-Beitrag row shows each variant's employer bAV contribution without VWL
            // (GetBavAgOhneVwl), counting existing bAV.
            di.VariantenNrInReport = 101;
            di.Abstand = BT_BausteinAbstand.NachKeinUnterschied;
            VariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Text", "künftige bAV - AG-Beitrag"),
                    new BT_DruckVarWert("Wert1", "0,00 EUR"),
                    new BT_DruckVarWert("Wert11", nettoNeu1.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"),
                    new BT_DruckVarWert("Wert12", nettoNeu2.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR")
                };

            // Falls gewünschte Leistung
            if (nettoNeu3 != null)
            {
                // The third column is only supplied when variant 3 exists.
                VariablenListe.Add(new BT_DruckVarWert("Wert13", nettoNeu3.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
            }
            else
            {
                di.AddDeleteSpalte(4, 1);
                di.SpaltenBreiteSetzen(1, 400);
                di.SpaltenBreiteSetzen(2, 400);
                di.SpaltenBreiteSetzen(3, 400);
            }
            di.VariablenListe = VariablenListe;

            // Falls AG-Beitrag
            if (nettoNeu1.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav) > 0 ||
                nettoNeu2.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav) > 0 ||
                (nettoNeu3 != null && nettoNeu3.GetBavAgOhneVwl(BT_BavAnalyseHelper.BT_BestehendeBav.MitBestehendeBav, BT_BavAnalyseHelper.BT_VorNach.Bav) > 0))
            {
                // The row is appended when any variant's employer contribution is above 0.
                m_variantenListe.Add(di);
            }


            // Bestehender AN-Beitrag
            di = new BT_DruckInfoErweitert("BS0007.2b");
            // The existing AN share is repeated unchanged in the Ist column and in every variant
            // column. A value of 0 or below prints as "0,00 EUR".
            di.VariantenNrInReport = 101;
            di.Abstand = BT_BausteinAbstand.NachKeinUnterschied;
            VariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Text", "bestehende bAV (AN-Anteil)"),
                    beitragVorhandenAn > 0 ? 
                        new BT_DruckVarWert("Wert1", beitragVorhandenAn.ToString("N2")+" EUR") : 
                        new BT_DruckVarWert("Wert1", "0,00 EUR"),
                    beitragVorhandenAn > 0 ? 
                        new BT_DruckVarWert("Wert11", beitragVorhandenAn.ToString("N2")+" EUR") : 
                        new BT_DruckVarWert("Wert11", "0,00 EUR"),
                    beitragVorhandenAn > 0 ? 
                        new BT_DruckVarWert("Wert12", beitragVorhandenAn.ToString("N2")+" EUR") : 
                        new BT_DruckVarWert("Wert12", "0,00 EUR")
                };

            // Falls gewünschte Leistung
            if (nettoNeu3 != null)
            {
                // The same existing amount fills the third variant column.
                VariablenListe.Add(beitragVorhandenAn > 0 ? 
                    new BT_DruckVarWert("Wert13", beitragVorhandenAn.ToString("N2")+" EUR") : 
                    new BT_DruckVarWert("Wert13", "0,00 EUR"));
            }
            else
            {
                di.AddDeleteSpalte(4, 1);
                di.SpaltenBreiteSetzen(1, 400);
                di.SpaltenBreiteSetzen(2, 400);
                di.SpaltenBreiteSetzen(3, 400);
            }

            // The variable list is complete at this point; whether the row is used depends on the
            // test below.
            di.VariablenListe = VariablenListe;

            // Falls bestehender Beitrag
            if (beitragVorhandenAn > 0)
            {
                // The row is only printed when an existing employee contribution was found. The
                // block prepared above is otherwise discarded.
                m_variantenListe.Add(di);
            }


            // Bestehender AG-Beitrag
            di = new BT_DruckInfoErweitert("BS0007.2b");
            // The existing AG share row mirrors the AN row, using beitragVorhandenAg for every
            // column.
            di.VariantenNrInReport = 101;
            di.Abstand = BT_BausteinAbstand.NachKeinUnterschied;
            VariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Text", "bestehende bAV - (AG-Anteil)"),
                    beitragVorhandenAg > 0 ? 
                        new BT_DruckVarWert("Wert1", beitragVorhandenAg.ToString("N2")+" EUR") : 
                        new BT_DruckVarWert("Wert1", "0,00 EUR"),
                    beitragVorhandenAg > 0 ? 
                        new BT_DruckVarWert("Wert11", beitragVorhandenAg.ToString("N2")+" EUR") : 
                        new BT_DruckVarWert("Wert11", "0,00 EUR"),
                    beitragVorhandenAg > 0 ? 
                        new BT_DruckVarWert("Wert12", beitragVorhandenAg.ToString("N2")+" EUR") : 
                        new BT_DruckVarWert("Wert12", "0,00 EUR")
                };

            // Falls gewünschte Leistung
            if (nettoNeu3 != null)
            {
                VariablenListe.Add(beitragVorhandenAg > 0 ? 
                    new BT_DruckVarWert("Wert13", beitragVorhandenAg.ToString("N2")+" EUR") : 
                    new BT_DruckVarWert("Wert13", "0,00 EUR"));
            }
            else
            {
                di.AddDeleteSpalte(4, 1);
                di.SpaltenBreiteSetzen(1, 400);
                di.SpaltenBreiteSetzen(2, 400);
                di.SpaltenBreiteSetzen(3, 400);
            }

            // The variable list is assigned before the test, as in the other rows.
            di.VariablenListe = VariablenListe;

            // Falls bestehender Beitrag
            if (beitragVorhandenAg > 0)
            {
                // The row is only printed when beitragVorhandenAg is above 0.
                m_variantenListe.Add(di);
            }

            // Informationen zu NE
            BT_Verlaufseintrag nettoNE1 = nettoNeu1.NettoNeueBav;
            // nettoNE2 and nettoNE3 are tested for null at each use below. Depending on the cell,
            // the fallback is "0,00 EUR", "-" or an empty string.
            BT_Verlaufseintrag nettoNE2 = nettoNeu2.NettoNeueBav;
            BT_Verlaufseintrag nettoNE3 = null;
            if (nettoNeu3 != null)
            {
                nettoNE3 = nettoNeu3.NettoNeueBav;
            }

            // Block "BS0007.2c", number 102, collects taxes, social insurance, net pay and net
            // cost for all columns into one variable list. It is always appended.
            di = new BT_DruckInfoErweitert("BS0007.2c");
            di.VariantenNrInReport = 102;
            di.Abstand = BT_BausteinAbstand.NachKeinUnterschied;
            di.ZusatzInfo = BT_BausteinZusatzInfo.ToDoku;
            // The zusammenveranlagt zvE value is divided by 12 to give a monthly amount. For
            // example, 36000 gives 3000.00. A null value prints "0,00 EUR". The division stays
            // nullable, so .Value is only read after the non-null test.
            VariablenListe = new List<BT_DruckVarWert>
                {
                    nettoIst.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.zvEZusammenveranlagt) != null ? 
                        new BT_DruckVarWert("BruttoSteuerIst", (nettoIst.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.zvEZusammenveranlagt) / 12).Value.ToString("N2")+" EUR") : 
                        new BT_DruckVarWert("BruttoSteuerIst", "0,00 EUR"),
                    nettoNE1.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.zvEZusammenveranlagt) != null ? 
                    new BT_DruckVarWert("BruttoSteuerNE1", (nettoNE1.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.zvEZusammenveranlagt) / 12).Value.ToString("N2")+" EUR") : 
                    new BT_DruckVarWert("BruttoSteuerNE1", "0,00 EUR"),
                    nettoNE2 != null && nettoNE2.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.zvEZusammenveranlagt) != null ? 
                    new BT_DruckVarWert("BruttoSteuerNE2", (nettoNE2.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.zvEZusammenveranlagt) / 12).Value.ToString("N2")+" EUR") : 
                    new BT_DruckVarWert("BruttoSteuerNE2", "0,00 EUR")
                };

            // Falls gewünschte Leistung
            if (nettoNeu3 != null)
            {
                // The third column follows the same rule, with an extra null test on nettoNE3.
                VariablenListe.Add(nettoNE3 != null && nettoNE3.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.zvEZusammenveranlagt) != null ? 
                    new BT_DruckVarWert("BruttoSteuerNE3", (nettoNE3.GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.zvEZusammenveranlagt) / 12).Value.ToString("N2")+" EUR") : 
                    new BT_DruckVarWert("BruttoSteuerNE3", "0,00 EUR"));
            }
            else
            {
                // The column is removed before any tax or social insurance variables are added;
                // only the third-variant variables are left out.
                di.AddDeleteSpalte(4, 1);
                di.SpaltenBreiteSetzen(1, 400);
                di.SpaltenBreiteSetzen(2, 400);
                di.SpaltenBreiteSetzen(3, 400);
            }


            // Summe Steuern berechnen
            decimal summeIst = 0;
            // Each sum is Steuer plus Solidaritaetszuschlag, plus Kirchensteuer when church tax
            // applies, and null parts count as 0. Example: Steuer 300 and Soli 16.50 with
            // Kirchensteuer 27 give 343.50 when church tax applies. Without church tax the sum is
            // 316.50.
            decimal summeNE1 = 0;
            decimal summeNE2 = 0;
            decimal summeNE3 = 0;

            if (nettoIst.Steuer != null)
            {
                summeIst += nettoIst.Steuer.Value;
            }
            if (nettoNE1.Steuer != null)
            {
                summeNE1 += nettoNE1.Steuer.Value;
            }

            if (nettoNE2 != null)
            {
                if (nettoNE2.Steuer != null)
                {
                    summeNE2 += nettoNE2.Steuer.Value;
                }
            }


            // Without a third variant nettoNE3 is null, so summeNE3 stays 0 and is not printed.
            if (nettoNeu3 != null && nettoNE3 != null)
            {
                if (nettoNE3.Steuer != null)
                {
                    summeNE3 += nettoNE3.Steuer.Value;
                }
            }

            // The solidarity surcharge is added with the same null handling as the income tax.
            if (nettoIst.Solidaritaetszuschlag != null)
            {
                summeIst += nettoIst.Solidaritaetszuschlag.Value;
            }
            if (nettoNE1.Solidaritaetszuschlag != null)
            {
                summeNE1 += nettoNE1.Solidaritaetszuschlag.Value;
            }

            if (nettoNE2 != null)
            {
                if (nettoNE2.Solidaritaetszuschlag != null)
                {
                    summeNE2 += nettoNE2.Solidaritaetszuschlag.Value;
                }
            }


            if (nettoNeu3 != null && nettoNE3 != null)
            {
                if (nettoNE3.Solidaritaetszuschlag != null)
                {
                    summeNE3 += nettoNE3.Solidaritaetszuschlag.Value;
                }
            }

            // Kirchensteuer is added to the sums only when IstKiSt() returns true.
            if (vp.IstKiSt() == true)
            {
                if (nettoIst.Kirchensteuer != null)
                {
                    summeIst += nettoIst.Kirchensteuer.Value;
                }
                if (nettoNE1.Kirchensteuer != null)
                {
                    summeNE1 += nettoNE1.Kirchensteuer.Value;
                }

                if (nettoNE2 != null)
                {
                    if (nettoNE2.Kirchensteuer != null)
                    {
                        summeNE2 += nettoNE2.Kirchensteuer.Value;
                    }
                }


                if (nettoNeu3 != null && nettoNE3 != null)
                {
                    if (nettoNE3.Kirchensteuer != null)
                    {
                        summeNE3 += nettoNE3.Kirchensteuer.Value;
                    }
                }
            }

            // SummeSteuerNE2 is always supplied, as 0 when nettoNE2 is missing. SummeSteuerNE3 is
            // only supplied with a third variant.
            VariablenListe.Add(new BT_DruckVarWert("SummeSteuerIst", summeIst.ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("SummeSteuerNE1", summeNE1.ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("SummeSteuerNE2", summeNE2.ToString("N2")+" EUR"));
            if (nettoNeu3 != null)
            {
                VariablenListe.Add(new BT_DruckVarWert("SummeSteuerNE3", summeNE3.ToString("N2")+" EUR"));
            }

            // Falls keine SozVersicherungsfrei
            if (vp.Berufstaetigkeit.SozVersBefreit != true)
            {
                // This branch runs unless SozVersBefreit is exactly true. Each SVPflichtBrutto
                // cell shows the Bemessungsgroesse of the Krankheit entry for its column, or "-"
                // when that value or entry is missing.
                VariablenListe.Add(
                    sozIst.Bemessungsgroesse != null ? 
                    new BT_DruckVarWert("SVPflichtBruttoIst", sozIst.Bemessungsgroesse.Value.ToString("N2")+" EUR") : 
                    new BT_DruckVarWert("SVPflichtBruttoIst", "-"));

                // nettoNE1 is read without a null test here, unlike nettoNE2 and nettoNE3.
                BT_Sozialversicherung sozNE1 = nettoNE1.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);
                VariablenListe.Add(
                    sozNE1.Bemessungsgroesse != null ? 
                    new BT_DruckVarWert("SVPflichtBruttoNE1", sozNE1.Bemessungsgroesse.Value.ToString("N2")+" EUR") : 
                    new BT_DruckVarWert("SVPflichtBruttoNE1", "-"));

                BT_Sozialversicherung sozNE2 = null;
                if (nettoNE2 != null)
                {
                    sozNE2 = nettoNE2.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);
                }
                VariablenListe.Add(
                    sozNE2 != null && sozNE2.Bemessungsgroesse != null ? 
                    new BT_DruckVarWert("SVPflichtBruttoNE2", sozNE2.Bemessungsgroesse.Value.ToString("N2")+" EUR") : 
                    new BT_DruckVarWert("SVPflichtBruttoNE2", "-"));

                if (nettoNeu3 != null)
                {
                    BT_Sozialversicherung sozNE3 = null;
                    if (nettoNE3 != null)
                    {
                        sozNE3 = nettoNE3.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);
                    }
                    VariablenListe.Add(
                        sozNE3 != null && sozNE3.Bemessungsgroesse != null ? 
                        new BT_DruckVarWert("SVPflichtBruttoNE3", sozNE3.Bemessungsgroesse.Value.ToString("N2")+" EUR") : 
                        new BT_DruckVarWert("SVPflichtBruttoNE3", "-"));
                }
            }
            else // Falls sozialversicherungsfrei
            {
                // For an exempt person all four cells show "-", including SVPflichtBruttoNE3 when
                // no third variant exists.
                VariablenListe.Add(new BT_DruckVarWert("SVPflichtBruttoIst", "-"));
                VariablenListe.Add(new BT_DruckVarWert("SVPflichtBruttoNE1", "-"));
                VariablenListe.Add(new BT_DruckVarWert("SVPflichtBruttoNE2", "-"));
                VariablenListe.Add(new BT_DruckVarWert("SVPflichtBruttoNE3", "-"));
            }

            // The AN social insurance totals come from SozialVersicherungAN(). Missing variant
            // entries print an empty string rather than "0,00 EUR".
            VariablenListe.Add(new BT_DruckVarWert("SummeSozIst", nettoIst.SozialVersicherungAN().ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("SummeSozNE1", nettoNE1.SozialVersicherungAN().ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("SummeSozNE2", nettoNE2 != null ? nettoNE2.SozialVersicherungAN().ToString("N2")+" EUR" : ""));
            if (nettoNeu3 != null)
            {
                VariablenListe.Add(new BT_DruckVarWert("SummeSozNE3", nettoNE3 != null ? nettoNE3.SozialVersicherungAN().ToString("N2")+" EUR" : ""));
            }

            // Netto
            decimal nettoIstBetrag = bavAnHelper.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Ist);
            // For each column the block shows net pay without bAV, the transferred VWL and the
            // payout. The Ist column uses BT_VorNach.Ist and the variant columns use
            // BT_VorNach.Bav.
            VariablenListe.Add(new BT_DruckVarWert("NettoIst", nettoIstBetrag.ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("UeberwVLIst", bavAnHelper.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("AuszahlungIst", bavAnHelper.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Ist).ToString("N2")+" EUR"));

            VariablenListe.Add(new BT_DruckVarWert("NettoNE1", nettoNeu1.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("UeberwVLNE1", nettoNeu1.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("AuszahlungNE1", nettoNeu1.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));

            VariablenListe.Add(new BT_DruckVarWert("NettoNE2", nettoNeu2.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("UeberwVLNE2", nettoNeu2.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("AuszahlungNE2", nettoNeu2.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));

            // Falls gewünschte Leistung
            if (nettoNeu3 != null)
            {
                VariablenListe.Add(new BT_DruckVarWert("NettoNE3", nettoNeu3.GetNettoOhneBav(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
                VariablenListe.Add(new BT_DruckVarWert("UeberwVLNE3", nettoNeu3.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
                VariablenListe.Add(new BT_DruckVarWert("AuszahlungNE3", nettoNeu3.GetAuszahlung(BT_BavAnalyseHelper.BT_VorNach.Bav).ToString("N2")+" EUR"));
            }

            // Falls keine ueberwiesenen VWL
            if (bavAnHelper.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Ist) == 0
                && nettoNeu1.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Bav) == 0
                && nettoNeu2.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Bav) == 0
                && (nettoNeu3 == null
                || nettoNeu3.GetVwlAusgezahlt(BT_BavAnalyseHelper.BT_VorNach.Bav) == 0))
            {
                // AddDeleteZeile(4, 2) removes rows starting at row 4 when no column has
                // transferred VWL. A missing third variant counts as zero through the nettoNeu3 ==
                // null short-circuit.
                di.AddDeleteZeile(4, 2);
            }
            

            // Netto aus Sicht AN
            BT_BavAnalyseHelper.BT_BavAnNettoBeitrag anIst = bavAnHelper.GetAnAnteil();
            // The AN net cost of each column is printed here. anNE1 and anNE2 are also reused
            // below to compute NettoBisRB.
            BT_BavAnalyseHelper.BT_BavAnNettoBeitrag anNE1 = nettoNeu1.GetAnAnteil();
            BT_BavAnalyseHelper.BT_BavAnNettoBeitrag anNE2 = nettoNeu2.GetAnAnteil();
            VariablenListe.Add(new BT_DruckVarWert("Nettoaufwand", anIst.Euro.ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("NettoaufwandNE1", anNE1.Euro.ToString("N2")+" EUR"));
            VariablenListe.Add(new BT_DruckVarWert("NettoaufwandNE2", anNE2.Euro.ToString("N2")+" EUR"));

            if (nettoNeu3 != null)
            {
                // anNE3 exists only in this scope; the benefit block fetches GetAnAnteil() for
                // variant 3 again.
                BT_BavAnalyseHelper.BT_BavAnNettoBeitrag anNE3 = nettoNeu3.GetAnAnteil();
                VariablenListe.Add(new BT_DruckVarWert("NettoaufwandNE3", anNE3.Euro.ToString("N2")+" EUR"));
            }

            // In this block the fourth column is removed after all variables have been added
            // rather than in the third-variant branch above. Deleting it at this point gives the
            // same layout.
            if (nettoNeu3 == null)
            {
                di.AddDeleteSpalte(4, 1);
                di.SpaltenBreiteSetzen(1, 400);
                di.SpaltenBreiteSetzen(2, 400);
                di.SpaltenBreiteSetzen(3, 400);
            }

            di.VariablenListe = VariablenListe;
            // Block 102 is appended unconditionally once the early return at the top has passed.
            m_variantenListe.Add(di);

            // Gewünschte Leistung
            BT_GewuenschterVertragLeistung gewLeistungV1 = null;
            // The desired benefits are mapped to variants by their position in
            // GewuenschterVertrag.
            BT_GewuenschterVertragLeistung gewLeistungV2 = null;
            BT_GewuenschterVertragLeistung gewLeistungWerteV3 = null;
            int indexGewLeistung = 0;
            // The index advances for every contract, including those without Leistung, so
            // positions stay aligned with variant numbers. For example, contracts [A with null
            // Leistung, B, C] give V1 null, V2 B and V3 C. A fourth or later contract falls into
            // the default branch and is ignored.
            if (apd != null && apd.FirstOrDefault().GewuenschterVertrag.Count > 0)
            {
                foreach (var item in apd.FirstOrDefault().GewuenschterVertrag)
                {
                    if (item.Leistung != null)
                    {
                        switch (indexGewLeistung)
                        {
                            case 0:
                                gewLeistungV1 = item.Leistung;
                                break;
                            case 1:
                                gewLeistungV2 = item.Leistung;
                                break;
                            case 2:
                                gewLeistungWerteV3 = item.Leistung;
                                break;
                            default:
                                break;
                        }
                    }
                    indexGewLeistung++;
                }
            }

            // The benefit group is built only when at least one variant has a desired benefit and
            // _elProdHv is set. Otherwise it is skipped, and the spacer 103 is still appended.
            if (gewLeistungV1 != null || gewLeistungV2 != null || gewLeistungWerteV3 != null)
            {
                if (_elProdHv != null)
                {
                    // Block 110 opens a group (ErsterBausteinInGruppe) that block 111 closes. Both
                    // have AnGruppeAnhaengen set.
                    di = new BT_DruckInfoErweitert("BS0008.2a");
                    di.VariantenNrInReport = 110;
                    di.ZusatzInfo = BT_BausteinZusatzInfo.ToDoku;
                    di.Abstand = BT_BausteinAbstand.NachBausteinUnterschied;
                    di.ErsterBausteinInGruppe = true;
                    di.AnGruppeAnhaengen = true;

                    // Variables are added straight to the list held by the new instance instead of
                    // assigning a fresh list.
                    di.VariablenListe.Add(new BT_DruckVarWert("Tarif", _elProdHv.Bezeichnung));
                    di.VariablenListe.Add(new BT_DruckVarWert("GesBtrg1", nettoNeu1.GetBavNeu().ToString("N2")+" EUR"));
                    di.VariablenListe.Add(new BT_DruckVarWert("GesBtrg2", nettoNeu2.GetBavNeu().ToString("N2")+" EUR"));
                    // The payment duration is converted to months: years times 12 plus any extra
                    // months, with null months counted as 0. A result of 0 becomes 1 so NettoBisRB
                    // equals one month's net cost. Example: 25 years and 6 months give 306 months,
                    // and a monthly net cost of 80 gives 24480, formatted N0.
                    int dauer = _elProdHv.GetBeitragsZahlungsDauerJahre();
                    dauer = dauer * 12 + (_elProdHv.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                    if (dauer == 0)
                        dauer = 1;

                    // Falls Leistung vorhanden
                    if (gewLeistungV1 != null)
                    {
                        // Rententarif products show the monthly old-age pension fields and others
                        // show the BU pension fields. Missing values print as 0. Capital amounts
                        // and NettoBisRB use N0, with no decimals.
                        di.VariablenListe.Add(new BT_DruckVarWert("GarRente1", 
                            _elProdHv.IstRententarif() ? 
                                (gewLeistungV1.GarantierteMtlAltersrente ?? 0).ToString("N2") + " EUR" : 
                                (gewLeistungV1.GarantierteMtlBuRente ?? 0).ToString("N2") + " EUR"));
                        di.VariablenListe.Add(new BT_DruckVarWert("GesRente1", 
                            _elProdHv.IstRententarif() ? 
                                (gewLeistungV1.GesamteMtlAltersrente ?? 0).ToString("N2") + " EUR" : 
                                (gewLeistungV1.GesamteMtlBuRente ?? 0).ToString("N2") + " EUR"));
                        di.VariablenListe.Add(new BT_DruckVarWert("GarKapital1", (gewLeistungV1.GarantierteKapitalabfindung ?? 0).ToString("N0")+" EUR"));
                        di.VariablenListe.Add(new BT_DruckVarWert("GesKapital1", (gewLeistungV1.GesamteKapitalabfindung ?? 0).ToString("N0")+" EUR"));
                        di.VariablenListe.Add(new BT_DruckVarWert("NettoBisRB1",(anNE1.Euro*dauer).ToString("N0")+" EUR"));
                    }
                    else
                    {
                        // Without a desired benefit for variant 1, empty strings still fill every
                        // placeholder of that column.
                        di.VariablenListe.Add(new BT_DruckVarWert("GarRente1", ""));
                        di.VariablenListe.Add(new BT_DruckVarWert("GesRente1", ""));
                        di.VariablenListe.Add(new BT_DruckVarWert("GarKapital1", ""));
                        di.VariablenListe.Add(new BT_DruckVarWert("GesKapital1", ""));
                        di.VariablenListe.Add(new BT_DruckVarWert("NettoBisRB1", ""));
                    }

                    // Falls Leistung vorhanden
                    if (gewLeistungV2 != null)
                    {
                        // Variant 2 follows the same field choice as variant 1, based on
                        // IstRententarif().
                        di.VariablenListe.Add(new BT_DruckVarWert("GarRente2",
                            _elProdHv.IstRententarif() ?
                                (gewLeistungV2.GarantierteMtlAltersrente ?? 0).ToString("N2") + " EUR" :
                                (gewLeistungV2.GarantierteMtlBuRente ?? 0).ToString("N2") + " EUR"));
                        di.VariablenListe.Add(new BT_DruckVarWert("GesRente2",
                            _elProdHv.IstRententarif() ?
                                (gewLeistungV2.GesamteMtlAltersrente ?? 0).ToString("N2") + " EUR" :
                                (gewLeistungV2.GesamteMtlBuRente ?? 0).ToString("N2") + " EUR"));
                        di.VariablenListe.Add(new BT_DruckVarWert("GarKapital2", (gewLeistungV2.GarantierteKapitalabfindung ?? 0).ToString("N0")+" EUR"));
                        di.VariablenListe.Add(new BT_DruckVarWert("GesKapital2", (gewLeistungV2.GesamteKapitalabfindung ?? 0).ToString("N0")+" EUR"));
                        di.VariablenListe.Add(new BT_DruckVarWert("NettoBisRB2",(anNE2.Euro*dauer).ToString("N0")+" EUR"));
                    }
                    else
                    {
                        // Empty strings fill the placeholders of variant 2 when it has no desired
                        // benefit.
                        di.VariablenListe.Add(new BT_DruckVarWert("GarRente2", ""));
                        di.VariablenListe.Add(new BT_DruckVarWert("GesRente2", ""));
                        di.VariablenListe.Add(new BT_DruckVarWert("GarKapital2", ""));
                        di.VariablenListe.Add(new BT_DruckVarWert("GesKapital2", ""));
                        di.VariablenListe.Add(new BT_DruckVarWert("NettoBisRB2", ""));
                    }

                    // Row deletions depend on the product. IstSbu removes row 6, and a Rententarif
                    // removes row 4 while any other product removes row 2. Both the row 6 deletion
                    // and one of the others can apply together.
                    if (_elProdHv.IstSbu())
                    {
                        di.AddDeleteZeile(6, 1);
                    }
                    if (_elProdHv.IstRententarif())
                    {
                        di.AddDeleteZeile(4, 1);
                    }
                    else
                    {
                        di.AddDeleteZeile(2, 1);
                    }

                    // Falls gewünschte Leistung vorhanden
                    if (nettoNeu3 != null)
                    {
                        // With a third variant, GesBtrg3 is always filled. Its benefit fields are
                        // blank when the third contract has no Leistung.
                        di.VariablenListe.Add(new BT_DruckVarWert("GesBtrg3", nettoNeu3.GetBavNeu().ToString("N2")+" EUR"));
                        if (gewLeistungWerteV3 != null)
                        {
                            di.VariablenListe.Add(new BT_DruckVarWert("GarRente3",
                                _elProdHv.IstRententarif() ?
                                    (gewLeistungWerteV3.GarantierteMtlAltersrente ?? 0).ToString("N2") + " EUR" :
                                    (gewLeistungWerteV3.GarantierteMtlBuRente ?? 0).ToString("N2") + " EUR"));
                            di.VariablenListe.Add(new BT_DruckVarWert("GesRente3",
                                _elProdHv.IstRententarif() ?
                                    (gewLeistungWerteV3.GesamteMtlAltersrente ?? 0).ToString("N2") + " EUR" :
                                    (gewLeistungWerteV3.GesamteMtlBuRente ?? 0).ToString("N2") + " EUR"));
                            di.VariablenListe.Add(new BT_DruckVarWert("GarKapital3", (gewLeistungWerteV3.GarantierteKapitalabfindung ?? 0).ToString("N0")+" EUR"));
                            di.VariablenListe.Add(new BT_DruckVarWert("GesKapital3", (gewLeistungWerteV3.GesamteKapitalabfindung ?? 0).ToString("N0")+" EUR"));
                            BT_BavAnalyseHelper.BT_BavAnNettoBeitrag anNE3 = nettoNeu3.GetAnAnteil();
                            di.VariablenListe.Add(new BT_DruckVarWert("NettoBisRB3", (anNE3.Euro*dauer).ToString("N0")+" EUR"));
                        }
                        else
                        {
                            di.VariablenListe.Add(new BT_DruckVarWert("GarRente3", ""));
                            di.VariablenListe.Add(new BT_DruckVarWert("GesRente3", ""));
                            di.VariablenListe.Add(new BT_DruckVarWert("GarKapital3", ""));
                            di.VariablenListe.Add(new BT_DruckVarWert("GesKapital3", ""));
                            di.VariablenListe.Add(new BT_DruckVarWert("NettoBisRB3", ""));
                        }
                    }
                    else
                    {
                        // This template has one column fewer than the 100/102 tables. Without a
                        // third variant, column 3 is removed and columns 1 and 2 get width 450.
                        di.AddDeleteSpalte(3, 1);
                        di.SpaltenBreiteSetzen(1, 450);
                        di.SpaltenBreiteSetzen(2, 450);
                    }

                    m_variantenListe.Add(di);

                    // zusätzlicher Abstand danach
                    di = new BT_DruckInfoErweitert("BS0008.2b");
                    // Block 111 ends the group with Abstand Kein.
                    di.VariantenNrInReport = 111;
                    di.Abstand = BT_BausteinAbstand.Kein;
                    di.LetzterBausteinInGruppe = true;
                    di.AnGruppeAnhaengen = true;
                    m_variantenListe.Add(di);
                }
            }

            // zusätzlicher Abstand danach
            di = new BT_DruckInfoErweitert("BS0007.2d");
            // The spacer "BS0007.2d", number 103, is always appended, whether or not the benefit
            // group was built.
            di.VariantenNrInReport = 103;
            di.Abstand = BT_BausteinAbstand.NachGruppeUnterschied;
            m_variantenListe.Add(di);

            // ESt is read from the field _vp, not from the local vp.
            BT_Einkommenssteuer ESt = _vp.Einkommenssteuer;
            // The calculation basis block is only added when nettoIst is set.
            if (nettoIst != null)
            {
                BT_Sozialversicherung kv = nettoIst.GetSozialVersicherung(BT_ST_SozialversicherungArt.Krankheit);

                // Block "BS0007BG", number 120, lists the inputs: tax year, tax class, child
                // allowance count, church tax as "Ja"/"Nein" and the AN health insurance rate with
                // " %".
                di = new BT_DruckInfoErweitert("BS0007BG");
                di.VariantenNrInReport = 120;
                di.Abstand = BT_BausteinAbstand.NachBausteinUnterschied;
                VariablenListe = new List<BT_DruckVarWert>
                    {
                        ESt.SteuerJahr != null ? 
                        new BT_DruckVarWert("Jahr", ESt.SteuerJahr.Value.ToString()) : 
                        new BT_DruckVarWert("Jahr", ""),
                        new BT_DruckVarWert("StKlasse", vp.GetSteuerklasse().ToString()),
                        new BT_DruckVarWert("AnzKinder", vp.GetAnzahlKinderfreibetag().ToString()),
                        vp.IstKiSt() == true ? 
                        new BT_DruckVarWert("KistJN", "Ja") : 
                        new BT_DruckVarWert("KistJN", "Nein"),
                        kv != null && kv.ANBeitragssatz != null ? 
                        new BT_DruckVarWert("ProzKV", kv.ANBeitragssatz.Value.ToString("N2")+" %") : 
                        new BT_DruckVarWert("ProzKV", "")
                    };

                // Bundesland
                if (vp.GetBundeslandArbeit() != null)
                {
                    // The Bundesland of the workplace is converted to text by BT_EnumToString;
                    // when none is set the cell is empty.
                    VariablenListe.Add(new BT_DruckVarWert("Bundesland", BT_EnumToString.Bundesland(vp.GetBundeslandArbeit())));
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("Bundesland", ""));
                }

                // Stand comes from BT_Steuergroessen.Stand and is formatted as day.month.year.
                VariablenListe.Add(new BT_DruckVarWert("Stand", BT_Steuergroessen.Stand.ToString("dd.MM.yyyy")));
                di.VariablenListe = VariablenListe;

                m_variantenListe.Add(di);
            }
        }

        #endregion
    }
}
