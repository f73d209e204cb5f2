/*
 * Builds the screen output for fund-linked pension contracts: a collapsible savings-phase section
 * with lump-sum figures and a chart, helper methods that draw pension and surrender-value curves,
 * and the table blocks for the survival benefit. Every chart helper follows the same path. It
 * looks up one series in the product's Verlauf by ArtID and, mostly, by scenario, then wraps it in
 * a BT_Graph with a colour and a label. It fills the points through one of the BestueckeGraphWerte
 * helpers and appends the graph to a shared BT_GraphObjekt. All curves must be added before the
 * chart's min/max is computed, so that the Y range covers them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Service.Config;

using SYRIVO.Helper.Common;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Private Methoden

        private void BestueckeGesRenteGraph(BT_Produkt _lebenprodukt, BT_GraphObjekt _graphObj)
        {

            if (_lebenprodukt == null) return;
            var hauptVers = _lebenprodukt.GetHauptVersicherung();
            if (hauptVers == null) return;
            if (!hauptVers.IstTeildynamischeBonusrenteI_oder_dynamischeBonusrenteH()) return;
            var gesMonatlicheRente =
                _lebenprodukt.Verlauf.FirstOrDefault(
                    x =>
                    x.ArtID ==
                    BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110 &&
                    x.UeberschussSatzTyp == BT_ST_Szenario.Hochrechnung);
            // The count check is required because First() throws on an empty sequence; an existing
            // but empty series therefore adds no curve.
            if (gesMonatlicheRente != null && gesMonatlicheRente.Verlaufseintrag.Count > 0)
            {
                var graph = new BT_Graph();
                // The label shows the first year's amount with two decimals, e.g. 312.5 is shown
                // as "312,50 EUR" or "312.50 EUR" depending on the culture used by
                // KonvertToString.
                var gesMonatlicheRenteZuBeginn = gesMonatlicheRente.Verlaufseintrag.First().Betrag;

                // Neither branch may match if the combined check and the two single checks
                // disagree; the graph is then added with its default colour and label.
                if (hauptVers.IstTeildynamischeBonusrente_I())
                {
                    graph.GraphFarbe = BT_GraphFarbe.Gold;
                    graph.GraphBeschriftung = "teildynamische Bonusrente - mögliche gesamte Rente monatlich: " +
                                              BT_AllgemeineFunktionen.KonvertToString(gesMonatlicheRenteZuBeginn, 2) +
                                              " EUR";
                }
                else if (hauptVers.IstDynamischeUeberschussrente_H())
                {
                    graph.GraphFarbe = BT_GraphFarbe.DimGray;
                    graph.GraphBeschriftung =
                        "dynamische Überschussrente - mögliche gesamte Rente monatlich zu Beginn: " +
                        BT_AllgemeineFunktionen.KonvertToString(gesMonatlicheRenteZuBeginn, 2) + " EUR";
                }
                BestueckeGraphWerte(graph, gesMonatlicheRente);
                _graphObj.Graphen.Add(graph);
            }

            // This second curve is decided independently of whether the first one was added.
            if (!hauptVers.IstVorteilsRente())
            {
                var gesMonatlicheRenteBLH =
                    _lebenprodukt.Verlauf.FirstOrDefault(
                        x =>
                        x.ArtID ==
                        BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_202 &&
                        x.UeberschussSatzTyp == BT_ST_Szenario.Hochrechnung);

                if (gesMonatlicheRenteBLH != null && gesMonatlicheRenteBLH.Verlaufseintrag.Count > 0)
                {
                    var graph = new BT_Graph();
                    var gesMonatlicheRenteZuBeginn = gesMonatlicheRenteBLH.Verlaufseintrag.First().Betrag;

                    if (hauptVers.IstTeildynamischeBonusrente_I())
                    {
                        graph.GraphFarbe = BT_GraphFarbe.DimGray;
                        graph.GraphBeschriftung = "dynamische Überschussrente - mögliche gesamte Rente monatlich zu Beginn: " +
                                                  BT_AllgemeineFunktionen.KonvertToString(gesMonatlicheRenteZuBeginn, 2) + " EUR";
                    }
                    else
                    {
                        graph.GraphFarbe = BT_GraphFarbe.Gold;
                        graph.GraphBeschriftung = "teildynamische Bonusrente - mögliche gesamte Rente monatlich: " +
                                                  BT_AllgemeineFunktionen.KonvertToString(gesMonatlicheRenteZuBeginn, 2) + " EUR";
                    }

                    BestueckeGraphWerte(graph, gesMonatlicheRenteBLH);
                    _graphObj.Graphen.Add(graph);
                }
            }
        }


        /// <summary>
        /// Adds the curve of the possible start pension if care is claimed in a given year, taken
        /// from series 129 of the projection scenario. The product is not null-checked, so callers
        /// must pass one. Unlike the other helpers, an existing series with no entries still
        /// produces an (empty) curve.
        /// </summary>
        private void BestueckeStartrenteGraph(BT_Produkt _lebenprodukt, BT_GraphObjekt _graphObj)
        {
            var gesMonatlicheRente =
                _lebenprodukt.Verlauf.FirstOrDefault(
                    x =>
                    x.ArtID ==
                    BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_129 &&
                    x.UeberschussSatzTyp == BT_ST_Szenario.Hochrechnung);

            if (gesMonatlicheRente != null)
            {
                var graph = new BT_Graph
                                {
                                    GraphFarbe = BT_GraphFarbe.IndianRed,
                                    Typ = BT_Graphtyp.Kurve
                                };
                graph.GraphBeschriftung =
                    "mögliche monatliche Startrente bei Ausübung der Pflegeoption im jeweiligen Jahr";
                BestueckeGraphWerte(graph, gesMonatlicheRente);
                _graphObj.Graphen.Add(graph);
            }
        }

        /// <summary>
        /// Decides whether the savings-phase section is shown at all. It is shown only for a
        /// fund-linked BT_Rente main insurance that is not a Zulagen or Basis pension, not
        /// occupational (bAV) and not an immediately starting pension. A null product or missing
        /// main insurance yields false.
        /// </summary>
        private static bool ExpanderVertragsverlaufAnsparphaseRentenphaseAnzeigen(BT_Produkt _lebenprodukt)
        {
            if (_lebenprodukt == null) return false;
            var hauptVers = _lebenprodukt.GetHauptVersicherung();
            if (hauptVers != null && hauptVers is BT_Rente && hauptVers.IstFondsgebunden())
            {
                if (hauptVers.IstZulagenRente() || hauptVers.IstBasisRente() || _lebenprodukt.IstBav())
                    return false;

                return !hauptVers.IstSofortbeginnend();
            }
            return false;
        }

        /// <summary>
        /// Appends the savings-phase expander to _kurzAusgabe only when the visibility check
        /// passes. The expander holds, in order, the guaranteed or premium-sum row, the total
        /// lump-sum row and the chart. The expander is created collapsed via ExpanderZu.
        /// </summary>
        public void ExpanderVertragsverlaufAnsparphase(BT_Produkt _lebenprodukt, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            if (ExpanderVertragsverlaufAnsparphaseRentenphaseAnzeigen(_lebenprodukt))
            {
                var expanderObjekt = new BT_ExpanderObjekt
                                         {
                                             AnzeigeText = "Vertragsverlauf in der Ansparphase",
                                             ExpanderZu = true
                                         };

                decimal? wert;
                wert = null;

                var hauptVers = _lebenprodukt.GetHauptVersicherung();
                // The visibility check already requires a main insurance, so this return only
                // guards against GetHauptVersicherung answering differently on a second call;
                // nothing is appended then.
                if (hauptVers == null) return;

                // For G tariffs or contracts with a safety concept, the guaranteed lump sum is
                // shown as text. It is computed up to the end of the call phase when one exists,
                // otherwise over the full term, and a missing year count becomes 0.
                if (hauptVers.IstGTarif() || hauptVers.HatSicherungskonzept())
                {
                    var kapiAbfUeberab = string.Empty;
                    if (hauptVers.HatAbrufphase())
                        kapiAbfUeberab = GarantierteKapitalabfindungAbrufphase(_lebenprodukt,
                                                                               hauptVers.GetAbrufphaseJahre() ?? 0);
                    else
                        kapiAbfUeberab = GarantierteKapitalabfindung(_lebenprodukt,
                                                                     hauptVers.DauerInJahren() ?? 0);
                    expanderObjekt.KindAusgabeObjekte.Add(
                        BT_BildschirmausgabeFabrik.Tabelle1Fett("garantierte Kapitalabfindung:",
                                                                kapiAbfUeberab, true, true));
                }
                else
                {
                    // Other contracts show the premium sum instead, and that value may be null
                    // when the insurance does not provide it.
                    wert = hauptVers.GetVersicherungssummeOderLeistungWert(
                        BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                    expanderObjekt.KindAusgabeObjekte.Add(
                        BT_BildschirmausgabeFabrik.Tabelle1Fett(
                            "Beitragssumme ohne Zusatzversicherungen:", wert,
                            true));
                }

                // {0} receives the growth-rate text from BT_WertsteigerungInfo, or an empty string
                // when none is available, leaving "von  % p.a:".
                var tText =
                    "gesamte Kapitalabfindung bei einer angenommenen Wertsteigerung von {0} % p.a:";
                if (hauptVers.HatAbrufphase())
                    tText =
                        "gesamte Kapitalabfindung zum Ende der flexiblen Abrufphase bei einer angenommenen Wertsteigerung von {0} % p.a:";

                var wsrate = string.Empty;
                var wstrate = BT_WertsteigerungInfo.Create(hauptVers);
                if (wstrate != null)
                    wsrate = wstrate.Text;

                // Called even without a call phase; GetAbrufphaseJahre then typically yields null,
                // which is passed as 0 years.
                var kapiAbfUeberUebAbBWR = GesamteKapitalabfindungAbrufphaseMitBwr(_lebenprodukt,
                                                                                                  hauptVers.
                                                                                                      GetAbrufphaseJahre() ??
                                                                                                  0,
                                                                                                  GetSzenario());

                expanderObjekt.KindAusgabeObjekte.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1(string.Format(tText, wsrate
                                                                      ),
                                                                   kapiAbfUeberUebAbBWR, true));

                var gr = new BT_GraphObjekt();
                gr.Titel = "Vertragsverlauf in der Ansparphase";
                gr.BeschriftungAchseX = "zurückgelegte Laufzeit in Jahren";
                // The Y-axis caption is split over two lines by the embedded NewLine.
                gr.BeschriftungAchseY = String.Format("Rückkaufswert /{0}Vertragsguthaben in EUR", Environment.NewLine);

                if (hauptVers.IstGTarif() || hauptVers.HatSicherungskonzept())
                {
                    // Series 5 is searched without a scenario filter, so the first matching entry
                    // of any scenario is used.
                    var gKapiAb =
                        _lebenprodukt.Verlauf.FirstOrDefault(
                            p =>
                            p.ArtID ==
                            BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5);
                    if (gKapiAb != null && gKapiAb.Verlaufseintrag.Count > 0)
                    {
                        var graph = new BT_Graph
                                        {
                                            GraphFarbe = BT_GraphFarbe.IndianRed,
                                            Typ = BT_Graphtyp.Linien
                                        };
                        graph.GraphBeschriftung = "garantierte Kapitalabfindung: ";
                        var versummeProzBeitrSumme =
                            hauptVers.GetVersicherungssummeOderLeistungWert(
                                BT_EnumVersicherungssummeOderLeistungErweitert.
                                    ProzentBeitragssumme);
                        // If the percentage is null, String.Format prints nothing, giving "  % der
                        // Versicherungssumme".
                        graph.GraphBeschriftung += String.Format("{0} % der Versicherungssumme",
                                                                 versummeProzBeitrSumme);
                        if (hauptVers.HatAbrufphase())
                            graph.GraphBeschriftung += " (Fälligkeit zum Ende der flexiblen Abrufphase)";
                        else
                            graph.GraphBeschriftung += " (Fälligkeit zum Rentenbeginn)";

                        // Draws a flat line at the last entry's amount across as many points as
                        // the series has. For example, 20 entries ending at 15000 give 20 points
                        // at 15000; a null last amount draws the line at zero.
                        BestueckeGraphMitKonstantemWert(graph, gKapiAb.Verlaufseintrag.Count,
                                                        gKapiAb.Verlaufseintrag[
                                                            gKapiAb.Verlaufseintrag.Count - 1].Betrag ??
                                                        decimal.Zero);
                        gr.Graphen.Add(graph);
                    }
                }
                // Surrender-value curves for the guaranteed, projected and current-projection
                // scenarios; each is silently skipped when its series is missing.
                BestueckeRKWGraph(_lebenprodukt, gr, BT_ST_Szenario.Garantiert,
                                  BT_GraphFarbe.Maroon);
                BestueckeRKWGraph(_lebenprodukt, gr, BT_ST_Szenario.Hochrechnung,
                                  BT_GraphFarbe.DimGray);
                BestueckeRKWGraph(_lebenprodukt, gr, BT_ST_Szenario.LaufendeHochrechnung,
                                  BT_GraphFarbe.Gold);

                var gesPraemiengezahlt =
                    _lebenprodukt.Verlauf.FirstOrDefault(
                        x =>
                        x.ArtID ==
                        BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerNettobeitraege_195 &&
                        x.UeberschussSatzTyp == BT_ST_Szenario.Hochrechnung);

                if (gesPraemiengezahlt != null)
                {
                    var graph = new BT_Graph
                                    {
                                        GraphBeschriftung = "Eingezahlte Beiträge",
                                        GraphFarbe = BT_GraphFarbe.Aqua
                                    };
                    // With a known term, term + 1 is passed as the upper bound, e.g. 30 years
                    // gives 31. This presumably caps the paid-in premium curve at the term's
                    // years.
                    if (hauptVers.DauerInJahren() != null)
                        BestueckeGraphWerteAbNullMitHoechstwert(graph, gesPraemiengezahlt,
                                                                hauptVers.DauerInJahren() + 1);
                    else
                        BestueckeGraphWerteAbNull(graph, gesPraemiengezahlt);
                    gr.Graphen.Add(graph);
                }

                // Min/max must be computed after every curve is added. Y then starts at zero and
                // the top gets 20 % headroom, e.g. a maximum of 50000 becomes 60000.
                gr.BestueckeMinMax();
                gr.MinY = decimal.Zero;
                gr.MaxY = gr.MaxY * (decimal)1.2;


                if (hauptVers.IstJuniorSchutzBriefEinVersorger())
                {
                    // The year in which the provider stops being co-insured is drawn as a vertical
                    // marker only when it is known.
                    var vjl =
                        _lebenprodukt.DauerVersorgungsphase(PartnerListe);
                    if (vjl != null)
                        gr.AddEinzelwertlinie(
                            BT_Achse.X,
                            "ab hier ist der Versorger nicht mehr mitversichert",
                            vjl,
                            BT_GraphFarbe.Orange
                            );
                }

                if (hauptVers.HatAbrufphase())
                {
                    // The call-phase marker sits at term minus call-phase years, e.g. a 30-year
                    // term with 5 call-phase years puts the line at year 25, where premium payment
                    // ends.
                    var dl = hauptVers.DauerInJahren();
                    var abjahre = hauptVers.GetAbrufphaseJahre();
                    if (dl != null && abjahre != null)
                        gr.AddEinzelwertlinie(
                            BT_Achse.X,
                            String.Format("ab hier flexible Abrufphase {0}- Beitragszahlung endet",
                                          Environment.NewLine), dl.Value - abjahre.Value,
                            BT_GraphFarbe.Orange);
                }

                var fs = string.Empty;
                // The footnote mentions dynamics only when the contract has dynamics that are
                // included in the projection; both other cases use the same plain text.
                if (hauptVers.HatDynamik())
                {
                    if (!hauptVers.DynamikHochrechung())
                    {
                        fs = "Alle Werte in dieser Graphik unter der Voraussetzung, " +
                             "dass die Beiträge in vereinbarter Höhe und Dauer eingezahlt wurden.";
                    }
                    else
                    {
                        fs = "Alle Werte in dieser Graphik unter der Voraussetzung, " +
                             "dass die Beiträge in vereinbarter Höhe und Dauer eingezahlt wurden - inkl. Dynamik.";
                    }
                }
                else
                {
                    fs = "Alle Werte in dieser Graphik unter der Voraussetzung, " +
                         "dass die Beiträge in vereinbarter Höhe und Dauer eingezahlt wurden.";
                }
                if (!string.IsNullOrEmpty(fs)) gr.Fussnoten.Add(fs);
                expanderObjekt.KindAusgabeObjekte.Add(gr);
                _kurzAusgabe.Add(expanderObjekt);
            }
        }

        /// <summary>
        /// Adds one surrender-value curve (series 8) for the given scenario, with points starting
        /// at zero. The label shows the series' own growth rate, or the text "&lt;Wert fehlt&gt;"
        /// when that rate is null. The product is not null-checked.
        /// </summary>
        public void BestueckeRKWGraph(BT_Produkt _lebenprodukt, BT_GraphObjekt _graphObj
                                      , BT_ST_Szenario _szenario, BT_GraphFarbe _farbe)
        {
            var rkw =
                _lebenprodukt.Verlauf.FirstOrDefault(
                    x =>
                    x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 &&
                    x.UeberschussSatzTyp == _szenario);
            if (rkw != null)
            {
                var graph = new BT_Graph {GraphFarbe = _farbe};
                var wsrate = rkw.Wertsteigerung;
                var wsr = "<Wert fehlt>";
                if(wsrate != null)
                {
                    wsr = wsrate.ToString();
                }

                graph.GraphBeschriftung = "Verlauf des Rückkaufswertes (Vertragsguthaben) in EUR bei " + wsr + " % p.a.";
                BestueckeGraphWerteAbNull(graph, rkw);
                _graphObj.Graphen.Add(graph);
            }
        }

        /// <summary>
        /// Builds the output blocks for the contract summary. It returns null rather than an empty
        /// list when the product, its main insurance or VersichertePerson is missing, so callers
        /// must check for null.
        /// </summary>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeNFVAusgabe(BT_Produkt _produkt)
        {
            if (_produkt == null)
                return null;
            var hauptVers = _produkt.GetHauptVersicherung();
            if (hauptVers == null)
                return null;
            if (VersichertePerson == null)
                return null;
            var ausgabeListe = new List<BT_AusgabeObjekt>();

            // The blocks are added in a fixed order: premium deposit, premium sum, monthly gross
            // premium, daily sickness benefit premium of TAA's health product, survival benefit,
            // death benefit.
            BausteinBeitragsdepoteinzahlung(ausgabeListe, _produkt);

            BausteinBeitragssumme(ausgabeListe, hauptVers);

            BausteinBruttobeitragMonat(ausgabeListe, hauptVers.GewuenschteZahlungsweise, _produkt);

            BausteinKrankenTagegeldBeitrag(ausgabeListe, TAA.GetKrankenProdukt());

            BausteinBeiErleben(ausgabeListe, _produkt);

            BausteinBeiTod(ausgabeListe, _produkt);

            return
                ausgabeListe;
        }

        /// <summary>
        /// Adds the survival-benefit block: a blank line, a heading with the growth-rate text, then
        /// four rows. These are the guaranteed maturity value in bold, the possible fund maturity
        /// value, surpluses and the possible total. The main insurance is not null-checked; this
        /// relies on ErzeugeNFVAusgabe having checked it.
        /// </summary>
        private void BausteinBeiErleben(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            var hauptVers = _produkt.GetHauptVersicherung();


            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(
                "bei Erleben ",
                BausteinTextMitWertsteigerung(hauptVers, 1)));

            // A missing term is treated as 0 years for the guaranteed and fund values.
            var laufzeit = hauptVers.DauerInJahren() ?? 0;
            var gkfa = GarantierteKapitalabfindung(_produkt, laufzeit);
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantiert bei Ablauf",
                                                                  gkfa, true));

            // The fund, surplus and total rows use the scenario from GetSzenario, while the
            // guaranteed row does not depend on any scenario.
            var kapAbFgW = KapitalabfindungAusFondsguthaben(_produkt, laufzeit,GetSzenario());

            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche Ablaufleistung",
                                                                        kapAbFgW, true));

            var kapAbfTU = KapitalabfindungAusUeberschuessen(_produkt, GetSzenario());
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Überschüsse", kapAbfTU,
                                                                        true));

            var gesKapiAb = GesamteKapitalabfindungMitBwr(_produkt, GetSzenario(), laufzeit);
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche gesamte Ablaufleistung", gesKapiAb, true));
        }

        #endregion
    }
}
