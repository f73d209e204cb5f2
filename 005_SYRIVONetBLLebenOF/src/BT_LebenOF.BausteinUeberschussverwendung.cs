/*
 * Builds screen-output rows and chart points for life-insurance products. Each Baustein method
 * appends BT_AusgabeObjekt rows, made by the BT_BildschirmausgabeFabrik factory, to a list the
 * caller passes in, so the caller's call order sets the order of blocks on screen. The graph
 * methods turn a BT_Verlauf's entries, or a constant, into x/y pairs on a BT_Graph, using each
 * entry's position as x. Several blocks read the main insurance from GetHauptVersicherung and pick
 * texts from its tariff flags. The surplus block also reads TAA.GetLebenProdukte,
 * VersichertePerson and AktuellerBenutzer, and calls SetzeFondsBezeichnungen before it prints fund
 * names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using Bildschirmausgabe = SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// SYRIVO Leben OF
    /// </summary>
    public partial class BT_LebenOF :
      BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Adds a single two-column row for the condition of the given elementary product and
        /// person; a null product adds nothing.
        /// </summary>
        private void BausteinZuschlag(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _ep, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKonditionBasis _artID, List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _kurzAusgabe)
        {
            if (_lebenProdukt != null)
            {
                // The lambda is run at once. It turns the untyped result of
                // GetElementarProduktKondition into a Tuple<string,string>, or into null when the
                // result is of any other type.
                var tupleErgebnis = (new System.Func<Tuple<string, string>>(() =>
                {
                    var retObj = _lebenProdukt.GetElementarProduktKondition(_ep, _person, _artID);
                    return (Tuple<string, string>)(retObj is Tuple<string, string> ? retObj : default(Tuple<string, string>));
                }))();
                // A null or wrongly typed result adds no row, so the caller cannot tell it apart
                // from a product without this condition.
                if (tupleErgebnis != null)
                {
                    //1=Artikel, 2=Ergänzungstext, Tracker 6298
                    string sZuschlag = tupleErgebnis.Item1;
                    string sZuschlagErgzText = tupleErgebnis.Item2;
                        // The first item goes in the left-aligned column and the supplement text
                        // goes right-aligned.
                        _kurzAusgabe.Add(
                                         Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1Normal(

                                             sZuschlag,
                                             sZuschlagErgzText,
                                             _ausrichtung1: HorizontaleAusrichtung.Linksbuendig,
                                             _ausrichtung2: HorizontaleAusrichtung.Rechtsbuendig));
                }
            }
        }

        /// <summary>
        /// Besetzung eines Graphen mit den Wert eines Verlaufs (basiert auf einem errechneten Verlauf)
        /// </summary>
        /// <param name="_graph"></param>
        /// <param name="_verlauf"></param>
        public void BestueckeGraphWerte(BT_Graph _graph, SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf _verlauf)
        {
            // A missing graph or history adds no points.
            if (_verlauf == null || _graph == null)
                return;

            // i runs only below Count, so ElementAtOrDefault always returns the stored entry; the
            // null check below catches entries that are themselves null.
            for (int i = 0, iMax = _verlauf.Verlaufseintrag.Count; i < iMax; i++)
            {
                var verlaufsEintrag = _verlauf.Verlaufseintrag.ElementAtOrDefault(i);

                if (verlaufsEintrag != null)
                {
                    // Only a null Betrag is skipped; a Betrag of 0 is still plotted. A skipped
                    // entry leaves a gap, because x comes from the position and not from a running
                    // count.
                    decimal? wert = verlaufsEintrag.Betrag;
                    // nur Werte anzeigen, die ungleich Null
                    if (wert.HasValue)
                    {
                        // Wert
                        decimal y_woBetrag = wert.Value;
                        // Index ist x-Wert
                        decimal x_woBetrag = i + 1;
                        // x is one-based here: the third entry with Betrag 500 becomes the point
                        // (3, 500). BestueckeGraphWerteAbNullMitHoechstwert uses zero-based x
                        // instead.
                        _graph.addWerte(x_woBetrag, y_woBetrag);
                    }
                }
            }
        }

        /// <summary>
        /// Besetzung eines Graphen mit konstantem Wert, der in keinem Verlauf vorkommt
        /// </summary>
        /// <param name="_graph"></param>
        /// <param name="_anz"></param>
        /// <param name="_wert"></param>
        public void BestueckeGraphMitKonstantemWert(BT_Graph _graph, int _anz, decimal _wert)
        {
            // _anz of zero or less adds no points.
            if (_graph == null)
                return;

            // Example: _anz 3 and _wert 100 add (1,100), (2,100) and (3,100), which lines up with
            // the one-based x of BestueckeGraphWerte.
            for (int i = 0; i < _anz; i++)
            {
                // Wert
                decimal y_woBetrag = _wert;
                // Index ist x-Wert
                decimal x_woBetrag = i + 1;
                _graph.addWerte(x_woBetrag, y_woBetrag);
            }
        }

        /// <summary>
        /// Besetzung eines Graphen mit den Wert eines Verlaufs (basiert auf einem errechneten Verlauf) jedoch nur ab dem Wert 0.
        /// Die x-Achse stellt die Laufzeit des Vertrages in Jahren dar!
        /// </summary>
        /// <param name="_graph"></param>
        /// <param name="_verlauf"></param>
        public void BestueckeGraphWerteAbNull(BT_Graph _graph, SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf _verlauf)
        {
            // Passes null as the limit, so every entry of the history is plotted.
            BestueckeGraphWerteAbNullMitHoechstwert(_graph, _verlauf, null);
        }

        /// <summary>
        /// Besetzung eines Graphen mit den Wert eines Verlaufs (basiert auf einem errechneten Verlauf) jedoch nur ab dem Wert 0
        /// Die x-Achse stellt die Laufzeit des Vertrages in Jahren dar!
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="verlauf"></param>
        /// <param name="hoechstAnzahl">Anzahl der Werte, die auf die x-Achse gesetzt werden. Wird ein Wert angegeben, wird nur bis zu diesem Werteumfang gezeichnet.</param>
        public void BestueckeGraphWerteAbNullMitHoechstwert(BT_Graph graph, SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf verlauf,
            int? hoechstAnzahl = null)
        {
            // A missing graph or history adds no points.
            if (verlauf == null || graph == null)
                return;

            // The limit only takes effect when it is non-negative and smaller than Count. Example:
            // with 40 entries, a limit of 25 plots entries 0 to 24; a limit of 50 or -1 plots all
            // 40.
            int max = verlauf.Verlaufseintrag.Count;
            if (hoechstAnzahl.HasValue && verlauf.Verlaufseintrag.Count > hoechstAnzahl.Value && hoechstAnzahl.Value >= 0)
            {
                max = hoechstAnzahl.Value;
            }

            // A limit of 0 plots nothing.
            for (int i = 0; i < max; i++)
            {
                var verlaufsEintrag = verlauf.Verlaufseintrag.ElementAtOrDefault(i);
                if (verlaufsEintrag != null)
                {
                    decimal? wert = verlaufsEintrag.Betrag;

                    if (wert.HasValue)
                    {
                        // x is the zero-based index, so the first entry sits at x = 0, unlike the
                        // other two graph methods. A null Betrag leaves a gap at that x.
                        graph.addWerte(i, wert.Value);
                    }
                }
            }
        }

        /// <summary>
        /// hinweis bei doppelinvest
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_elementarProdukt"></param>
        public void BausteinHinweisGarantierenteKannSteigen(List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elementarProdukt)
        {
            // The note is only added for products that IstDoppelInvestSofortRente reports; any
            // other product adds nothing.
            if (_elementarProdukt.IstDoppelInvestSofortRente())
            {
                // The two headline rows are static text split over two lines. The first line keeps
                // its trailing spaces exactly as given.
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFettNormal("", "Die Gewinnrente kann im Rentenbezug                  "));
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFettNormal("", "steigen, gleich bleiben oder jährlich"));
                // The amount is read from the LebenElementarProduktHV member, not from
                // _elementarProdukt. It is formatted with N2 in the current culture, so 1234.5
                // becomes "1,234.50" or "1.234,50".
                var maxMinderung = "" + LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.MaxMinderungAnfangsrente).ToString("N2");
                // Builds the sentence "um maximal <amount> EUR fallen." from three parts.
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextMitVariable("um maximal ", maxMinderung, " EUR fallen."));
            }
        }

        /// <summary>
        /// Baustein garantierte Erlebensfallleistung
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_lebenProdukt"></param>
        public void BausteinGarantierteErlebensfallleistung(List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            // A null product adds no rows.
            if (_lebenProdukt == null) return; // kann unter gewissen Umständen null sein

            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt lebenElementarProduktHv = _lebenProdukt.GetHauptVersicherung();
            // Without a main insurance nothing is shown.
            if (lebenElementarProduktHv == null) return;

            // Only InvestGarant main insurances get this block; all other tariffs add nothing.
            if (lebenElementarProduktHv.IstInvestGarant())
            {
                string garantierteKapitalabfindung; string garantierteRente;

                // With an Abrufphase, both values come from the Abrufphase helpers with argument
                // 0.
                if (lebenElementarProduktHv.HatAbrufphase())
                {
                    garantierteKapitalabfindung = GarantierteKapitalabfindungAbrufphase(_lebenProdukt, 0);
                    garantierteRente = GarantierteRenteAbrufphase(_lebenProdukt, 0);
                }
                else
                {
                    // Without an Abrufphase, the lump sum is taken at the contract duration in
                    // years; a missing duration becomes 0. The monthly pension is turned into text
                    // with 2 decimals.
                    garantierteKapitalabfindung = GarantierteKapitalabfindung(_lebenProdukt, lebenElementarProduktHv.DauerInJahren() ?? 0);
                    garantierteRente = BT_AllgemeineFunktionen.KonvertToString(GarantierteRenteMonatlich(lebenElementarProduktHv), 2);
                }

                // One blank line, then two rows with the label on the left and the amount on the
                // right.
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("garantierte Erlebensfallleistung", garantierteKapitalabfindung, _ausrichtung1: HorizontaleAusrichtung.Linksbuendig, _ausrichtung2: HorizontaleAusrichtung.Rechtsbuendig));
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("garantierte monatliche Rente", garantierteRente, _ausrichtung1: HorizontaleAusrichtung.Linksbuendig, _ausrichtung2: HorizontaleAusrichtung.Rechtsbuendig));
            }
        }

        /// <summary>
        /// Baustein Überschussverwendung
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_lebenProdukt"></param>
        public void BausteinUeberschussverwendung(List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _zv = null)
        {
            // Neither _lebenProdukt nor its main insurance is null-checked, so callers must pass a
            // product that has a main insurance.
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt lebenElementarProduktHv = _lebenProdukt.GetHauptVersicherung();
            SYRIVO.Net.DM.Bipro.Partner.BT_Person person = VersichertePerson;
            // The column label for the rows below depends on the tariff: pension tariffs show "vor
            // Rentenbeginn:" and all others show "Hauptversicherung:".
            string spalteUeberschrift = lebenElementarProduktHv.IstRententarif() ?
                                "vor Rentenbeginn:" :
                                "Hauptversicherung:";

            // The blank line and the heading are always added. A Kapitalisierungstarif gets the
            // shorter heading without "/Investmentanlage".
            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            if (lebenElementarProduktHv.IstKapitalisierungstarif())
            {
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("Überschussverwendung"));
            }
            else
            {
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("Überschussverwendung/Investmentanlage"));
            }

            // For immediately starting contracts the whole surplus-info part is skipped, but the
            // later sections are still evaluated.
            if (!lebenElementarProduktHv.IstSofortbeginnend())
            {
                    // A null surplus info leads to the Konzept-tarif check below instead of the
                    // three surplus branches.
                    var ueberschussInfo = BT_UeberschussInfo.Create(lebenElementarProduktHv);
                    if (ueberschussInfo != null)
                    {
                        // Wenn Überschuss-Info dem Wert "IstInvestbonus" entspricht:
                        if (ueberschussInfo.Schluessel == BT_UeberschussInfo.Investbonus.Schluessel)
                        {
                            // Without a portfolio the Investbonus branch adds no row.
                            var portfolio = lebenElementarProduktHv.GetInvestmentanlagePortfolio();
                            if (portfolio != null)
                            {
                                // dies setzt im gesamten Vertrag die richtigen Fondsbezeichnung(en) (nach Geschäftsvorfall)
                                SetzeFondsBezeichnungen(_lebenProdukt, lebenElementarProduktHv, null, AktuellerBenutzer);

                                // SetzeFondsBezeichnungen has just run, so the row below uses the
                                // fund names it sets. Whether surplus may be invested decides if
                                // the surplus text is placed before the fund name.
                                if (AnlageDerUeberschuesseErlaubt(_lebenProdukt))
                                {
                                    // Example: surplus text "A" and portfolio "B" give "A mit
                                    // Anlage im B".
                                    string fonds = $"{ueberschussInfo.TextFuerBildschirmausgabe} mit Anlage im {portfolio.Bezeichnung}";
                                    _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23(spalteUeberschrift, fonds));
                                }
                                else
                                {
                                    _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23(spalteUeberschrift, portfolio.Bezeichnung));
                                }
                            }
                        }
                        // Wenn Überschuss-Info der Indexpartizipation entspricht:
                        else if (ueberschussInfo.Schluessel == BT_UeberschussInfo.Indexpartizipation.Schluessel)
                        {
                            // Without index-participation info no row is added for this key.
                            var index = BT_IndexbeteiligungInfo.Create(lebenElementarProduktHv);
                            if (index != null)
                            {
                                // The percentage is index.Text as it stands, so a Text of "80"
                                // gives "<surplus text> zu 80 %".
                                string sParticipation = $"{ueberschussInfo.TextFuerBildschirmausgabe} zu {index.Text} %";
                                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23(spalteUeberschrift, sParticipation));
                            }
                        }
                        else
                        {
                            // For all other keys, a Kapitalisierungstarif shows the plain surplus
                            // text in a full-width table with an empty second column and no column
                            // label. Every other tariff uses the narrow table with the label.
                            _ausgabeListe.Add(lebenElementarProduktHv.IstKapitalisierungstarif()
                                                  ? Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelle(ueberschussInfo.Text, string.Empty)
                                                  : Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23(spalteUeberschrift,
                                                                                                                     ueberschussInfo.Text));
                        }

                        // Create is called twice, once to test for null and once to read GuiText.
                        // The row has an empty label, so it sits under the surplus row.
                        if (BT_GarantiefondsInfo.Create(lebenElementarProduktHv) != null)
                        {
                            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23(String.Empty, BT_GarantiefondsInfo.Create(lebenElementarProduktHv).GuiText));
                        }
                        // The Wertsicherung block is appended only when surplus info exists, after
                        // whichever surplus row was chosen.
                        BausteinWertsicherung(_ausgabeListe, lebenElementarProduktHv);
                    }
                    else if (lebenElementarProduktHv.IstKonzeptTarif())
                    {
                        // schlussbonus
                        _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23(spalteUeberschrift, "Schlussbonus"));
                    }
            }

            // Tracker 5108 Baustein ZV belegen (konnte vorher mit "null" genutzt werden und gab Objektreferenz Fehler)
            if (_zv != null)
            {
                // The text is built from _lebenProdukt; _zv only decides whether this row appears.
                string version = UeberschussVerwendungVorLeistungZvsAsString(_lebenProdukt, true);
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Zusatzversicherung:", version));
            }

            // The products from TAA are read whether or not the main product was shown above.
            var lebenProdukte = TAA.GetLebenProdukte();

            // The Pflege row can only appear when there is more than one product.
            if (lebenProdukte.Count > 1)
            {
                // The first product with Pflegeabsicherung for the insured person is used. The
                // null-conditional call leaves its main insurance null when no product matches.
                var lebenProduktZVsMitMarkierung = lebenProdukte.FirstOrDefault(_pr => _pr.HatPflegeabsicherung(person));
                var lebenElemProduktZVsMitMarkierung = (lebenProduktZVsMitMarkierung)?.GetHauptVersicherung();

                // Tracker 5108 Masterbausteine entsprechend kundenkonforme Texte/Begriffe
                //   Risikoversicherung
                if (lebenElementarProduktHv.IstRisikoversicherung() || lebenElementarProduktHv.IstSbu())
                {
                    // Reached only when the main insurance is a risk tariff or IstSbu, and only
                    // when both the marked product and its main insurance exist.
                    if (lebenProduktZVsMitMarkierung != null && lebenElemProduktZVsMitMarkierung != null)
                    {
                        // A marked product without surplus info adds no Pflege row.
                        var ueberschussInfoZVsMitMarkierung = BT_UeberschussInfo.Create(lebenElemProduktZVsMitMarkierung);
                        if (ueberschussInfoZVsMitMarkierung != null)
                        {
                            // Wenn Überschuss-Info dem Wert "IstInvestbonus" entspricht:
                            if (ueberschussInfoZVsMitMarkierung.Schluessel == BT_UeberschussInfo.Investbonus.Schluessel)
                            {
                                // Mirrors the Investbonus branch for the main insurance, but uses
                                // the fixed label "Pflegeversicherung:".
                                var portfolio = lebenElemProduktZVsMitMarkierung.GetInvestmentanlagePortfolio();
                                if (portfolio != null)
                                {
                                    // dies setzt im gesamten Vertrag die richtigen Fondsbezeichnung(en) (nach Geschäftsvorfall)
                                    SetzeFondsBezeichnungen(lebenProduktZVsMitMarkierung, lebenElemProduktZVsMitMarkierung, null, AktuellerBenutzer);

                                    // The permission is checked on _lebenProdukt, while the
                                    // portfolio and the surplus text come from the marked product.
                                    if (AnlageDerUeberschuesseErlaubt(_lebenProdukt))
                                    {
                                        string fonds = $"{ueberschussInfoZVsMitMarkierung.TextFuerBildschirmausgabe} mit Anlage im {portfolio.Bezeichnung}";
                                        _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Pflegeversicherung:", fonds));
                                    }
                                    else
                                    {
                                        _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Pflegeversicherung:", portfolio.Bezeichnung));
                                    }
                                }
                            }
                            else
                            {
                                // Every key other than Investbonus, including Indexpartizipation,
                                // shows only the plain surplus text here.
                                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Pflegeversicherung:", ueberschussInfoZVsMitMarkierung.Text));
                            }
                        }
                    }
                }
            }
            // Tracker 6900: hier nach RB
            if (lebenElementarProduktHv.IstRententarif())
            {
                // ggf. Ueberschussinfo nach RB
                if (BT_UeberschussInfo.CreateNachRentenbeginn(lebenElementarProduktHv) != null)
                {
                    string spalteUeberschriftRB = "nach Rentenbeginn:";
                    // Pension tariffs get a second row for the time after annuity start when such
                    // info exists. CreateNachRentenbeginn is called twice, the second time to read
                    // the text.
                    _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.TextTabelleSchmal23(spalteUeberschriftRB, BT_UeberschussInfo.CreateNachRentenbeginn(lebenElementarProduktHv).TextFuerBildschirmausgabe));
                }
            }
        }

        /// <summary>
        /// Baustein beiSchwereErkrankung
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_hv"></param>
        public void BausteinSchwereErkrankung(List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _hv)
        {
            // A missing main insurance or a missing list adds nothing.
            if (_hv == null)
                return;

            if (_ausgabeListe == null)
                return;

            // The premium flag is read once and controls both the extra service headlines and the
            // second capital row.
            bool ist1KEPremium = _hv.IstNESPremium();
            // The sum insured is shown both as the single payment and, for premium, as the second
            // payment, with the same amount.
            decimal garantierteSummeKapitalleistung = _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);

            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei schwerer Erkrankung"));
            // The number of triggers is fixed text and is not read from the product.
            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("50 Leistungsauslöser"));

            // Wenn Kinder in den 1KE Schutz aufgenommen werden können (Text) [NES Kids existiert nicht mehr]
            if (_hv.IstNESK())
            {
                // The children headline depends only on IstNESK and is independent of the premium
                // flag.
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("mit erweitertem Schutz für Kinder"));
            }

            if (ist1KEPremium)
            {
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("mit Assistance-Leistungen"));
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("mit SofortHilfe"));
            }
            // This overload takes the decimal directly, so any formatting is done in the factory.
            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("einmalige garantierte Kapitalleistung", garantierteSummeKapitalleistung));

            if (ist1KEPremium)
            {
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("+ 2. garantierte Kapitalleistung bei weiterer Erkrankung", garantierteSummeKapitalleistung));
            }

            // Wenn Beitragstarif
            if (_hv.HatBeitragsabzug() == false)
            {
                // "+ Überschuss" is shown only for tariffs without Beitragsabzug.
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("+ Überschuss"));
            }
        }

        /// <summary>
        /// Baustein beiTodNES
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_hv"></param>
        /// <param name="_vp"></param>
        public void BausteinBeiTodNES(List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _hv, SYRIVO.Net.DM.Bipro.Partner.BT_Person _vp)
        {
            // A missing person adds no rows. _hv is not checked and is passed on to
            // GarantierteTodesfallleistung.
            if (_vp == null)
                return;

            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));
            // The date used in the label is the person's birth date plus seven years. Without a
            // birth date, today's date is used instead.
            DateTime versorgtBis17;
            if (_vp != null && _vp.Geburtsdatum_DateTime.HasValue)
            {
                // Example: a person born on day D gives D plus seven years. AddYears moves 29
                // February to 28 February when needed.
                versorgtBis17 = _vp.Geburtsdatum_DateTime.Value.AddYears(7);
            }
            else
            {
                versorgtBis17 = DateTime.Today;
            }

            // A null age compares as false, so unknown ages go to the dated branch. The
            // birth-date-plus-seven date is used whenever the age is below 7.
            if (_vp.Lebensalter() >= 7 && _vp.Lebensalter().HasValue)
            {
                // From age 7 the death benefit is shown without a start date.
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("garantiert", GarantierteTodesfallleistung(_hv), _ausrichtung1: HorizontaleAusrichtung.Linksbuendig, _ausrichtung2: HorizontaleAusrichtung.Rechtsbuendig));
            }
            else
            {
                // ToShortDateString uses the current culture, so the date shows in the local
                // format in both rows below.
                string ab17Jahre = versorgtBis17.ToShortDateString();
                // The benefit is labelled as applying from that date, and a second row refers to
                // the conditions for the time before it.
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1("garantiert ab " + ab17Jahre, GarantierteTodesfallleistung(_hv), _ausrichtung1: HorizontaleAusrichtung.Linksbuendig, _ausrichtung2: HorizontaleAusrichtung.Rechtsbuendig));
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("bis " + ab17Jahre + " siehe § 1 der Bedingungen"));
            }

            // Wenn Investtarif, dann nicht "+ Überschuss" anzeigen
            if (_hv.HatBeitragsabzug() == false)
            {
                // As in BausteinSchwereErkrankung, the surplus note is shown only without
                // Beitragsabzug.
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("+ Überschuss"));
            }
        }

        /// <summary>
        /// Baustein beiVertragsablaufNES
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_hv"></param>
        public void BausteinBeiVertragsablaufNES(List<SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt> _ausgabeListe, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _hv)
        {
            // Investvariante endet ohne Mindestablaufleistung
            if (_hv.HatBeitragsabzug())
                return;

            // Ab hier folgt die Ausgabe, wenn keine Investtarif
            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            // The heading is only added after the Beitragsabzug check, so Invest variants get
            // neither the heading nor a value.
            _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftFett("bei Vertragsablauf"));

            #region Gesamte Ablaufleistung

            {

                // A missing duration becomes 0, so the surrender value is then requested for year
                // 0.
                int vertragsLaufzeit = _hv.DauerInJahren() ?? 0;

                // Die Ablaufleistung beim Konzepttarif
                string sAblaufleistungKonzept = GesamterRueckkaufswertInklBWR(_lebenProdukt, null, vertragsLaufzeit);

                // The label keeps this text when no projection rate exists.
                string bezeichnung = "mögliche Ablaufleistung";

                // Wenn eine Hochrechnung vorliegt, dann den Rechnungszins aus der Hochrechnung holen und anhängen
                if (_hv.Hochrechnungszins != null)
                {
                    // Footnote marker 1 is turned into superscript and appended to the label.
                    int quellenhinweis = 1;

                    // {1:0} prints the projection rate with no decimals, so a numeric 3.6 appears
                    // as "mögliche Ablaufleistung bei 4 %" followed by the superscript marker and
                    // ")".
                    bezeichnung = string.Format("{0} bei {1:0} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(quellenhinweis) + ")", bezeichnung, _hv.Hochrechnungszins);
                }

                // The row has the label on the left and the surrender value text on the right.
                _ausgabeListe.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1Normal(bezeichnung, sAblaufleistungKonzept, _ausrichtung1: HorizontaleAusrichtung.Linksbuendig, _ausrichtung2: HorizontaleAusrichtung.Rechtsbuendig));
            }

            #endregion
        }
    }
}
