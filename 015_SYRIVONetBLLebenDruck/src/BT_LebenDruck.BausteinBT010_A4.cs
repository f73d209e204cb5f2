/*
 * Appends an ordered series of print blocks (BT_DruckInfo) for one product to the shared
 * m_variantenListe, which keeps the blocks in the order they are added. A header block always
 * comes first. Next the code works out a month count and a formatted expiry date from the main
 * insurance. It then takes one of two branches on a tariff ending: both add blocks a, an optional
 * b, c, then call AnhaengenBausteinBT000_A3, then add d. The quarterly branch reads amounts with
 * SucheBetragDecimalMonatsweise, while the other branch uses SucheBetragDecimal and base helper
 * methods.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using DM = SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Methode für DinA4 Version !
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_schriftgroesse">Falls der Wert mit übergeben wird dann muss auch in den Templates der Schriftsatz aktiviert sein</param>
        public void LiefereBausteinBT010_A4(BT_Produkt _prod, int? _schriftgroesse = null)
        {
            // Every term and expiry value below comes from this main insurance element alone, not
            // from other elements of the product.
            BT_Elementarprodukt l_Hhp = _prod.GetHauptVersicherung();
            // The header block is added before any branching, so it always precedes every other
            // block this method adds.
            BT_DruckInfo l_di = new BT_DruckInfo("BT010A102");
            l_di.VariantenNrInReport = 3003;
            l_di.Abstand = BT_BausteinAbstand.Halb;
            l_di.ZusatzInfo = BT_BausteinZusatzInfo.FormularNavigatorLinkDirekt;
            l_di.ElmevexName = "BT_Leben_A.elmevex";
            // When no size is passed, SchriftsetzenJa and Schriftgroesse keep whatever values the
            // new BT_DruckInfo already has. The cast below cannot fail because null has just been
            // excluded.
            if (_schriftgroesse != null)
            {
                l_di.SchriftsetzenJa = true;
                l_di.Schriftgroesse = (int)_schriftgroesse;
            }
            m_variantenListe.Add(l_di);
            // Both branches below assign this, so it is always set before it is used as the lookup
            // point for every amount.
            int l_ablaufAlterInMonate;

            // Stays an empty string when the main insurance has no expiry date, so the variable
            // BT002A3.1_Z0 then prints blank in both branches.
            string l_GarantierterRestwert = "";

            if (base.TarifEndung(l_Hhp, 2) == 5)    // 2 = tarif, 5 = 'F' = Floryntinische Leibrente
            {
                // DauerInJahren() is used as the month count as it stands, with 0 when it returns
                // null.
                l_ablaufAlterInMonate = l_Hhp.DauerInJahren() ?? 0;
            }
            else
            {
                // Years and months are added up into months, and a null part counts as 0; e.g.
                // LaufzeitJahre 25 and LaufzeitMonate 6 give 25 * 12 + 6 = 306.
                l_ablaufAlterInMonate = (l_Hhp.Dauer.LaufzeitJahre ?? 0) * 12;
                l_ablaufAlterInMonate += l_Hhp.Dauer.LaufzeitMonate ?? 0;
            }

            if (l_Hhp.Ablauf_DateTime != null)
            {
                // Formats the date as day.month.year with dots, using a two-digit day and month
                // and a four-digit year.
                l_GarantierterRestwert = l_Hhp.Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
            }




            // This branch gets every amount with the monthly lookup SucheBetragDecimalMonatsweise,
            // while the else branch uses SucheBetragDecimal.
            if (base.TarifEndung(l_Hhp, 1) == 4) // 4 = Quartalsprodukt
            {
                // 22.07.2015 Zusätzlicher Baustein für neue Ansicht NVG 3.0 bzw. Anzeige aktiver Rentenbeginn, nur Quartalsmodelle, alle HMOs - Aktiv
                l_di = new BT_DruckInfo("010A4.2a");
                l_di.VariantenNrInReport = 3020;
                l_di.Abstand = BT_BausteinAbstand.Halb;

                // Z1 to Z3 and each ueb/Sueb triple follow the scenario order low, middle, high,
                // and all amounts are looked up at the same month count. Each amount goes through
                // KonvertToString with 0 as its second argument.
                List<BT_DruckVarWert> l_varVariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT002A3.1_Z0", l_GarantierterRestwert),
                    new BT_DruckVarWert("BT002A3.1_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.geringe_Kapitalmarktverzinsung)),
                    new BT_DruckVarWert("BT002A3.1_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung)),
                    new BT_DruckVarWert("BT002A3.1_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.hohe_Kapitalmarktverzinsung)),
                    new BT_DruckVarWert("BT002A3.1_Z4", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5, null, null), 0)),
                    new BT_DruckVarWert("ueb1", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.LaufenderUeberschussAus_152, BT_ST_Szenario.geringe_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("ueb2", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.LaufenderUeberschussAus_152, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("ueb3", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.LaufenderUeberschussAus_152, BT_ST_Szenario.hohe_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("Sueb1", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150, BT_ST_Szenario.geringe_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("Sueb2", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("Sueb3", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150, BT_ST_Szenario.hohe_Kapitalmarktverzinsung, null), 0))
                };

                // Assigning replaces the block's variable list with this one instead of adding to
                // it.
                l_di.VariablenListe = l_varVariablenListe;
                m_variantenListe.Add(l_di);

                // Block b is added only when the valuation-reserve payment for the current
                // scenario from GetSzenario() is a decimal above zero; null, zero or a negative
                // amount skips it. When it is added, it still prints that payment for all three
                // scenarios, not just the current one.
                if (base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, base.GetSzenario(), null) is decimal x && x > 0)
                {
                    l_di = new BT_DruckInfo("010A4.2b");
                    l_di.VariantenNrInReport = 3021;
                    l_di.Abstand = BT_BausteinAbstand.Zeilen1_5;

                    // A new list is built here so that block b does not share the list already
                    // assigned to block a.
                    l_varVariablenListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("ablauf1", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, BT_ST_Szenario.geringe_Kapitalmarktverzinsung, null), 0)),
                        new BT_DruckVarWert("ablauf2", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung, null), 0)),
                        new BT_DruckVarWert("ablauf3", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, BT_ST_Szenario.hohe_Kapitalmarktverzinsung, null), 0))
                    };

                    l_di.VariablenListe = l_varVariablenListe;
                    m_variantenListe.Add(l_di);
                }

                // Block c is added whether or not block b was added, so it either follows a
                // directly or comes after b.
                l_di = new BT_DruckInfo("010A4.2c");
                l_di.VariantenNrInReport = 3022;
                l_di.Abstand = BT_BausteinAbstand.Zeilen1_5;
                
                l_varVariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("ablauf1", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, BT_ST_Szenario.geringe_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("ablauf2", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("ablauf3", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimalMonatsweise(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, BT_ST_Szenario.hohe_Kapitalmarktverzinsung, null), 0))
                };
                
                l_di.VariablenListe = l_varVariablenListe;
                m_variantenListe.Add(l_di);

                // Called after block c and before block d, so anything it contributes sits between
                // them in the list.
                AnhaengenBausteinBT000_A3(_prod);
                
                l_di = new BT_DruckInfo("010A4.2d");
                l_di.VariantenNrInReport = 3023;
                l_di.Abstand = BT_BausteinAbstand.AnOben;
                // Adds to the list that the new BT_DruckInfo already holds, so this relies on that
                // list existing. A null interest rate prints as zero. N2 uses the current culture,
                // so 3.5 becomes "3.50" or "3,50" depending on that culture.
                l_di.VariablenListe.Add(new BT_DruckVarWert("Zins", (base.RechnungsZins() ?? 0).ToString("N2")));
                m_variantenListe.Add(l_di);
            }
            else
            {
                // 22.07.2015 Zusätzlicher Baustein für neue Ansicht NVG 3.0 bzw. Anzeige aktiver Rentenbeginn - Aktiv
                l_di = new BT_DruckInfo("010A4.1a");
                // Same block sequence as the quarterly branch, but with variant numbers 3010 to
                // 3013 and different sources for several of the values.
                l_di.VariantenNrInReport = 3010;
                l_di.Abstand = BT_BausteinAbstand.Halb;

                // Unlike the quarterly branch, Z4 comes from GarantierteKapitalabfindung with "
                // EUR" appended, and the surplus amounts come from SucheBetragDecimal.
                List<BT_DruckVarWert> l_varVariablenListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("BT002A3.1_Z0", l_GarantierterRestwert),
                    new BT_DruckVarWert("BT002A3.1_Z1", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.geringe_Kapitalmarktverzinsung)),
                    new BT_DruckVarWert("BT002A3.1_Z2", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung)),
                    new BT_DruckVarWert("BT002A3.1_Z3", GesamtzinssatzVorRB(_prod, BT_ST_Szenario.hohe_Kapitalmarktverzinsung)),
                    new BT_DruckVarWert("BT002A3.1_Z4", base.GarantierteKapitalabfindung(_prod, l_ablaufAlterInMonate) + " EUR"),
                    new BT_DruckVarWert("ueb1", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimal(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.LaufenderUeberschussAus_152, BT_ST_Szenario.geringe_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("ueb2", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimal(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.LaufenderUeberschussAus_152, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("ueb3", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimal(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.LaufenderUeberschussAus_152, BT_ST_Szenario.hohe_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("Sueb1", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimal(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150, BT_ST_Szenario.geringe_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("Sueb2", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimal(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung, null), 0)),
                    new BT_DruckVarWert("Sueb3", BT_AllgemeineFunktionen.KonvertToString(base.SucheBetragDecimal(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150, BT_ST_Szenario.hohe_Kapitalmarktverzinsung, null), 0))
                };

                
                l_di.VariablenListe = l_varVariablenListe;
                m_variantenListe.Add(l_di);


                // Same gate as in the quarterly branch, but here the current-scenario amount is
                // checked with SucheBetragDecimal; x is a separate variable in each branch.
                if (base.SucheBetragDecimal(_prod, l_ablaufAlterInMonate, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, base.GetSzenario(), null) is decimal x && x > 0)
                {

                    l_di = new BT_DruckInfo("010A4.1b");
                    l_di.VariantenNrInReport = 3011;
                    l_di.Abstand = BT_BausteinAbstand.Zeilen1_5;

                    // The three values here come straight from
                    // KapitalzahlungAusBewertungsreserven, one call per scenario, rather than from
                    // a lookup passed through KonvertToString.
                    l_varVariablenListe = new List<BT_DruckVarWert>();

                    l_varVariablenListe.Add(new BT_DruckVarWert("ablauf1", base.KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.geringe_Kapitalmarktverzinsung, l_ablaufAlterInMonate)));
                    l_varVariablenListe.Add(new BT_DruckVarWert("ablauf2", base.KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung, l_ablaufAlterInMonate)));
                    l_varVariablenListe.Add(new BT_DruckVarWert("ablauf3", base.KapitalzahlungAusBewertungsreserven(_prod, BT_ST_Szenario.hohe_Kapitalmarktverzinsung, l_ablaufAlterInMonate)));
                    l_di.VariablenListe = l_varVariablenListe;
                    m_variantenListe.Add(l_di);
                }

                // Always added, even when block b was skipped.
                l_di = new BT_DruckInfo("010A4.1c");
                l_di.VariantenNrInReport = 3012;
                l_di.Abstand = BT_BausteinAbstand.Zeilen1_5;


                l_varVariablenListe = new List<BT_DruckVarWert>();

                // The values come from GesamteKapitalabfindungMitBwr for the low, middle and high
                // scenarios, all at the same month count.
                l_varVariablenListe.Add(new BT_DruckVarWert("ablauf1", base.GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.geringe_Kapitalmarktverzinsung, l_ablaufAlterInMonate)));
                l_varVariablenListe.Add(new BT_DruckVarWert("ablauf2", base.GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.mittlere_Kapitalmarktverzinsung, l_ablaufAlterInMonate)));
                l_varVariablenListe.Add(new BT_DruckVarWert("ablauf3", base.GesamteKapitalabfindungMitBwr(_prod, BT_ST_Szenario.hohe_Kapitalmarktverzinsung, l_ablaufAlterInMonate)));
                l_di.VariablenListe = l_varVariablenListe;
                m_variantenListe.Add(l_di);

                // As in the quarterly branch, this call falls between blocks c and d, so anything
                // it contributes appears in that position.
                AnhaengenBausteinBT000_A3(_prod);

                l_di = new BT_DruckInfo("010A4.1d");
                l_di.VariantenNrInReport = 3013;
                l_di.Abstand = BT_BausteinAbstand.AnOben;

                // Only this branch's block d gets quartalstext, which is "4. Quartal " followed by
                // _mStandUeberschuss; the quarterly block d carries only Zins.
                l_di.VariablenListe.Add(new BT_DruckVarWert("quartalstext", "4. Quartal " + _mStandUeberschuss));
                l_di.VariablenListe.Add(new BT_DruckVarWert("Zins", (base.RechnungsZins() ?? 0).ToString("N2")));
                m_variantenListe.Add(l_di);
            }
        }
    }
}
