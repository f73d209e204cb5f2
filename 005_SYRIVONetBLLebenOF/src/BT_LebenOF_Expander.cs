/*
 * Works out a risk class from the policyholder's questionnaire answers and turns it into display
 * items: a class image, a result heading and recommended tariff types, all appended to a shared
 * output list. ExpanderRisikoFinder asks ErmitteleRisikoklasse for the class and then calls
 * BildschirmausgabeRisikoFinderErgebnis, which computes it again and stores it on the policyholder
 * object. The result text reads the stored class, so it can differ from the image when no class
 * can be derived now but an older one is still stored. ExpanderVertragsverlaufRentenphase builds a
 * collapsible section with a pension-phase chart, an optional guarantee-period marker and
 * footnotes on capital, interest and taxation.
 */
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck
    {
        /// <summary>
        /// Ernittlung der Risikoklasse anhand der Antworten zum Risikofragebogen.
        /// </summary>
        /// <param name="_kurzAusgabe"></param>
        public void ExpanderRisikoFinder(List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            // Zugriff auf die erste Person mit dem Zugriff über Rolle VersicherungsNehmer
            BT_Person person = VersicherungsNehmerAlsPerson;

            // Ermittlung der Rishikoklasse aus den erfassten Fragen 
            BT_ST_Risikoklasse? risikoklasse = ErmitteleRisikoklasse(person);
            // Passed as the third constructor argument of every image item, so all five class
            // images and the fallback image share the same value.
            int abstand = 30;
            // A null class adds the combined image. The chain below matches none of its cases for
            // null, and ErmitteleRisikoklasse returns only null or one of the five listed values,
            // so exactly one image is added per call.
            if (risikoklasse == null)
                _kurzAusgabe.Add(new BT_GraphikObjekt(@"Res/RK1-5.png", 0, abstand));


            if (risikoklasse == BT_ST_Risikoklasse.Konvent)
            {
                _kurzAusgabe.Add(new BT_GraphikObjekt(@"Res/RK1.png", 0, abstand));
            }
            else if (risikoklasse == BT_ST_Risikoklasse.Konvent_72)
            {
                _kurzAusgabe.Add(new BT_GraphikObjekt(@"Res/RK2.png", 0, abstand));
            }

            else if (risikoklasse == BT_ST_Risikoklasse.Konvent_Dax)
            {
                _kurzAusgabe.Add(new BT_GraphikObjekt(@"Res/RK3.png", 0, abstand));
            }
            else if (risikoklasse == BT_ST_Risikoklasse.Konvent_Aktiv)
            {
                _kurzAusgabe.Add(new BT_GraphikObjekt(@"Res/RK4.png", 0, abstand));
            }
            else if (risikoklasse == BT_ST_Risikoklasse.Offensiv)
            {
                _kurzAusgabe.Add(new BT_GraphikObjekt(@"Res/RK5.png", 0, abstand));
            }

            // Zum Abgleich den ErgebnisText anzeigen
            BildschirmausgabeRisikoFinderErgebnis(_kurzAusgabe);
        }

        /// <summary>
        /// Walks person, first risk finder data, first question block and then its answered
        /// questions, returning null as soon as one of these is missing or the question list is
        /// empty. Otherwise the lowest answer value decides the class.
        /// </summary>
        public BT_ST_Risikoklasse? ErmitteleRisikoklasse(BT_Person _person)
        {
            if (_person == default(BT_Person))
                return null;

            // Only the first set of finder data is evaluated; any further sets are ignored.
            BT_RisikoklassenFinder risikoklassenfinder = _person.GetErsteRisikoklassenfinderdaten();
            // Wenn Risikoklassenfinder vorhanden ist
            if (risikoklassenfinder == null)
                return null;

            // Likewise only the first question block counts.
            BT_Fragenkomplex fragenkomplex = risikoklassenfinder.GetErstenFragekomplex();

            // Wenn Fragenkomplex vorhanden ist
            if (fragenkomplex == null)
                return null;

            // Ermittlung der Frage mit der schlechtesten Antwort
            IEnumerable<BT_FrageWertelisteMitGanzzahl> fragenlisteGef = fragenkomplex.GetAlleFrageWertelisteMitGanzzahlMitAntworten();

            // Zu überprüfen, ob Fragen und ihre Antworten im Objekt erfasst wurden
            if (fragenlisteGef.Count() == 0)
                return null;
            // Collects one answer per question. Questions whose value list is null or has no entry
            // contribute nothing, so they cannot lower the result.
            List<BT_TextMitGanzzahl> alleAntworten = new List<BT_TextMitGanzzahl>();
            foreach (BT_FrageWertelisteMitGanzzahl wertefrage in fragenlisteGef)
            {
                // wenn das Frageobjekt nicht null ist, ist die Wertelise befüllt
                if (wertefrage.AntwortWertelisteMitGanzzahl != null)
                {
                    // wenn es mehrere Antworten geben sollte, wird immer die erste herangenommen
                    BT_TextMitGanzzahl antwort = wertefrage.AntwortWertelisteMitGanzzahl.Listeneintrag.FirstOrDefault();
                    if (antwort != null)
                    {
                        // For example, answers with values 3, 2 and 5 give a minimum of 2 below,
                        // which maps to Konvent_72.
                        alleAntworten.Add(antwort);
                    }
                }
            }

            // Ermittlung des Wertes der schlechtesten Antwort, muss int? erhalten, da es  null sein kann
            int? minAntwortwert = alleAntworten.Min(_eintrag => _eintrag.Wert);

            // When the value stored on the person for this question compares equal to false, the
            // minimum is overwritten with 1, forcing Konvent whatever the other answers were.
            if (BT_SiebteFrageInfo.GetWert(BT_SiebteFrageInfo.ErsteJaNein.TechnischeIDFuerFrage, _person) == false)
            {
                minAntwortwert = 1;
            }

            // Ermittelter Antwortwert ist für die  Ermittlung der Risikoklasse wichtig.

            switch (minAntwortwert)
            {
                // Values 1 to 5 map in ascending order to the five classes; any other value,
                // including null, yields no class.
                case 1:
                    return BT_ST_Risikoklasse.Konvent;
                case 2:
                    return BT_ST_Risikoklasse.Konvent_72;
                case 3:
                    return BT_ST_Risikoklasse.Konvent_Dax;
                case 4:
                    return BT_ST_Risikoklasse.Konvent_Aktiv;
                case 5:
                    return BT_ST_Risikoklasse.Offensiv;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Funktion für den Bildschirmausgabe des Risikoklassenresultats.
        /// </summary>
        /// <returns></returns>
        private void BildschirmausgabeRisikoFinderErgebnis(List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            // Any exception is logged and swallowed. Items already appended before the failure
            // stay in the list, so the caller may receive a partial result.
            try
            {
                // With a null list both lookups are skipped and yield null, so the guard below
                // makes the whole method do nothing.
                BT_Versicherungsnehmer versicherungsNehmer = _kurzAusgabe != null ? TAA.Versicherungsnehmer : null;

                BT_Person versicherungsnehmerPerson = _kurzAusgabe != null ? VersicherungsNehmerAlsPerson : null;

                // Der Anbieter muss nicht zwingend gesetzt werden, da man in die Beratung auch ohne Vorgangsnummer starten kann
                if (_kurzAusgabe != null && versicherungsNehmer != null && versicherungsnehmerPerson != null)
                {
                    // Zu ermittelnde Risikoklasse setzen
                    var ermittelteRisikoklasse = ErmitteleRisikoklasse(versicherungsnehmerPerson);

                    // Wenn eine ermittelte Risikiklasse vorhanden ist.
                    if (ermittelteRisikoklasse.HasValue)
                    {
                        // Wenn die ermittelte Risikiklasse von der im Versicherungsnehmer gesetzten abweicht, dann wird sie übernommen und die ausgewählte Risikoklasse auf null gesetzt.
                        if (ermittelteRisikoklasse != versicherungsNehmer.RisikoklasseErmittelt)
                        {
                            // The new derived class replaces the stored one only when it differs.
                            // If no class can be derived now, the previously stored value is kept
                            // and is still shown below.
                            versicherungsNehmer.RisikoklasseErmittelt = ermittelteRisikoklasse;
                            // Resetting the selected class means a differing derived class
                            // discards any earlier manual choice.
                            versicherungsNehmer.RisikoklasseAusgewaehlt = null;
                        }
                    }

                    // Erst wenn die ermittelte Risikoklasse gesetzt ist, Beratungsergebnis hinzufügen.
                    if (versicherungsNehmer.RisikoklasseErmittelt != null)
                    {
                        // Die ergibnisvariable zusammensetzen
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        // Heading block: blank line, bold title, introductory sentence and another
                        // blank line before the class label.
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Ergebnis:"));
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Aufgrund Ihrer Antworten ergibt sich folgende Einstufung:"));
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                        // The stored class, not the freshly computed local value, is turned into
                        // the label text, so both paths above lead to the same display.
                        string risikoklasse = BT_EnumToString.Risikoklasse(versicherungsNehmer.RisikoklasseErmittelt);

                        // The class label is shown with a green background; the third argument is
                        // passed as null.
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe(risikoklasse, BT_Hintergrundfarbe.Gruen, null));
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        // Each case below appends a bold tariff name, a blank line, an explanation
                        // and another blank line.
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Wir empfehlen Ihnen somit Rentenversicherungen mit folgenden Eigenschaften:"));


                        if (versicherungsNehmer.RisikoklasseErmittelt != null && versicherungsNehmer.RisikoklasseErmittelt != null)
                        {
                            BT_ST_Risikoklasse? wert = versicherungsNehmer.RisikoklasseErmittelt;
                            switch (wert)
                            {
                                case BT_ST_Risikoklasse.Konvent:
                                    string konventionell = "Konventionelle Tarife mit konventioneller Überschussverwendung";
                                    string konventionellErlaeuterung =
                                        "Die im Beitrag enthaltenen Sparbeiträge und die Überschüsse werden konventionell (Kapitalbonus oder durch Beitragsabzug) angelegt.";

                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftFett(
                                            konventionell));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.Ueberschrift(
                                            konventionellErlaeuterung));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    break;

                                // Konvent_72 is the only case that recommends two tariff types,
                                // the Invest-Bonus tariffs followed by the Konzept tariffs.
                                case BT_ST_Risikoklasse.Konvent_72:
                                    string konventionell72 = "Konventionelle Tarife mit Invest-Bonus";
                                    string konventionell72Erlaeuterung =
                                        "Die im Beitrag enthaltenen Sparbeiträge werden konventionell, die Überschüsse in Fonds angelegt.";

                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftFett(
                                            konventionell72));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.Ueberschrift(
                                            konventionell72Erlaeuterung));

                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                                    string konzeptTarif = "Konzept-Tarife";
                                    string konzeptTarifErlaeuterung =
                                        "Beim Konzept-Tarif werden die im Beitrag enthaltenen Sparbeiträge und die Überschüsse in einer speziellen Kapitalanlage, bei der der gesetzlich maximal zulässige Aktienanteil weitgehend ausgeschöpft wird, angelegt.";

                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftFett(
                                            konzeptTarif));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.Ueberschrift(
                                            konzeptTarifErlaeuterung));

                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                                    break;

                                case BT_ST_Risikoklasse.Konvent_Dax:
                                    string konventionellDax = "DAX®-Rententarife";
                                    string konventionellDaxErlaeuterung =
                                        "Die im Beitrag enthaltenen Sparbeiträge werden konventionell, die Überschüsse in einer Partizipation an einem Aktienindex, angelegt.";

                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftFett(
                                            konventionellDax));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.Ueberschrift(
                                            konventionellDaxErlaeuterung));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    break;

                                case BT_ST_Risikoklasse.Konvent_Aktiv:
                                    string garantierteFonds = "InvestmentGarant-Tarife";
                                    string garantierteFondsErlaeuterung =
                                        "Die im Beitrag enthaltenen Sparbeiträge und die Überschüsse werden konventionell und in Fonds angelegt.";

                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftFett(
                                            garantierteFonds));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.Ueberschrift(
                                            garantierteFondsErlaeuterung));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    break;

                                case BT_ST_Risikoklasse.Offensiv:
                                    string fondsgebundene = "Fondsgebundene Tarife ohne Garantie";
                                    string fondsgebundeneErlaeuterung =
                                        "Die im Beitrag enthaltenen Sparbeiträge und die Überschüsse werden ausschließlich in Fonds angelegt.";

                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.UeberschriftFett(
                                            fondsgebundene));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    _kurzAusgabe.Add(
                                        BT_BildschirmausgabeFabrik.Ueberschrift(
                                            fondsgebundeneErlaeuterung));
                                    _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The failure is logged under BT_LogBereich.Anbindung and the method returns
                // normally.
                Log4BT.Fehler(BT_LogBereich.Anbindung, exception);
            }
        }

        /// <summary>
        /// Adds a collapsible "Vertragsverlauf im Rentenbezug" section with a chart when the
        /// display check passes. Nothing is added when that check fails, when the product has no
        /// main insurance, or when the main insurance counts as investment-oriented under
        /// IstInvestmentorientierteRente_R.
        /// </summary>
        public void ExpanderVertragsverlaufRentenphase(BT_Produkt _lebenprodukt, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            if (ExpanderVertragsverlaufAnsparphaseRentenphaseAnzeigen(_lebenprodukt))
            {
                BT_ExpanderObjekt expanderObj = new BT_ExpanderObjekt
                {
                    AnzeigeText = "Vertragsverlauf im Rentenbezug",
                    ExpanderZu = true
                };


                BT_GraphObjekt graphObj = new BT_GraphObjekt
                {
                    Titel = "Vertragsverlauf im Rentenbezug",
                    BeschriftungAchseX = "Dauer des Rentenbezugs in Jahren",
                    BeschriftungAchseY = "Rentenhöhe in EUR",
                };
                // The main insurance supplies the product type, guarantee period, call-off phase
                // and end age used below.
                BT_Elementarprodukt elementarprodukt = _lebenprodukt.GetHauptVersicherung();

                // Der VertragsverlaufRente ist für aufgeschob nach Umwandlung FRV nicht anzuzeigen. Wird hier gesondert gezeigt (siehe Grundinformationen)
                if (elementarprodukt != null && !elementarprodukt.IstInvestmentorientierteRente_R())
                {
                    // Vorteilsrente products get the start-pension series as their first curve;
                    // all others get the guaranteed-pension series.
                    if (elementarprodukt != null && elementarprodukt.IstVorteilsRente())
                    {
                        //Startrente
                        //Graph für garantierte Startrente
                        BestueckeStartrenteGraph(_lebenprodukt, graphObj);
                    }
                    else
                    {
                        //Total-Garantie-Rente
                        BestueckeGarRenteGraph(_lebenprodukt, graphObj);
                    }
                    // The total pension series is added in both cases, so the chart normally
                    // compares a guaranteed or start value with the total value.
                    BestueckeGesRenteGraph(_lebenprodukt, graphObj);
                    // After the range is computed from the series, the Y axis is pinned to start
                    // at 0 and its top is raised by 20 percent, e.g. a maximum of 500 becomes 600,
                    // leaving room above the highest curve.
                    graphObj.BestueckeMinMax();
                    graphObj.MinY = 0;
                    graphObj.MaxY = graphObj.MaxY * Convert.ToDecimal(1.2);
                    // Wenn das Produkt eine Rentengarantie aufweist, soll eine vertikale Linie bis zum Ablaufzeitpunkt gezogen werden
                    // Das wird eingeblendet, wenn es einen Graph gibt
                    if (elementarprodukt != null && elementarprodukt.HatRentengarantiezeit() && graphObj.Graphen.Count > 0)
                    {
                        // Es wird immer die gesamte RentengarantieZeit angezeigt. Quinquennium kann hier nicht zur Anwendung kommen, weil den Ablaufpunkt prüft
                        int? rentengarantieNrJahre = elementarprodukt.GetRentengarantiezeitInJahren();
                        // The marker is a vertical line at X equal to the guarantee years; because
                        // X counts pension years, a 10-year guarantee draws the line at 10.
                        if (rentengarantieNrJahre != null)
                        {
                            string beschriftungTxt = @"bis hier Renten-" + Environment.NewLine + @"garantiezeit";
                            graphObj.AddEinzelwertlinie(BT_Achse.X, beschriftungTxt, rentengarantieNrJahre.Value, BT_GraphFarbe.DunkelblauRGB_17_104_176);
                        }
                    }
                    // The footnote text switches to the call-off-phase wording when the product
                    // has such a phase.
                    string fussnoteIsAbfindung = @"Angenommes Kapital bei Rentenbeginn: ";
                    if (elementarprodukt.HatAbrufphase())
                    {
                        fussnoteIsAbfindung = @"Angenommes Kapital bei Rentenbeginn (zum Ende der flexiblen Abrufphase): ";
                    }
                    // A missing call-off phase length counts as 0 years for the capital
                    // calculation.
                    int anzahlJahreAbrufphase = elementarprodukt.GetAbrufphaseJahre() ?? 0;
                    // The capital amount comes from GesamteKapitalabfindungAbrufphaseMitBwr, using
                    // the call-off years and the scenario from GetSzenario, and is appended to the
                    // footnote text with the EUR suffix.
                    graphObj.Fussnoten.Add(fussnoteIsAbfindung + GesamteKapitalabfindungAbrufphaseMitBwr(_lebenprodukt, anzahlJahreAbrufphase, GetSzenario()) + @" EUR");

                    string fussnoteZinssatz = @"Gesamtverzinsung im Rentenbezug: {0} %";
                    // A missing rate becomes 0. N2 formats with two decimals, e.g. 2.5 becomes
                    // "2.50" with the current culture's decimal separator.
                    decimal teildyn = AnsammlungszinsTeildyn(false) ?? 0;
                    string satzTeildyn = teildyn.ToString(@"N2");
                    if (!string.IsNullOrEmpty(satzTeildyn))
                    {
                        graphObj.Fussnoten.Add(String.Format(fussnoteZinssatz, satzTeildyn));
                    }

                    string fussnoteSteuersatz = Environment.NewLine + @"Wenn die Rentenzahlung im Alter {0} beginnt, müssen {1} % der Rente mit dem individuellen Satz versteuert werden.";
                    int vertragsendalter = elementarprodukt.Endalter ?? 0;
                    // The taxable share from ErtragsanteilPrv for the end age is scaled to percent
                    // and truncated, not rounded, e.g. 0.185 gives 18. A missing end age is passed
                    // as 0.
                    int steuersatz = (int)Math.Truncate((BT_Steuergroessen.ErtragsanteilPrv(vertragsendalter) * 100));
                    graphObj.Fussnoten.Add(String.Format(fussnoteSteuersatz, vertragsendalter, steuersatz));

                    // The chart, with its footnotes and marker, is attached only if at least one
                    // series was added; otherwise the section is still appended but without the
                    // chart.
                    if (graphObj.Graphen.Count > 0)
                        expanderObj.KindAusgabeObjekte.Add(graphObj);
                    _kurzAusgabe.Add(expanderObj);
                }
            }
        }
        /// <summary>
        /// Adds the guaranteed monthly pension series, built from the medium-scenario entry of the
        /// possible monthly pension. Nothing is added when that entry is missing or has no points.
        /// </summary>
        private void BestueckeGarRenteGraph(BT_Produkt _lebenprodukt, BT_GraphObjekt _graphObj)
        {
            // If several entries match kind and scenario, only the first one is used.
            BT_Verlauf verlaufEintrag = _lebenprodukt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheMonatlicheRente_249 && x.UeberschussSatzTyp == BT_ST_Szenario.Mittel);
            if (verlaufEintrag != null && verlaufEintrag.Verlaufseintrag.Count > 0)
            {

                // The guaranteed curve is drawn in light grey.
                BT_Graph graphGa = new BT_Graph();
                graphGa.GraphFarbe = BT_GraphFarbe.HellgrauRGB190_190_195;

                // Die Kapitalabfindung muss aus dem ersten Verlaufeintrag entnommen werden
                BT_VerlaufsEintrag eintrag = verlaufEintrag.Verlaufseintrag.First();
                if (eintrag != null)
                {
                    // The label shows the amount of the first point formatted with two decimals,
                    // and BestueckeGraphWerte then fills the curve's points from the same entry.
                    graphGa.GraphBeschriftung = @"garantierte mtl. Rente inkl. Überschuss vor Rentenbeginn: " + BT_AllgemeineFunktionen.KonvertToString(eintrag.Betrag, 2) + @" EUR";
                    BestueckeGraphWerte(graphGa, verlaufEintrag);
                    _graphObj.Graphen.Add(graphGa);
                }
            }
        }
    }
}
