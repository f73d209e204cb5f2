/*
 * Builds the printable blocks of a fund-depot report and appends them in report order to
 * m_variantenListe. BuildFondsDepotReport reads the investment portfolio from _elProdHv and two
 * history series from _hvProd.Verlauf. It then emits a header, one composition row per fund share,
 * optional performance and gains/losses charts, cover pages, per-fund detail groups and a closing
 * block. Template parts without data are marked through BT_DruckInfoErweitert objects, either per
 * row with AddDeleteZeile or whole with DeleteObj. erlaeuterungSeiteVwlTarife appends a fixed
 * sequence of explanatory blocks through helpers that share m_inhaltsverzeichnis by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : LebenBasis.BT_LebenBasis
    {

        /// <summary>
        /// Appends every block as a side effect and returns nothing, so callers must read
        /// m_variantenListe afterwards. A missing or empty portfolio yields exactly one error block
        /// (variant 111) and an early return, so no later section is produced.
        /// </summary>
        public void BuildFondsDepotReport()
        {
            // Holds each block while its variables are filled, and is reused for every plain block
            // below.
            BT_DruckInfo neu = null;

            #region Profi-Auswahl-Depot
            #region Vorbereitung...
            // Every later section reads Stand, performance, volatility and fund shares from this
            // one portfolio object.
            BT_FondsPortfolio depot = _elProdHv.GetInvestmentanlagePortfolio();
            // Both error cases use the same template 1250/Fehl and differ only in the Stand text,
            // so the report still shows why it is empty.
            if (depot == null)
            {
                neu = new BT_DruckInfo("1250/Fehl")
                {
                    VariantenNrInReport = 111,
                    Abstand = BT_BausteinAbstand.Gross
                };
                neu.VariablenListe.Add(new BT_DruckVarWert("Stand", "Kein Depot hinterlegt!"));
                m_variantenListe.Add(neu);
                return;
            }
            // An empty share list would produce headers with no rows and no detail pages, so it is
            // treated like a missing depot.
            if (depot.FondsAnteil.Count == 0)
            {
                neu = new BT_DruckInfo("1250/Fehl")
                {
                    VariantenNrInReport = 111,
                    Abstand = BT_BausteinAbstand.Gross
                };
                neu.VariablenListe.Add(new BT_DruckVarWert("Stand", "Keine Fonds im Depot!"));
                m_variantenListe.Add(neu);
                return;
            }
            #endregion
            #region Profi-Auswahl-Depot
            // Starts the depot section on a new page. Stand is formatted as dd.MM.yyyy, e.g.
            // 31.12.2023, or else gets a visible error text rather than being left out.
            neu = new BT_DruckInfo("1250/1")
            {
                VariantenNrInReport = 100,
                BausteinAufNeuerSeite = true
            };
            if (depot.Stand_DateTime.HasValue)
                neu.VariablenListe.Add(new BT_DruckVarWert("Stand", depot.Stand_DateTime.Value.ToString("dd.MM.yyyy")));
            else
                neu.VariablenListe.Add(new BT_DruckVarWert("Stand", "<Fehler: Stand nicht belegt>"));
            m_variantenListe.Add(neu);
            #endregion
            #region Zusammensetzung des Portfolios
            // Heading block for the composition table. The rows added in the loop below follow it
            // directly in the list, so the order of the Add calls is the print order.
            neu = new BT_DruckInfo("1250/3")
            {
                VariantenNrInReport = 102,
                Abstand = BT_BausteinAbstand.Gross
            };
            m_variantenListe.Add(neu);
            // The same variable is reset to 0 by the for loops in the chart sections and serves as
            // their index.
            int anteilNr = 0;
            foreach (BT_FondsAnteil anteil in depot.FondsAnteil)
            {
                neu = new BT_DruckInfo("1250/4")
                {
                    VariantenNrInReport = 103,
                    Abstand = BT_BausteinAbstand.Minimal
                };
                // A null AnlageRegion is cast as 0 before text conversion. When AnlageKategorie is
                // set, it is prefixed with a space, e.g. category "Aktien" gives "Aktien "
                // followed by the region text. Otherwise only the region text is used.
                neu.VariablenListe.Add(new BT_DruckVarWert("Struktur1",
                    anteil.AnlageKategorie == null ? BT_EnumToString.AnlageRegion((BT_ST_AnlageRegion)(anteil.AnlageRegion == null ? 0 : (long)anteil.AnlageRegion)) : anteil.AnlageKategorie + " " + BT_EnumToString.AnlageRegion((BT_ST_AnlageRegion)(anteil.AnlageRegion == null ? 0 : (long)anteil.AnlageRegion))));
                // Struktur2 is always filled with an empty string, so the template variable exists
                // but prints nothing.
                neu.VariablenListe.Add(new BT_DruckVarWert("Struktur2", ""));
                neu.VariablenListe.Add(new BT_DruckVarWert("Name", anteil.Bezeichnung));
                // Prozentsatz is converted with plain ToString, so the decimal separator follows
                // the current culture.
                neu.VariablenListe.Add(new BT_DruckVarWert("Proz", anteil.Prozentsatz.ToString()));
                neu.VariablenListe.Add(new BT_DruckVarWert("WKN", anteil.WKN));
                neu.VariablenListe.Add(new BT_DruckVarWert("ISIN", anteil.ISIN));
                neu.VariablenListe.Add(new BT_DruckVarWert("Rating", anteil.Rating));
                m_variantenListe.Add(neu);
                anteilNr++;
            }
            #endregion
            #region Wertentwicklung/Volatilität
            BT_DruckInfoGruppen gru = null;
            BT_DruckInfoGrafik gra = null;
            BT_DruckInfoErweitert erw = null;
            // FirstOrDefault takes only the first series with this ArtID. Without such a series,
            // or with no entries in it, the whole performance block with its chart is skipped.
            DM.Bipro.Leben.BT_Verlauf verlauf = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.KumulierteWertentwicklung_199);
            if (verlauf != null && verlauf.Verlaufseintrag.Count > 0)
            {
                //Entwicklung der Wertentwicklung seit Fondsaufnahme
                neu = new BT_DruckInfo("1250/5")
                {
                    VariantenNrInReport = 104,
                    Abstand = BT_BausteinAbstand.Gross
                };
                m_variantenListe.Add(neu);

                // The group collects variables for template 1250/6 plus its child elements (table,
                // volatility parts, chart), which are attached with AddGruppeelemente and added to
                // the list as one unit.
                gru = new BT_DruckInfoGruppen("1250/6");
                gru.VariantenNrInReport = 105;
                gru.Abstand = BT_BausteinAbstand.KeinAbstand;
                gru.VariablenListe.Add(new BT_DruckVarWert("Basis", "EUR-Basis"));

                erw = new BT_DruckInfoErweitert("TabWert");
                erw.ZusatzInfo = BT_BausteinZusatzInfo.GruppeOben;
                // Each period present is printed with N2, i.e. two decimals. Each missing period
                // calls AddDeleteZeile on TabWert with count 1 and a fixed row index, from 5 for
                // 20 years down to 0 for the value since start.
                if (depot.Wertentwicklung20.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("P20Jahr", depot.Wertentwicklung20.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(5, 1);
                if (depot.Wertentwicklung10.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("P10Jahr", depot.Wertentwicklung10.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(4, 1);
                if (depot.Wertentwicklung5.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("P5Jahr", depot.Wertentwicklung5.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(3, 1);
                if (depot.Wertentwicklung3.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("P3Jahr", depot.Wertentwicklung3.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(2, 1);
                if (depot.Wertentwicklung1.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("PJahr", depot.Wertentwicklung1.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(1, 1);
                if (depot.Wertentwicklung.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("PBeginn", depot.Wertentwicklung.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(0, 1);
                // The table element is attached even when no rows were marked.
                gru.AddGruppeelemente(erw);

                // Both volatility value and year count are required. If either is null, BlVol and
                // TabVol are both flagged with DeleteObj instead of receiving variables.
                if (depot.Volatilitaet.HasValue && depot.VolatilitaetJahre.HasValue)
                {
                    gru.VariablenListe.Add(new BT_DruckVarWert("VolJahre", depot.VolatilitaetJahre.Value.ToString()));
                    gru.VariablenListe.Add(new BT_DruckVarWert("Vol3", depot.Volatilitaet.Value.ToString("N2")));
                }
                else
                {
                    erw = new BT_DruckInfoErweitert("BlVol");
                    erw.ZusatzInfo = BT_BausteinZusatzInfo.GruppeMitte;
                    erw.DeleteObj = true;
                    gru.AddGruppeelemente(erw);

                    erw = new BT_DruckInfoErweitert("TabVol");
                    erw.ZusatzInfo = BT_BausteinZusatzInfo.GruppeOben;
                    erw.DeleteObj = true;
                    gru.AddGruppeelemente(erw);
                }

                // Line chart fed from the cumulative performance series found above.
                gra = new BT_DruckInfoGrafik("ChartL");
                gra.ZusatzInfo = BT_BausteinZusatzInfo.GruppeUnten;
                gra.GrafikName = "ChartL";
                decimal wertMin = 0;
                decimal wertMax = 0;
                if (verlauf != null && verlauf.Verlaufseintrag.Count > 0)
                {
                    // Each history entry becomes one single-value list at its index. A null Betrag
                    // is plotted as 0 and also counts as 0 for the minimum and maximum.
                    for (anteilNr = 0; anteilNr < verlauf.Verlaufseintrag.Count; anteilNr++)
                    {
                        gra.AddListeLinieWerte(anteilNr, new List<decimal> { verlauf.Verlaufseintrag[anteilNr].Betrag == null ? 0 : verlauf.Verlaufseintrag[anteilNr].Betrag.Value });

                        // The first entry seeds min and max and is always labelled.
                        // Termin_DateTime.Value throws InvalidOperationException for a null date
                        // on every labelled entry.
                        if (anteilNr == 0)
                        {
                            wertMin = verlauf.Verlaufseintrag[anteilNr].Betrag == null ? 0 : verlauf.Verlaufseintrag[anteilNr].Betrag.Value;
                            wertMax = verlauf.Verlaufseintrag[anteilNr].Betrag == null ? 0 : verlauf.Verlaufseintrag[anteilNr].Betrag.Value;
                            gra.YText.Add(verlauf.Verlaufseintrag[anteilNr].Termin_DateTime.Value.ToString("MM.yyyy"));
                        }
                        else
                        {
                            if ((verlauf.Verlaufseintrag[anteilNr].Betrag == null ? 0 : verlauf.Verlaufseintrag[anteilNr].Betrag.Value) < wertMin)
                                wertMin = verlauf.Verlaufseintrag[anteilNr].Betrag == null ? 0 : verlauf.Verlaufseintrag[anteilNr].Betrag.Value;
                            if ((verlauf.Verlaufseintrag[anteilNr].Betrag == null ? 0 : verlauf.Verlaufseintrag[anteilNr].Betrag.Value) > wertMax)
                                wertMax = verlauf.Verlaufseintrag[anteilNr].Betrag == null ? 0 : verlauf.Verlaufseintrag[anteilNr].Betrag.Value;

                            // With at most 12 entries only the first and last are labelled, e.g. 8
                            // entries label 0 and 7. With more entries, indexes 0, 12, 24 … are
                            // labelled, e.g. 30 entries label 0, 12 and 24, and every other index
                            // gets an empty string so labels stay aligned with values.
                            if (verlauf.Verlaufseintrag.Count <= 12 && anteilNr == verlauf.Verlaufseintrag.Count - 1)
                                gra.YText.Add(verlauf.Verlaufseintrag[anteilNr].Termin_DateTime.Value.ToString("MM.yyyy"));
                            else if (anteilNr % 12 == 0)
                                gra.YText.Add(verlauf.Verlaufseintrag[anteilNr].Termin_DateTime.Value.ToString("MM.yyyy"));
                            else
                                gra.YText.Add("");
                        }
                    }
                }
                // The axis minimum is either 0 or 50, never the actual minimum, e.g. a minimum of
                // 73 gives 50 and a minimum of 12 gives 0.
                if (wertMin < 50)
                    wertMin = 0;
                else
                    wertMin = 50;
                // Adds 50 and truncates to whole steps of 50, e.g. 137 gives 187/50 = 3.74, then
                // 3, then 150. An exact multiple moves up a full step, so 150 gives 200.
                wertMax = (int)((wertMax + 50) / 50); //50 ist der Abstand auf der Skala...
                wertMax *= 50;
                gra.GroessterWert = wertMax;
                gra.KleinsterWert = wertMin;
                gru.AddGruppeelemente(gra);

                m_variantenListe.Add(gru);
            }
            #endregion
            #region Verlaufszahlen
            // Second series, gains and losses. Like the first chart it is skipped when the series
            // is missing or empty, but no axis minimum or maximum is set here.
            verlauf = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GewinneVerlusteInDerVon_200);
            if (verlauf != null && verlauf.Verlaufseintrag.Count > 0)
            {
                gru = new BT_DruckInfoGruppen("1250/7");
                gru.VariantenNrInReport = 106;
                gru.Abstand = BT_BausteinAbstand.Gross;
                gru.VariablenListe.Add(new BT_DruckVarWert("Basis", "EUR-Basis"));

                gra = new BT_DruckInfoGrafik("ChartBal");
                gra.ZusatzInfo = BT_BausteinZusatzInfo.GruppeUnten;
                gra.GrafikName = "ChartBal";
                // Entries are plotted in list order with null amounts as 0. The labelling follows
                // the same rule as the performance chart: first entry, last entry for short
                // series, otherwise every 12th.
                for (anteilNr = 0; anteilNr < verlauf.Verlaufseintrag.Count; anteilNr++)
                {
                    var add = verlauf.Verlaufseintrag[anteilNr];
                    gra.AddListeLinieWerte(anteilNr, new List<decimal> { add.Betrag == null ? 0 : add.Betrag.Value });

                    if (anteilNr == 0)
                        gra.YText.Add(add.Termin_DateTime.Value.ToString("MM.yyyy"));
                    else if (verlauf.Verlaufseintrag.Count <= 12 && anteilNr == verlauf.Verlaufseintrag.Count - 1)
                        gra.YText.Add(add.Termin_DateTime.Value.ToString("MM.yyyy"));
                    else if (anteilNr % 12 == 0)
                        gra.YText.Add(add.Termin_DateTime.Value.ToString("MM.yyyy"));
                    else
                        gra.YText.Add("");
                }
                gru.AddGruppeelemente(gra);

                m_variantenListe.Add(gru);
            }
            #endregion
            #region Zielfonds
            //Deckblatt Zielfonds
            neu = new BT_DruckInfo("1250/8")
            {
                VariantenNrInReport = 107,
                Abstand = BT_BausteinAbstand.Gross
            };
            // Cover block for the target funds, using the same depot Stand formatting and error
            // text as the header.
            if (depot.Stand_DateTime.HasValue)
                neu.VariablenListe.Add(new BT_DruckVarWert("Stand", depot.Stand_DateTime.Value.ToString("dd.MM.yyyy")));
            else
                neu.VariablenListe.Add(new BT_DruckVarWert("Stand", "<Fehler: Stand nicht belegt>"));
            m_variantenListe.Add(neu);

            // Forced onto a new page, and repeats the depot Stand once more.
            neu = new BT_DruckInfo("1250/9")
            {
                VariantenNrInReport = 108,
                BausteinAufNeuerSeite = true
            };
            if (depot.Stand_DateTime.HasValue)
                neu.VariablenListe.Add(new BT_DruckVarWert("Stand", depot.Stand_DateTime.Value.ToString("dd.MM.yyyy")));
            else
                neu.VariablenListe.Add(new BT_DruckVarWert("Stand", "<Fehler: Stand nicht belegt>"));
            m_variantenListe.Add(neu);

            //Details der Zielfonds
            foreach (BT_FondsAnteil anteil in depot.FondsAnteil)
            {
                // One group per fund share, in the same order as the composition rows. Stand here
                // is taken from the share, not the depot.
                gru = new BT_DruckInfoGruppen("1250/10");
                gru.VariantenNrInReport = 109;
                gru.Abstand = BT_BausteinAbstand.Klein;
                gru.VariablenListe.Add(new BT_DruckVarWert("Fonds", anteil.Bezeichnung));
                if (anteil.Stand_DateTime.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("Stand", anteil.Stand_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    gru.VariablenListe.Add(new BT_DruckVarWert("Stand", "<Fehler: Stand nicht belegt>"));
                gru.VariablenListe.Add(new BT_DruckVarWert("Text1", anteil.Fondsstrategie));
                gru.VariablenListe.Add(new BT_DruckVarWert("WKN", anteil.WKN));
                gru.VariablenListe.Add(new BT_DruckVarWert("ISIN", anteil.ISIN));
                gru.VariablenListe.Add(new BT_DruckVarWert("KAG", anteil.KAG));
                gru.VariablenListe.Add(new BT_DruckVarWert("Rating", anteil.Rating));

                // The fund table marks rows in pairs: count 2, with start indexes 11, 9, 7, 5, 3,
                // 1 from 20 years down to since start. For example, a missing 5-year value drops
                // rows 7 and 8.
                erw = new BT_DruckInfoErweitert("TabWert");
                erw.ZusatzInfo = BT_BausteinZusatzInfo.GruppeOben;
                if (anteil.Wertentwicklung20.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("Dep20J", anteil.Wertentwicklung20.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(11, 2);
                if (anteil.Wertentwicklung10.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("Dep10J", anteil.Wertentwicklung10.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(9, 2);
                if (anteil.Wertentwicklung5.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("Dep5J", anteil.Wertentwicklung5.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(7, 2);
                if (anteil.Wertentwicklung3.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("Dep3J", anteil.Wertentwicklung3.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(5, 2);
                if (anteil.Wertentwicklung1.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("Dep1J", anteil.Wertentwicklung1.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(3, 2);
                if (anteil.Wertentwicklung.HasValue)
                    gru.VariablenListe.Add(new BT_DruckVarWert("DepLJ", anteil.Wertentwicklung.Value.ToString("N2")));
                else
                    erw.AddDeleteZeile(1, 2);
                gru.AddGruppeelemente(erw);

                // TabVol is always attached. When volatility or its year count is missing, it
                // carries DeleteObj instead of variables.
                erw = new BT_DruckInfoErweitert("TabVol");
                erw.ZusatzInfo = BT_BausteinZusatzInfo.GruppeOben;
                if (anteil.Volatilitaet.HasValue && anteil.VolatilitaetJahre.HasValue)
                {
                    gru.VariablenListe.Add(new BT_DruckVarWert("DepVol", anteil.Volatilitaet.Value.ToString("N2")));
                    gru.VariablenListe.Add(new BT_DruckVarWert("VolJahre", anteil.VolatilitaetJahre.Value.ToString()));
                }
                else
                    erw.DeleteObj = true;
                gru.AddGruppeelemente(erw);

                m_variantenListe.Add(gru);
            }

            // Closing block on its own page. Although created as a group, it is stored in the
            // plain-block variable and gets no child elements.
            neu = new BT_DruckInfoGruppen("1250/11");
            neu.VariantenNrInReport = 110;
            neu.BausteinAufNeuerSeite = true;
            neu.VariablenListe.Add(new BT_DruckVarWert("Name", "Profi-Auswahl-Depot"));
            m_variantenListe.Add(neu);
            #endregion
            #endregion
        }
        #region Seite 11 Tarife VWL
        #region Baustein3
        /// <summary>
        /// Appends the explanation blocks in a fixed order: history table, surplus explanation,
        /// then C4, C5 and C6. m_inhaltsverzeichnis is passed by reference each time, so every
        /// helper works on, and may replace, the same table-of-contents object left by the previous
        /// one.
        /// </summary>
        public void erlaeuterungSeiteVwlTarife()
        {
            #region Tabelle "Verlaufswerte: Überschuss"
            //Tabelle "Verlaufswerte: Überschuss" 
            AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_hvProd, ref m_inhaltsverzeichnis);
            #endregion Tabelle

            #region Erlaeuterung Ueberschuss (LV, FLV, FRV)
            // Takes _hvProd like the surplus table before it, whereas C4 and C5 take _elProdHv.
            AnhaengenBausteineC3(_hvProd, ref m_inhaltsverzeichnis);
            #endregion Erlaeuterung Ueberschuss (LV, FLV, FRV)

            #region C4 - FLV -> 134102 - "Was ist Rendite fuer Sie als Kunde?"
            // Uses the _elProdHv product data rather than _hvProd.
            AnhaengenBausteinC4(_elProdHv, ref m_inhaltsverzeichnis);
            #endregion C4
            #region C5 - FLV -> 134103 - "Was ist der Kapitalwert fuer Sie als Kunde?"
            AnhaengenBausteinC5(_elProdHv, ref m_inhaltsverzeichnis);
            #endregion C5
            #region Baustein C6 - LV;FLV -> 134104 Ueberschuss - "Woraus setzt sich Ihr Ueberschuss zusammen": Verlaufswerte: Ueberschuss (LV)
            // Last block of this sequence, again based on _hvProd.
            AnhaengenBausteinC6(_hvProd, ref m_inhaltsverzeichnis);
            #endregion C6
        }
        #endregion
        #endregion
    }
}
