/*
 * Builds screen output for life-insurance offers in this part of BT_LebenOF: short notices, a
 * block for additional payments, a graph of after-tax contributions and pensions, and a
 * fund-information expander. Each Baustein method takes a BT_Produkt and either appends
 * BT_AusgabeObjekt items to a list the caller owns or returns a new list or expander, all built
 * through BT_BildschirmausgabeFabrik. The two notice methods look at the last item already in the
 * list to decide where a blank line goes, so they must run after earlier output has been added.
 * The graph method first asks SollGrafikBeiträgeUndRentenNachSteuerAngezeigtWerden, then reads
 * break-even figures from BT_SteuerRechnerBasis. The fund expander is gated the same way by
 * SollenFondsinformationenAngezeigtWerden.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        public const int alterDeckelungKind = 7;
        private const string TextPflegerenteJahresbetragPflegeStufeIII = "Jahresbetrag der Rente bei Pflegestufe III";
        private const string TextPflegerenteJahresbetragPflegeStufeII = "Jahresbetrag der Rente bei Pflegestufe II";
        private const string TextPflegerenteJahresbetragPflegeStufeI = "Jahresbetrag der Rente bei Pflegestufe I";
        private const string TextPflegerenteZusaetlicherEinmalbeitrag = "zusätzlicher Einmalbeitrag ";
        private const string TextPflegerenteBeispiel = "Beispiel";
        private const string TextPflegerenteRenteAusLaufendemUeberschuss = "+ Rente aus laufendem Überschuss ";
        private const string TextPflegerenteRenteAusSchlussUeberschuss = "+ Rente aus Schlussüberschuss ";
        private const string TextPflegerenteGesamteMonatlicheRente = "Gesamte monatliche Rente ";
        private const string TextPflegerenteMonatlich = "Pflegerente monatlich";
        /// <summary>
        /// Format text with two placeholders, {0} and {1}; String.Format must get at least two
        /// arguments for it or it throws a FormatException.
        /// </summary>
        private const string TextPflegerenteEinmaligeKaptialleistungAusUeberschuessenBeiProzentualerWertsteigerung = "+ Einmalige Kapitalleistung aus Überschüssen bei {0} % {1}) Wertsteigerung ";
        private const string TextPflegerenteEinmaligeKaptialleistungAusUeberschuessen = "+ Einmalige Kapitalleistung aus Überschüssen ";
        private const string TextPflegerenteEinmaligeKaptialleistungAusBewertungsreservenBeiProzentualerWertsteigerung = "+ Einmalige Kapitalleistung aus Bewertungsreserven bei {0} % {1}) Wertsteigerung ";
        private const string TextPflegerenteEinmaligeKaptialleistungAusBewertungsreserven = "+ Einmalige Kapitalleistung aus Bewertungsreserven ";
        private const string TextPflegerenteBeiErstmaligenEintrittVonPflegebeduerftigkeitPflegestufe3Teil1 = "Bei erstmaligem Eintritt von Pflegebedürftigkeit (Pflegestufe III) ";
        private const string TextPflegerenteBeiErstmaligenEintrittVonPflegebeduerftigkeitPflegestufe3Teil2 = "im Alter ";
        /// <summary>
        /// Takes one format argument, the waiting period in months.
        /// </summary>
        private const string TextPflegerenteNachAblaufDerKarenzzeit = "nach Ablauf der Karenzzeit von {0} Monaten";
        private const string TextPflegerenteKarenzzeit = "Karenzzeit";
        /// <summary>
        /// {0} receives the name of the value that is missing.
        /// </summary>
        private const string TextPflegerenteKeinWertVerfuegbar = "Kein Wert für {0} verfügbar.";
        private const string TextPflegerenteInklusiveErhoehungNach = "inkl. Erhöhung nach ";
        private const int PflegerenteAlterKonstanteBeispiel1 = 70;
        private const int PflegerenteAlterKonstanteBeispiel2 = 85;

        private List<BT_ErfassungsfeldInfo> m_voreinstellungenEfiListe;

        #region Bausteine



        /// <summary>
        /// Adds two bold headings to the short output only when the product is a Pensionskasse; for
        /// every other product the list is left unchanged.
        /// </summary>
        public void BausteinPensionskasseUeberschrift(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            if (_lebenProdukt.IstPensionskasse())
            {
                _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("EVRIDEX Pensionskasse AG"));
                _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Versorgungsleistungen"));
            }
        }

        /// <summary>
        /// Appends a tax notice when the total contribution for the chosen payment mode exceeds 4 %
        /// of BT_SozVers.BbgRenteWest for the commitment date. Every failed guard returns silently;
        /// only a null product throws.
        /// </summary>
        public void BausteinHinweisBBG(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                throw new ArgumentNullException("ausgabeListe", "interner Fehler: BausteinHinweisBBG benötigt gültiges BiPRO-Leben-Produkt");
            }

            // Only Direktversicherung, Pensionskasse and Pensionsfonds products can get the
            // notice.
            if (!(_lebenProdukt.IstDirektversicherung() || _lebenProdukt.IstPensionskasse() || _lebenProdukt.IstPensionsfonds()))
            {
                return;
            }

            // The commitment date and the payment mode both feed the threshold lookup below, so
            // without them no comparison is possible.
            if (_lebenProdukt.BAV == null || _lebenProdukt.BAV.Zusagedatum_DateTime == null || _lebenProdukt.GewuenschteZahlungsweise == null)
            {
                return;
            }

            if (_lebenProdukt.IstPensionsfonds() && _lebenProdukt.FirmenProdukt != null && _lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.NichtSteuerbeguenstigt))
            {
                return; // baP-Fond
            }
            
            if (_lebenProdukt.IstLiquidationsversicherung() || _lebenProdukt.IstVervielfaeltigung())
            {
                return; // LV ohne HR zu betrachten
            }

            DateTime zusagedatum = _lebenProdukt.BAV.Zusagedatum_DateTime.Value;
            BT_ST_Zahlungsweise zahlweise = _lebenProdukt.GewuenschteZahlungsweise.Value;

            // Takes the first total contribution whose payment mode matches the requested one.
            // Contributions stored under other payment modes are ignored, so the amount and the
            // threshold are always in the same mode.
            BT_Beitrag beitrag = _lebenProdukt.Beitrag.FirstOrDefault(_x => 
                _x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                _x.Zahlungsweise == zahlweise);

            if (beitrag == null)
            {
                return;
            }

            // Example: if BbgRenteWest returns 6000 for the date and mode, the threshold is 240. A
            // contribution of 240.01 shows the notice, exactly 240 does not, and a null Betrag
            // never does.
            decimal angabe = BT_SozVers.BbgRenteWest(zusagedatum, zahlweise) * 0.04m;
            if (beitrag.Betrag != null && beitrag.Betrag > angabe)
            {
                bool leerzeileDavor = false;
                // Last() throws on an empty sequence, so the list must already hold at least one
                // item. An empty BT_Zeile, one with no word groups, counts as a blank line that is
                // already there.
                BT_Zeile ausgabeLetzte = _ausgabeListe.Last() as BT_Zeile;
                if (ausgabeLetzte != null && !ausgabeLetzte.WortgruppenListe.Any())
                {
                    leerzeileDavor = true;
                }
                // If no blank line precedes the notice, one is added before it. If one already
                // precedes it, a blank line is added after instead, so the notice gets exactly one
                // added blank line and never two in a row before it.
                if (!leerzeileDavor)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Der steuerfreie (jedoch ggf. sozialversicherungspflichtige) Aufstockungsbetrag von 1.800 EUR p.a. " +
                    "kann nur genutzt werden, solange keine Beiträge für eine Versorgung nach § 40b EStG a.F. pauschal versteuert werden."));
                if (leerzeileDavor)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
            }
        }

        /// <summary>
        /// Appends the approval notice for Unterstuetzungskasse products when the guaranteed yearly
        /// pension or the guaranteed capital payment is above its fixed limit; any other product
        /// returns at once.
        /// </summary>
        public void BausteinHinweisUK(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            if (!_lebenProdukt.IstUnterstuetzungskasse())
            {
                return;
            }

            // Beginn Liste zur Prüfung auf Hinweis Zustimmung
            
            BT_Elementarprodukt versicherung = _lebenProdukt.GetHauptVersicherung();

            decimal garantierteRente = GarantierteRenteJaehrlich(versicherung);
            // A missing duration becomes 0 and a missing guaranteed capital payment becomes 0m, so
            // absent values never trigger the notice on their own. The check below needs only one
            // of the two amounts to be strictly above its limit.
            int dauer = versicherung.DauerInJahren() ?? 0;
            decimal garantierteKzInkl = SucheBetragDecimal(_lebenProdukt, dauer, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5) ?? 0m;

            // Ende Liste
            // Prüfung auf Notwendigkeit der Oberschrift

            if (garantierteRente > 25769m || garantierteKzInkl > 250000m)
            {
                // Same blank-line placement as in BausteinHinweisBBG, including the need for a
                // non-empty list.
                bool leerzeileDavor = false;
                BT_Zeile ausgabeLetzte = _ausgabeListe.Last() as BT_Zeile;
                if (ausgabeLetzte != null && !ausgabeLetzte.WortgruppenListe.Any())
                {
                    leerzeileDavor = true;
                }
                if (!leerzeileDavor)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Das Angebot gilt vorbehaltlich der Zustimmung des Vorstandes der EVRIDEX überbetrieblichen Versorgungskasse e. V."));
                if (leerzeileDavor)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
            }


        }

        /// <summary>
        /// Returns a new list for the additional payments of a BAV product: a heading, one table
        /// row per payment, then the monthly pension from these payments and, where allowed, the
        /// capital alternative. The blank line and heading are emitted even when there are no
        /// payments.
        /// </summary>
        protected IEnumerable<BT_AusgabeObjekt> ErzeugeZuzahlungenAusgabeBAV(BT_Produkt _lebenProdukt)
        {
            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>
            {
                BT_BildschirmausgabeFabrik.LeerZeile(),
                BT_BildschirmausgabeFabrik.UeberschriftFettNormal("Zuzahlung:", "")
            };
            List<BT_Beitrag> zuzahlungen = _lebenProdukt.GetBeitragObjekte(BT_EnumBeitragErweitert.Zuzahlung);
            if (zuzahlungen != null && zuzahlungen.Count > 0)
            {
                foreach (BT_Beitrag zz in zuzahlungen)
                {
                    // A payment without Erhebung gets an empty start text instead of a date.
                    string beginn = "";
                    if (zz.Erhebung != null)
                    {
                        beginn = zz.Erhebung.Von_Datum;
                    }
                    ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1(
                        beginn,
                        zz.Betrag,
                        true));
                }
            }
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            // Pension and capital arrive as ready-made strings from the helper methods and go into
            // the table unchanged.
            string rente = GesamteRenteMtlMitBwrAusZuzahlungen(_lebenProdukt);
            BT_Elementarprodukt elp = _lebenProdukt.GetHauptVersicherung();
            // Concept, DAX and fund-linked tariffs show the projection rate of the main insurance,
            // followed by a superscript 1 and a parenthesis as a footnote mark. Every other tariff
            // shows only "bei Erleben".
            if (elp.IstKonzeptTarif() || elp.IstDaxRente() || elp.IstFondsgebunden())
            {
                // bei Erleben mit Wertsteigerung 4,2 %¹)
                ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(
                    "bei Erleben mit Wertsteigerung " +
                    _lebenProdukt.GetHauptVersicherung().Hochrechnungszins +
                    " % " +
                    BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) +
                    ")", ""));
            }
            else
            {
                ausgabe.Add(
                    BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben", ""));
            }
            ausgabe.Add(
                BT_BildschirmausgabeFabrik.Tabelle1Normal(
                    "Rente mtl. gesamt aus Zuzahlungen",
                    rente));
            string kapitalabfindung = KapitalabfindungGesamtInklBwrAusZuzahlungen(_lebenProdukt);
            decimal deckpBetragTemp = 0;
            // The capital alternative appears only when the string parses as a decimal above zero
            // and the product in LebenElementarProduktHV is neither a Zulagen nor a Basis pension.
            // TryParse uses the current culture, and a string that fails to parse hides the block.
            if (decimal.TryParse(kapitalabfindung, out deckpBetragTemp) && deckpBetragTemp > 0 &&
                !LebenElementarProduktHV.IstZulagenRente() &&
                !LebenElementarProduktHV.IstBasisRente())
            {
                ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("o d e r"));
                ausgabe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal(
                        "Kapitalabfindung",
                        kapitalabfindung));
            }
            return ausgabe;
        }  
        #endregion

        #region GET / SET

        /// <summary>
        /// True only when the tax view is wanted, the product is not a tax-funded Basis pension,
        /// and the first course with ArtID GesamteMonatlicheRenteIm_110 exists and holds at least
        /// one entry.
        /// </summary>
        public bool SollGrafikBeiträgeUndRentenNachSteuerAngezeigtWerden(BT_Produkt _lebenProdukt)
        {
            if (IstSteuerfinanzierteBasisRente)
            {
                return false;
            }

            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                BT_Verlauf graphNachSteuer = _lebenProdukt.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110);

                if (graphNachSteuer == null || graphNachSteuer.Verlaufseintrag.Count == 0)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a closed expander holding a graph of summed after-tax pensions by age and, when
        /// the contribution total is positive, a flat line for summed after-tax contributions.
        /// Returns null when the graph should not be shown or there is no main insurance.
        /// </summary>
        public BT_ExpanderObjekt ExpanderBeitraegeUndRentenNachSteuerBasisRente(BT_Produkt _lebenProdukt)
        {
            const int schrittweiteX = 4;
            if (SollGrafikBeiträgeUndRentenNachSteuerAngezeigtWerden(_lebenProdukt))
            {
                BT_Elementarprodukt versicherung = _lebenProdukt.GetHauptVersicherung();
                if (versicherung == null) return null;

                // The lower age bound is the insured person's entry age, or the insurance's
                // Endalter when that is set.
                int minimumX = EintrittsalterVp(_lebenProdukt);
                if (versicherung.Endalter != null)
                {
                    minimumX = versicherung.Endalter.Value;
                }
                BT_ExpanderObjekt expanderGrafik = new BT_ExpanderObjekt();
                expanderGrafik.ExpanderZu = true;
                expanderGrafik.AnzeigeText = "Beiträge und Renten nach Steuer";

                BT_GraphObjekt ausgabeGrafik = new BT_GraphObjekt
                {
                    BeschriftungAchseX = "Alter in Jahren",
                    BeschriftungAchseY = "Summen in EUR nach Steuer",
                    Titel = "Summe der Beiträge und Renten nach Steuer",
                    AchseXWerteAnzeigen = true,
                    MinX = 0m,
                    MinY = 0m,
                    MaxY = 120000m
                };

                // The tax calculator, called with this product's ID, supplies both the pension
                // sums by age and the contribution total.
                BT_SteuerErgBasisRenteBreakEvenPoint beRente = new BT_SteuerRechnerBasis(Daten).CalcBreakEven(_lebenProdukt.ID);
                BT_Graph renten = new BT_Graph
                {
                    GraphBeschriftung = "Summe der Renten nach Steuer",
                    GraphFarbe = BT_GraphFarbe.Rot,
                    Typ = BT_Graphtyp.Gewinde,
                    WerteAnzeigen = false
                };

                ausgabeGrafik.MinX = minimumX;
                // Sampling starts at age 100 and walks down in steps of schrittweiteX, which is 4.
                ausgabeGrafik.MaxX = 100m; // Versicherung ohne Endalter wird hier bedient
                decimal xWert = ausgabeGrafik.MaxX.Value;
                ausgabeGrafik.SchrittweiteX = schrittweiteX;
                List<Tuple<int, decimal>> renteAlterSumme = beRente.SummenNettoRenteZumAlter;
                if (renteAlterSumme != null && renteAlterSumme.Count > 0)
                {
                    BT_Person person = VersichertePerson;
                    if (person != null && person.Geburtsdatum_DateTime != null)
                    {
                        // List.Reverse reorders this list in place before the loop reads it.
                        renteAlterSumme.Reverse(); // die Listeneinträge werden immer älter 
                        // If age 100 has no entry, sampling starts at the highest age present
                        // instead.
                        if (!renteAlterSumme.Any(_eintrag => _eintrag.Item1 == xWert)) // es kann sein, dass das erste Alter > Endalter ist 
                        {
                            // nimm das erste vorhandene Listenalter
                            xWert = renteAlterSumme.Max(_eintrag => _eintrag.Item1);
                        }
                        // Only entries whose age equals the current xWert are used, and after each
                        // hit xWert drops by 4. Example: with a highest age of 100 and a minimumX
                        // of 67, points land at 100, 96, …, 68. The loop then stops at the next
                        // matching entry, because xWert (64) is below minimumX. This needs the
                        // list to run from high ages to low ones; otherwise later ages would be
                        // skipped.
                        foreach (var element in renteAlterSumme)
                        {
                            if (element == null || element.Item1 < 0 || element.Item2 < 0)
                            {
                                continue;
                            }
                            if (element.Item1 == 0)
                            {
                                continue;
                            }
                            if (element.Item1 != xWert)
                            {
                                continue;
                            }
                            if (element.Item1 > ausgabeGrafik.MaxX) continue;
                            if (xWert < minimumX) break;
                            // The sum is truncated to whole euros for the graph.
                            int summe = (int)element.Item2;
                            renten.addWerte(xWert, summe);
                            xWert -= ausgabeGrafik.SchrittweiteX.Value;
                        }
                    }
                }
                // The axis limits are widened around the plotted points. For ages 68 to 100, MinX
                // becomes 66.64 and MaxX becomes 102, and MaxY is 5 % above the largest sum. Each
                // value is cast to int before it is scaled. With no points, MinX stays minimumX,
                // MaxX stays 100 and MaxY stays 120000.
                if (renten.Werte.Count > 0)
                {
                    ausgabeGrafik.MaxY = (int)renten.Werte.Max(_e => _e.Item2) * 1.05m;
                    ausgabeGrafik.MinX = (int)renten.Werte.Min(_e => _e.Item1) * 0.98m;
                    ausgabeGrafik.MaxX = (int)renten.Werte.Max(_e => _e.Item1) * 1.02m;
                }
                ausgabeGrafik.Graphen.Add(renten);

                if (beRente.SummeNettoBeitrag != null && beRente.SummeNettoBeitrag > 0)
                {
                    BT_Graph beitraege = new BT_Graph
                    {
                        GraphBeschriftung = "Summe der Beiträge nach Steuer",
                        GraphFarbe = BT_GraphFarbe.Gruen,
                        Typ = BT_Graphtyp.Linien
                    };
                    // The contribution line is horizontal: the same total is placed at MinX, at
                    // each pension age and at MaxX, so it spans the whole axis.
                    beitraege.addWerte(ausgabeGrafik.MinX.Value, beRente.SummeNettoBeitrag.Value);
                    if (renten.Werte.Count > 0)
                    {
                        foreach (var eintrag in renten.Werte)
                        {
                            if (eintrag.Item1 > 0)
                            {
                                decimal alter = eintrag.Item1;
                                decimal summeBeitrag = beRente.SummeNettoBeitrag.Value;
                                beitraege.addWerte(alter, summeBeitrag);
                            }
                        }
                    }
                    beitraege.addWerte(ausgabeGrafik.MaxX.Value, beRente.SummeNettoBeitrag.Value);
                    ausgabeGrafik.Graphen.Add(beitraege);
                }
                ausgabeGrafik.BestueckeMinMax();
                expanderGrafik.KindAusgabeObjekte.Add(ausgabeGrafik);

                // The break-even point is the first pension point, in insertion order (highest age
                // down), whose sum reaches the contribution total. The subtitle is set only when
                // such a point exists, minimumX is positive, and both break-even values from the
                // calculator are non-negative.
                var breakEvenX = renten.Werte.FirstOrDefault(_wp => _wp.Item2 >= beRente.SummeNettoBeitrag);
                if (breakEvenX != null && breakEvenX.Item1 > 0 && minimumX > 0)
                {
                    if (beRente.JahreBisBreakEven >= 0 && beRente.BreakEvenAlter >= 0)
                    {
                        var unterueberschrift = String.Format("Nach {0} Jahren (im Alter {1} Jahre) übersteigen die Renten die Beiträge (jeweils die Summen nach Steuer).", beRente.JahreBisBreakEven, beRente.BreakEvenAlter);
                        ausgabeGrafik.UnterTitel = unterueberschrift;
                    }
                }
                return expanderGrafik;
            }
            return null;
        }


        /// <summary>
        /// Gate for ExpanderFondsinformationen, which builds its expander only when this returns
        /// true.
        /// </summary>
        public bool SollenFondsinformationenAngezeigtWerden(BT_Produkt _lebenProdukt)
        {
            return false;
        }

        /// <summary>
        /// Appends a closed Fondsinformationen expander describing the depot of the main insurance.
        /// Nothing is added when the gate is false or there is no main insurance. If the depot or
        /// its fund shares are missing, the expander is still added, just without depot rows.
        /// </summary>
        public void ExpanderFondsinformationen(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            if (SollenFondsinformationenAngezeigtWerden(_lebenProdukt))
            {
                BT_Elementarprodukt versicherung = _lebenProdukt.GetHauptVersicherung();
                if (versicherung == null)
                {
                    return;
                }
                BT_ExpanderObjekt expander = new BT_ExpanderObjekt();
                expander.ExpanderZu = true;
                expander.AnzeigeText = "Fondsinformationen";

                //Bezeichnung Depot
                BT_FondsPortfolio depot = versicherung.GetInvestmentanlagePortfolio();
                if (depot != null && depot.FondsAnteil != null)
                {
                    expander.KindAusgabeObjekte.Add(
                        BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Depotname:", depot.Bezeichnung));

                    if (depot.Depotnummer != null)
                    {
                        // The depot number is shown only to users who hold the EntwicklerSicht
                        // right.
                        if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                        {
                            expander.KindAusgabeObjekte.Add(
                                BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Depotnummer (Entwicklersicht):", depot.Depotnummer.ToString()));
                        }
                    }

                    //Anzahl Fonds
                    int anzahlFonds = depot.FondsAnteil.Count;
                    if (anzahlFonds > 0)
                    {
                        expander.KindAusgabeObjekte.Add(
                        BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Anzahl Fonds:", anzahlFonds.ToString()));
                    }

                    //Beschreibung
                    if (!String.IsNullOrWhiteSpace(depot.Depottext))
                    {
                        expander.KindAusgabeObjekte.Add(
                            BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch("Beschreibung:", BT_Hintergrundfarbe.KeineFarbe, depot.Depottext));
                    }

                    //Liste der Fonds
                    if (depot.FondsAnteil.Count > 0)
                    {
                        // Funds are listed by share percentage, largest first; equal percentages
                        // are ordered by name.
                        foreach (BT_FondsAnteil fa in depot.FondsAnteil.OrderByDescending(_fa => _fa.Prozentsatz).ThenBy(_fa => _fa.Bezeichnung))
                        {
                            FuegeFondsinformationenHinzu(fa, expander.KindAusgabeObjekte);
                        }
                    }
                }
                _kurzAusgabe.Add(expander);
            }
        }

        #endregion

    }
}
