/*
 * Finds, inspects and builds figures for the fund portfolio that a life product's main insurance
 * keeps under the number PROFIAUSWAHLDEPOTNR. An instance captures that portfolio once, in its
 * constructor, from either a product or an elementary product. Its read-only properties then check
 * the fund shares of that captured portfolio: whether it is complete, its equity-fund share, its
 * bond-fund content, and how many shares it has. The static helpers read the product afresh on
 * every call to test for, fetch, total or remove the portfolio. ProfiAuswahlDepotBefuellen
 * combines the monthly value series of the matched funds into weighted value and performance
 * curves, a volatility and return figures, and writes them onto the investment portfolio and the
 * product's Verlauf list.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_PadInfo
    {
        /// <summary>
        /// Number that identifies the portfolio among the elementary product's portfolios. Every
        /// lookup and removal in this class passes it.
        /// </summary>
        public const int PROFIAUSWAHLDEPOTNR = 999999;

        /// <summary>
        /// Kapselt die Infos des Profi-Auswahl-Depots.
        /// </summary>
        private BT_FondsPortfolio pad;

        /// <summary>
        /// Resolves the portfolio through GetProfiAuswahlDepot. pad stays null when the product is
        /// null, has no main insurance, or the lookup returns null. Every property then answers
        /// false, or 0 for the count.
        /// </summary>
        public BT_PadInfo(BT_Produkt _lebenprodukt)
        {
            this.pad = GetProfiAuswahlDepot(_lebenprodukt);
        }

        public BT_PadInfo(BT_Elementarprodukt _lebenElementarprodukt)
        {
            // A null elementary product leaves pad null instead of throwing.
            if (_lebenElementarprodukt != null)
            {
                this.pad = _lebenElementarprodukt.ProfiAuswahlDepotFondsPortfolio(PROFIAUSWAHLDEPOTNR);
            }
        }

        /// <summary>
        /// Returns the reference taken in the constructor, which may be null. If Löschen later
        /// removes the portfolio from the product's list, this reference is not cleared.
        /// </summary>
        public BT_FondsPortfolio Pad
        {
            get { return this.pad; }
        }

        /// <summary>
        /// Prüft, ob das PAD vollständig ist: alle Fonds haben eine Fondsnummer und die Summe der Anteile ist 100.
        /// </summary>
        public bool IstVollstaendig
        {
            #region //Summe == 100 UND alle Fonds enthalten eine Fondsnummer
            get
            {
                // The shares must add up to exactly this total. 99.5 or 100.5 both fail.
                int summStandardAnteil = 100;

                // A missing portfolio or one with no shares counts as incomplete.
                if (pad != null && pad.FondsAnteil.Count > 0)
                {
                    // Every share must carry a Fondsnummer value. One share without a number makes
                    // the whole check false.
                    var alleFondsenthalten = pad.FondsAnteil.All(_at => _at.Fondsnummer.HasValue);
                    // LINQ Sum over nullable decimals skips null percentages. Shares of 60 and 40
                    // give 100 and pass; 60 and null give 60 and fail.
                    var summe = pad.FondsAnteil.Sum(_at => _at.Prozentsatz);
                    var summenkorrekt = (summe == summStandardAnteil);
                    return alleFondsenthalten && summenkorrekt;
                }
                return false;
            }
            #endregion

        }


        /// <summary>
        /// Prüft ob im aktuellen Vertrag das PAD hat, und ob mind. 80% davon Aktien-Fonds stehen.
        /// </summary>
        public bool MinAchtzigProzentAktienfondsAnteile
        {
            #region //GetAktienfondsanteilImPad
            get
            {
                // Inclusive lower bound. Exactly 80 passes.
                int minAktienfondsanteil = 80;

                if (this.pad != null && this.pad.FondsAnteil.Count > 0)
                {
                    // Only shares in category Aktienfonds count, and null percentages are skipped.
                    // With no such shares the nullable Sum gives 0, not null. Example: 50 equity,
                    // 30 equity and 20 bond give 80, so the result is true.
                    decimal? aktienanteil = pad.FondsAnteil.Where(x => x.AnlageKategorie == BT_ST_AnlageKategorie.Aktienfonds).Sum(_at => _at.Prozentsatz);
                    return aktienanteil >= minAktienfondsanteil;
                }

                return false;
            }
            #endregion
        }


        /// <summary>
        /// Prüft ob im aktuellen Vertrag das PAD hat, und ob in diesem ausschließlich Rentenfonds stehen.
        /// </summary>
        public bool NurRentenFonds
        {
            #region //NurRentenFonds
            get
            {
                // The emptiness check matters: All on an empty list would be true. Here an empty
                // portfolio is reported as false.
                if (pad != null && pad.FondsAnteil.Count > 0)
                {
                    bool alleRentenfonds;

                    alleRentenfonds = pad.FondsAnteil.All(_fa => _fa.AnlageKategorie == BT_ST_AnlageKategorie.Rentenfonds);

                    return alleRentenfonds;
                }

                return false;
            }
            #endregion
        }

        /// <summary>
        /// Prüft ob im aktuellen Vertrag das PAD hat, und ob in diesem keine Rentenfonds stehen.
        /// </summary>
        public bool HatAktienfondsMischfondsDachfonds
        {
            #region //HatAktienfondsMischfondsDachfonds
            get
            {
                if (pad != null && pad.FondsAnteil.Count > 0)
                {
                    bool aktienfonds;


                    // True when no share is in category Rentenfonds, whatever the other categories
                    // are. The check is the plain negation per share, so a share with any other
                    // category passes.
                    aktienfonds = pad.FondsAnteil.All(_fa => _fa.AnlageKategorie != BT_ST_AnlageKategorie.Rentenfonds);

                    return aktienfonds;
                }

                return false;
            }
            #endregion
        }


        /// <summary>
        /// Prüft ob im aktuellen Vertrag das PAD hat, und ob in diesem mindestens ein Rentenfonds steht.
        /// </summary>
        public bool HatRentenfonds
        {
            #region //HatRentenfonds
            get
            {
                if (pad != null && pad.FondsAnteil.Count > 0)
                {
                    // True as soon as one share is in category Rentenfonds.
                    bool AllenFonds = pad.FondsAnteil.Any(_fa => _fa.AnlageKategorie == BT_ST_AnlageKategorie.Rentenfonds);

                    return AllenFonds;
                }

                return false;
            }
            #endregion
        }


        /// <summary>
        /// Unlike the other properties, this one does not require shares: an empty portfolio gives
        /// 0, and so does a missing one.
        /// </summary>
        public int AnzahlProfiAuswahlDepotFonds
        {
            #region //AnzahlProfiAuswahlDepotFonds
            get
            {


                if (pad != null)
                {
                    return pad.FondsAnteil.Count;
                }
                return 0;
            }
            #endregion
        }


        /// <summary>
        /// Static check that reads the product on each call. It returns false at the first missing
        /// link (product, then main insurance) and otherwise leaves the test to the main insurance.
        /// </summary>
        public static bool ProfiAuswahlDepotVorhanden(BT_Produkt _lebenProdukt)
        {
            #region //ProfiAuswahlDepotVorhanden
            if (_lebenProdukt == null)
                return false;

            BT_Elementarprodukt ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
                return false;
            return ep.ProfiAuswahlDepotVorhanden(PROFIAUSWAHLDEPOTNR);
            #endregion
        }

        /// <summary>
        /// Follows the same path as ProfiAuswahlDepotVorhanden but returns the portfolio itself, or
        /// null. The constructor and SummeFondsAnteile both use it.
        /// </summary>
        public static BT_FondsPortfolio GetProfiAuswahlDepot(BT_Produkt _lebenProdukt)
        {
            #region //ProfiAuswahlDepotVorhanden
            if (_lebenProdukt == null)
                return null;

            BT_Elementarprodukt ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
                return null;
            return ep.ProfiAuswahlDepotFondsPortfolio(PROFIAUSWAHLDEPOTNR);
            #endregion
        }

        /// <summary>
        /// Null means the product has no such portfolio. An empty portfolio gives 0, because Sum
        /// over nullable decimals skips nulls and yields 0 on no elements. Example: shares 70, 30
        /// and null give 100.
        /// </summary>
        public static decimal? SummeFondsAnteile(BT_Produkt _lebenProdukt)
        {
            #region
            BT_FondsPortfolio fp = GetProfiAuswahlDepot(_lebenProdukt);

            if (fp == null)
                return null;

            return fp.FondsAnteil.Sum(x => x.Prozentsatz);
            #endregion
        }

        /// <summary>
        /// Removes the portfolio from the main insurance's FondsPortfolio list. When the product,
        /// the main insurance or the portfolio is missing, it returns without doing anything.
        /// </summary>
        public static void Löschen(BT_Produkt _lebenProdukt)
        {
            #region //ProfiAuswahlDepotLöschen
            if (_lebenProdukt == null)
                return;

            BT_Elementarprodukt ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
                return;

            BT_FondsPortfolio pf = ep.ProfiAuswahlDepotFondsPortfolio(PROFIAUSWAHLDEPOTNR);
            if (pf != null)
            {
                // BT_PadInfo instances built earlier still hold the removed object through Pad.
                ep.FondsPortfolio.Remove(pf);
            }
            #endregion

        }

        /// <summary>
        /// Erstellt das PAD im Vertrag, 
        /// falls noch nicht vorhanden.
        /// </summary>
        ///  <param name="_lebenProdukt">The _L produkt.</param>
        [Obsolete("Wegen Wegfall des gewichteten Factsheets GN001250 nicht mehr notwendig aktuell")]
        public static void ProfiAuswahlDepotBefuellen(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer)
        {
            #region //ProfiAuswahlDepotBefuellen
            // Divisor applied to every return figure at the end. The weighted sums are percentage
            // × value, so dividing by 100 turns them back into a weighted average.
            int times = 100;
            if (_lebenProdukt == null)
                return;

            #region //ProfiAuswahlDepotAnlegen
            BT_Elementarprodukt ep = _lebenProdukt.GetHauptVersicherung();
            if (ep == null)
                return;

            // Works on the investment portfolio returned by GetInvestmentanlagePortfolio, not on
            // the portfolio looked up by PROFIAUSWAHLDEPOTNR. When there is none, nothing is
            // changed.
            BT_FondsPortfolio fp = ep.GetInvestmentanlagePortfolio();
            if (fp != null)
            {
                #endregion

                #region //Belegung mit den Fonds aus Konfiguration

                    #region //ProfiÜbernahme

                    // Prozentübernahme von Bipro

                    BT_FondsInfo fiAlleFonds = new BT_FondsInfo(_lebenProdukt, _aktuellerBenutzer);
                    // Sized for up to 10 matched funds and 61 monthly points, which is a start
                    // point plus 60 steps. FondsArray holds one row per fund.
                    int[] Counter = new int[10];
                    // Starting value. The loop below lowers it to the smallest count of nonzero
                    // values over all matched funds.
                    int MinCounter = 73;
                    int Fondsanzahl = 0;
                    decimal[,] FondsArray = new decimal[10, 61];
                    decimal[] Prozent = new decimal[10];
                    decimal[] Wert = new decimal[61];
                    decimal[] Perf = new decimal[61];
                    double? Volatilitaet = 0.0;
                    int end = 0;
                    int endPerf = 0;
                    // Two result curves: the cumulated value development and the yearly gains and
                    // losses. They replace any entries of these two types on the product at the
                    // end.
                    BT_Verlauf _verlaufWert =
                        new BT_Verlauf
                            {
                                ArtID =
                                    BT_EnumLeistungsArtVerlaufEintragErweitert.KumulierteWertentwicklung_199
                            };
                    BT_Verlauf _verlaufPerf =
                        new BT_Verlauf
                        {
                            ArtID =
                                    BT_EnumLeistungsArtVerlaufEintragErweitert.GewinneVerlusteInDerVon_200
                        };
                    

                    var lftexstfondsliste = new List<BT_Fonds>();
                    BT_Fonds lfStellvertreter;

                    // Each share is matched to the first fund in the complete fund list with the
                    // same Fondsnummer. Shares with no match are skipped, so Fondsanzahl can be
                    // smaller than the number of shares.
                    foreach (BT_FondsAnteil _lfAnteil in fp.FondsAnteil)
                    {
                        // Stellvertreterprinzip: Im Produkt wird der Wert hinterlegt, aber der konkrete Wert kommt aus DBSERV (kB8)
                        lfStellvertreter =
                            fiAlleFonds.KompletteFondsliste.FirstOrDefault(
                                _fond =>
                                _fond.Fondsnummer ==  _lfAnteil.Fondsnummer);
                       

                        if (lfStellvertreter != null)
                        {
                            if (_lfAnteil.Prozentsatz != null)
                                lfStellvertreter.Prozentsatz =(int)_lfAnteil.Prozentsatz.Value;
                            lftexstfondsliste.Add(lfStellvertreter);
                        }
                    }
                    Fondsanzahl = lftexstfondsliste.Count;
                    // With no matched fund, the method returns before touching the portfolio or
                    // the product's Verlauf.
                    if (Fondsanzahl == 0)
                        return;
                    // The first matched fund supplies the start year, start month and WE_Datum for
                    // the whole result.
                    BT_Fonds fond0 = lftexstfondsliste.FirstOrDefault();
                    for (int I = 0; I < Fondsanzahl; I++)
                    {
                        for (int J = 0; J < 61; J++)
                        {
                            FondsArray[I, J] = 0.0M;
                        }
                    }
                    for (int J = 0; J < 61; J++)
                    {
                        Wert[J] = 0.0M;
                        Perf[J] = 0.0M;
                    }

                    for (int I = 0; I < Fondsanzahl; I++)
                    {
                        BT_Fonds lfFonds = lftexstfondsliste[I];
                        // Counter holds the number of nonzero values in each fund's Werte. The
                        // index arithmetic below treats these as the leading part of the series.
                        Counter[I] = lfFonds.Werte.Where(x=>x!=0).Count();
                        MinCounter = Math.Min(MinCounter, Counter[I]);
                        // Each fund's index curve starts at 100 in column 0.
                        FondsArray[I, 0] = 100.0M;
                        Prozent[I] = lfFonds.Prozentsatz;
                    }
                    // With one fund its own values are used, so no weighting takes place.
                    if (Fondsanzahl == 1) // nur ein Fonds im Profi-Auswahl-Depot, Kurswerte werden übernommen
                    {
                        // With at least 61 values, the last 61 are rebased to a start of 100 by
                        // chaining ratios. Example: if two consecutive raw values are 50 and 55,
                        // the next Wert is the previous one × 1.1.
                        if (MinCounter >= 61)
                        {
                            Wert[0] = 100;
                            for (int I = 1; I <= 60; I++)
                            {
                                Wert[I] = (fond0.Werte[MinCounter - 61 + I]/fond0.Werte[MinCounter - 61 + I - 1])*Wert[I - 1];
                            }
                            end = 61;

                        }
                        else
                        {
                            // Shorter series are copied raw, without rebasing. The curve then has
                            // MinCounter points.
                            for (int I = 0; I < MinCounter; I++)
                            {
                                Wert[I] = fond0.Werte[I];
                            }
                            end = MinCounter;
                        }
                        // Cuts off trailing zeros. If every entry is 0, FindLastIndex returns -1
                        // and the array becomes empty.
                        Wert = Wert.Take(Array.FindLastIndex(Wert, x => x != 0) + 1).ToArray();
                        // A 12-month change over a meaningful span needs at least 24 values. Below
                        // that, Perf stays all zeros and is trimmed to empty.
                        if (MinCounter < 24)
                        {
                            endPerf = 0;
                        }
                        else
                        {
                            for (int I = 0; I < (MinCounter - 12); I++)
                            {
                                Perf[I] = (fond0.Werte[12 + I]/fond0.Werte[I])*100 - 100;
                            }
                            endPerf = MinCounter - 12;
                        }
                        Perf = Perf.Take(Array.FindLastIndex(Perf, x => x != 0) + 1).ToArray();
                    }
                    else
                    {
                        // Column 0 is filled by the weighted sum below. Two funds at 60 and 40
                        // give 100×60 + 100×40 = 10000, so Wert runs 100 times the weighted index.
                        Wert[0] = 0.0M;
                        if (MinCounter >= 61)
                        {
                            // Each fund uses its own last 61 values through Counter[J], so funds
                            // with longer histories are aligned at their most recent end.
                            for (int J = 0; J < Fondsanzahl; J++)
                            {
                                for (int I = 1; I <= 60; I++)
                                {
                                    FondsArray[J, I] = (lftexstfondsliste[J].Werte[Counter[J] - 61 + I]/
                                                      lftexstfondsliste[J].Werte[Counter[J] - 61 + I - 1])*
                                                     FondsArray[J, I - 1];
                                }
                            }

                            end = 61;
                        }
                        else
                        {
                            // Uses the common length MinCounter. Each fund's last MinCounter
                            // values are chained, and column 0 stays at 100.
                            for (int J = 0; J < Fondsanzahl; J++)
                            {
                                for (int I = 1; I < MinCounter; I++)
                                {
                                    FondsArray[J, I] = (lftexstfondsliste[J].Werte[Counter[J] - MinCounter + I]/
                                                      lftexstfondsliste[J].Werte[Counter[J] - MinCounter + I - 1])*
                                                     FondsArray[J, I - 1];
                                }
                            }
                            end = MinCounter;
                        }
                        for (int I = 0; I < end; I++)
                        {
                            for (int J = 0; J < Fondsanzahl; J++)
                            {
                                // Weights each fund's index by its truncated percentage. When the
                                // percentages add up to 100, Wert is 100 × the weighted index.
                                Wert[I] += FondsArray[J, I]*Prozent[J];
                            }
                        }
                        Wert = Wert.Take(Array.FindLastIndex(Wert, x => x != 0) + 1).ToArray();

                        Perf[0] = 0.0M;
                        if (MinCounter < 24)
                        {
                            endPerf = 0;
                        }
                        else
                        {
                            // Reuses FondsArray for the 12-month changes and overwrites the index
                            // rows from column 0. Each fund again uses its own most recent
                            // MinCounter values.
                            for (int J = 0; J < Fondsanzahl; J++)
                            {
                                for (int I = 0; I < MinCounter - 12; I++)
                                {
                                    FondsArray[J, I] = (lftexstfondsliste[J].Werte[Counter[J] - MinCounter + 12 + I] /
                                                      lftexstfondsliste[J].Werte[Counter[J] - MinCounter + I]) *100-100;
                                }

                            }
                            endPerf = MinCounter - 12;
                        }
                        for (int I = 0; I < endPerf; I++)
                        {
                            for (int J = 0; J < Fondsanzahl; J++)
                            {
                                // Weighted like Wert, so Perf is 100 × the weighted percentage
                                // change.
                                Perf[I] += FondsArray[J, I]*Prozent[J];
                            }
                        }
                        Perf = Perf.Take(Array.FindLastIndex(Perf, x => x != 0) + 1).ToArray();
                    }

                    // Both curves are rounded to 2 decimals before they are turned into entries.
                    for (int I = 0; I < Wert.Length; I++)
                    {
                        Wert[I] = Math.Round(Wert[I], 2);
                    }

                    for (int I = 0; I < Perf.Length; I++)
                    {
                        Perf[I] = Math.Round(Perf[I], 2);
                    }

                    for (int i = 0; i < (FondsArray.GetLength(0)); i++)
                    {
                        for (int j = 0; j < (FondsArray.GetLength(1)); j++)
                        {
                            FondsArray[i, j] = Math.Round(FondsArray[i, j],2);
                        }

                    }

                    // Taken from the first fund's start year when it is set. The start month is
                    // read through BeginnMonat.Value.
                    int FondsJahr = 0;

                    if (fond0.BeginnJahr != null)
                    {
                        FondsJahr = fond0.BeginnJahr.Value;
                    }


                    for (int I = 0; I < Wert.Length; I++)
                    {

                        BT_VerlaufsEintrag _lfVerlaufsEintrag = new BT_VerlaufsEintrag();
                        // AddMonths rolls over into the next calendar year when needed. Start
                        // month 3 with I = 10 gives month 1 of FondsJahr + 1. After I = 11,
                        // FondsJahr itself is raised, so I = 12 lands on month 3 one year later.
                        _lfVerlaufsEintrag.Termin_DateTime = new DateTime(FondsJahr,fond0.BeginnMonat.Value,1).AddMonths(I % 12);
                        // Divides out the factor 100 from the weighting. A multi-fund start value
                        // of 10000 becomes 10000, and a single-fund rebased 100 becomes 1.
                        _lfVerlaufsEintrag.Betrag = Math.Round(Wert[I]/100.00M, 2);

                        // The year moves forward after every 12th entry, starting from the first
                        // fund's start year. The month advances with each entry, starting from
                        // the first fund's start month.
                        if ((I+1)%12 == 0)
                            FondsJahr = ++FondsJahr;
                        _verlaufWert.Verlaufseintrag.Add(_lfVerlaufsEintrag);
                    }

                   
                    // Removes trailing entries whose amount rounded to 0. Zeros before the last
                    // nonzero entry stay.
                    if (_verlaufWert.Verlaufseintrag!=null && _verlaufWert.Verlaufseintrag.Count() > 0)
                        NullwerteEntfernen(ref _verlaufWert);

                    // Resets the year so the performance curve uses the same dates as the value
                    // curve.
                    if (fond0.BeginnJahr != null)
                    {
                        FondsJahr = fond0.BeginnJahr.Value;
                    }

                    // Same dating scheme as the value curve: month by I % 12 and year raised after
                    // every 12th entry.
                    for (int I = 0; I < Perf.Length; I++)

                    {


                        BT_VerlaufsEintrag _lfVerlaufsEintrag = new BT_VerlaufsEintrag();
                        _lfVerlaufsEintrag.Termin_DateTime = new DateTime(FondsJahr, fond0.BeginnMonat.Value, 1).AddMonths(I % 12);
                        _lfVerlaufsEintrag.Betrag = Math.Round(Perf[I] / 100.00M, 2);

                        if ((I + 1)%12 == 0)
                            FondsJahr = ++FondsJahr;
                        _verlaufPerf.Verlaufseintrag.Add(_lfVerlaufsEintrag);

                    }

                    if (_verlaufPerf.Verlaufseintrag != null && _verlaufPerf.Verlaufseintrag.Count() > 0)
                        NullwerteEntfernen(ref _verlaufPerf);

                    #region post_19375_factsheetjahresvola


                    // Volatility needs 37 points, which give 36 monthly changes. It is taken over
                    // the last 37 entries of Wert, rebased to 100 at the first of them.
                    if (end >= 37)
                    {
                        decimal[] MWert = new decimal[37];
                        MWert[0] = 100;
                        for (int I = 0; I <= 36; I++)
                            MWert[I] = Wert[(end - 37) + I]/Wert[end - 37]*100;
                        double SumLog = 0;
                        double LogTemp = 0;
                        for (int I = 1; I <= 36; I++)
                            SumLog += (double)(MWert[I]/MWert[I - 1])*100 - 100;
                        double MLog = SumLog/36;

                        SumLog = 0;
                        for (int I = 1; I <= 36; I++)
                        {
                            // Squared deviation of each monthly change from the mean.
                            LogTemp = MLog - (double)(MWert[I]/MWert[I - 1]*100 - 100);
                            SumLog += LogTemp*LogTemp;
                        }

                        // Sample variance with n − 1 = 35. Example: every change 2 away from the
                        // mean gives 36×4/35 ≈ 4.11, a standard deviation of ≈ 2.03, and ≈ 7.03
                        // after scaling by √12.
                        double SD = SumLog/35;
                        // The monthly standard deviation is annualised by multiplying with √12.
                        Volatilitaet = Math.Sqrt(SD)*Math.Sqrt(12.0);
                    }
                    else
                    {
                        // With fewer than 37 points the portfolio's volatility fields are left as
                        // they were (see the check further down).
                        Volatilitaet = null;
                    }

                    decimal _WE, _WE1, _WE3, _WE5, _WE10, _WE20;
                    int checker;
                    _WE = 0;
                    // Starts at 0 and becomes null if any matched fund lacks WE_LFDJ, which skips
                    // the weighted sum. Otherwise it sums value × percentage. Funds 5.0 at 60 and
                    // 2.0 at 40 give 380, and 3.8 after the division by times.
                    fp.Wertentwicklung = 0.00M;
                    checker = 90000;
                    foreach (BT_Fonds fonds in lftexstfondsliste)
                    {
                        if (fonds.WE_LFDJ == null)
                            fp.Wertentwicklung = null;
                    }
                    if (fp.Wertentwicklung != null)
                    {
                        for (int I = 0; I < Fondsanzahl && _WE < checker; I++)
                        {
                            if ((lftexstfondsliste[I].WE_LFDJ) != null)
                            {
                                _WE = lftexstfondsliste[I].WE_LFDJ.Value;

                                // A value above checker replaces the running sum and ends the loop
                                // through the loop condition. A value exactly equal to checker is
                                // still weighted and added, and it also stops the loop.
                                if (_WE > checker)
                                    fp.Wertentwicklung = _WE;
                                else
                                {
                                    fp.Wertentwicklung = fp.Wertentwicklung + _WE*Prozent[I];
                                }
                            }
                        }
                    }

                    // Same scheme for the 1-year figure: null if any fund lacks WE_1J, otherwise a
                    // weighted sum with the checker cut-off.
                    _WE1 = 0;
                    fp.Wertentwicklung1 = 0.00M;
                    for (int I = 0; I < Fondsanzahl; I++)
                    {
                        if ((lftexstfondsliste[I].WE_1J) == null)
                            fp.Wertentwicklung1 = null;
                    }
                    if (fp.Wertentwicklung1 != null)
                    {
                        for (int I = 0; I < Fondsanzahl && _WE1 < checker; I++)
                        {
                            if ((lftexstfondsliste[I].WE_1J) != null)
                            {
                                _WE1 = lftexstfondsliste[I].WE_1J.Value;

                                if (_WE1 > checker)
                                    fp.Wertentwicklung1 = _WE1;
                                else
                                {
                                    fp.Wertentwicklung1 = fp.Wertentwicklung1 + _WE1*Prozent[I];
                                }
                            }
                        }
                    }


                    // Same scheme for the 3-year per-annum figure, based on WE_3Jpa.
                    fp.Wertentwicklung3 = 0.00M;
                    _WE3 = 0;
                    foreach (BT_Fonds fonds in lftexstfondsliste)
                    {
                        if (fonds.WE_3Jpa == null)
                            fp.Wertentwicklung3 = null;
                    }
                    if (fp.Wertentwicklung3 != null)
                    {
                        for (int I = 0; I < Fondsanzahl && _WE3 < checker; I++)
                        {
                            if ((lftexstfondsliste[I].WE_3Jpa) != null)
                            {
                                _WE3 = lftexstfondsliste[I].WE_3Jpa.Value;

                                if (_WE3 > checker)
                                    fp.Wertentwicklung3 = _WE3;
                                else
                                {
                                    fp.Wertentwicklung3 = fp.Wertentwicklung3 + _WE3*Prozent[I];
                                }
                            }
                        }
                    }


                    // Same scheme for the 5-year figure. This loop is bounded by
                    // lftexstfondsliste.Count, which equals Fondsanzahl.
                    fp.Wertentwicklung5 = 0.00M;
                    _WE5 = 0;
                    foreach (BT_Fonds fonds in lftexstfondsliste)
                    {
                        if (fonds.WE_5Jpa == null)
                            fp.Wertentwicklung5 = null;
                    }
                    if (fp.Wertentwicklung5 != null)
                    {
                        for (int I = 0; I < lftexstfondsliste.Count && _WE5 < checker; I++)
                        {
                            if ((lftexstfondsliste[I].WE_5Jpa) != null)
                            {
                                _WE5 = lftexstfondsliste[I].WE_5Jpa.Value;

                                if (_WE5 > checker)
                                    fp.Wertentwicklung5 = _WE5;
                                else
                                {
                                    fp.Wertentwicklung5 = fp.Wertentwicklung5 + _WE5*Prozent[I];
                                }
                            }
                        }
                    }

                    // Same scheme for the 10-year figure, based on WE_10Jpa.
                    fp.Wertentwicklung10 = 0.00M;
                    _WE10 = 0;
                    foreach (BT_Fonds fonds in lftexstfondsliste)
                    {
                        if (fonds.WE_10Jpa == null)
                            fp.Wertentwicklung10 = null;
                    }
                    if (fp.Wertentwicklung10 != null)
                    {
                        for (int I = 0; I < lftexstfondsliste.Count && _WE10 < checker; I++)
                        {
                            if ((lftexstfondsliste[I].WE_10Jpa) != null)
                            {
                                _WE10 = lftexstfondsliste[I].WE_10Jpa.Value;

                                if (_WE10 > checker)
                                    fp.Wertentwicklung10 = _WE10;
                                else
                                {
                                    fp.Wertentwicklung10 = fp.Wertentwicklung10 + _WE10*Prozent[I];
                                }
                            }
                        }
                    }


                    // Same scheme for the 20-year figure, based on WE_20Jpa.
                    fp.Wertentwicklung20 = 0.00M;
                    _WE20 = 0;
                    foreach (BT_Fonds fonds in lftexstfondsliste)
                    {
                        if (fonds.WE_20Jpa == null)
                            fp.Wertentwicklung20 = null;
                    }
                    if (fp.Wertentwicklung20 != null)
                    {
                        for (int I = 0; I < lftexstfondsliste.Count && _WE20 < checker; I++)
                        {
                            if ((lftexstfondsliste[I].WE_20Jpa) != null)
                            {
                                _WE20 = lftexstfondsliste[I].WE_20Jpa.Value;

                                if (_WE20 > checker)
                                    fp.Wertentwicklung20 = _WE20;
                                else
                                {
                                    fp.Wertentwicklung20 = fp.Wertentwicklung20 + _WE20*Prozent[I];
                                }
                            }
                        }
                    }

                    // VolatilitaetJahre is set to 3, matching the 36 monthly changes used above.
                    // The value is rounded to 2 decimals.
                    if (Volatilitaet != null)
                    {
                        fp.VolatilitaetJahre = 3;
                        fp.Volatilitaet = Math.Round((decimal)Volatilitaet.Value, 2);
                    }
                    //Tag zurückrechnen in Nachkommastelle
                    fp.Wertentwicklung = fp.Wertentwicklung / times;
                    // Null stays null through the division. A value that replaced the sum because
                    // it exceeded checker is divided by 100 as well.
                    fp.Wertentwicklung1 = fp.Wertentwicklung1 / times;
                    fp.Wertentwicklung3 = fp.Wertentwicklung3 / times;
                    fp.Wertentwicklung5 = fp.Wertentwicklung5 / times;
                    fp.Wertentwicklung10 = fp.Wertentwicklung10 / times;
                    fp.Wertentwicklung20 = fp.Wertentwicklung20 / times;


                    if (fond0 != null)
                    {

                        // Stand is the first fund's WE_Datum as a "yyyy-MM-dd" string. It is left
                        // unchanged when that date is not set.
                        if ((fond0.WE_Datum != null))
                            fp.Stand = fond0.WE_Datum.Value.ToString("yyyy-MM-dd");
                        
                    }
                    #endregion    

                    // Existing entries of both types are removed before the new ones are added, so
                    // repeated calls leave exactly one curve of each type.
                    _lebenProdukt.Verlauf.RemoveAll(_verlauf => _verlauf.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.KumulierteWertentwicklung_199);
                    _lebenProdukt.Verlauf.RemoveAll(_verlauf => _verlauf.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GewinneVerlusteInDerVon_200);
                    _lebenProdukt.Verlauf.Add(_verlaufWert);
                    _lebenProdukt.Verlauf.Add(_verlaufPerf);
                    
                    #endregion

                #endregion

            }
            #endregion
        }

        /// <summary>
        /// Entfernt die Nullwerte am Ende des Verlaufs
        /// </summary>
        /// <param name="Verlauf"></param>
        private static void NullwerteEntfernen(ref BT_Verlauf Verlauf)
        {

            // Walks backwards from the last entry and removes zero amounts until the first nonzero
            // one. Earlier zeros stay, and a list of only zeros ends up empty.
            for (int i = (Verlauf.Verlaufseintrag.Count()-1); i >= 0; i--)
            {
                if (Verlauf.Verlaufseintrag[i].Betrag==0)
                {
                    Verlauf.Verlaufseintrag.RemoveAt(i);
                }
                else
                {
                    break;
                }
            }

        }

    }
}
