/*
 * Builds the product comparison output, a list of display objects for the screen, for up to three
 * pension products: private pension, basis pension and subsidy pension. ErzeugeAusgabeTabProdukt
 * gets the calculators in sorted order and passes them to AddAusgabeFuerProduktvergleich. That
 * method counts the calculators that cannot calculate and adds a heading for each one. It also
 * checks whether the subsidy product is overpaid, then hands one or two blocks to the two builder
 * methods. ErzeugeAusgabeFuerEinProdukt lays out a single product in one column, and
 * ErzeugeAusgabeFuerZweiProdukte puts two products side by side. The overpaid flag, set once per
 * call, controls a superscript mark on the subsidy net pension and a closing footnote.
 */
namespace SYRIVO.Net.BL.RentenKompassOF
{
    #region Using-Direktiven

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenOF;
    using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
    using SYRIVO.Net.BL.RentenKompass;
    using SYRIVO.Net.BL.CytaVio;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.Global.Meldung;

    #endregion

    /// -------------------------------------------------------------
    /// <summary>
    /// Klassendeklaration BT_RentenKompassOF.
    /// </summary>
    /// ------------------------------------------------------------- 
    public partial class BT_RentenKompassOF : BT_RentenKompass, IBT_Oberflaechensteuerung, IBT_Zentator, IBT_Druck
    {
        #region Methoden

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Erzeuge Ausgabe für den Produktvergleich
        /// </summary>
        /// -----------------------------------------------------------------------------
        private List<BT_AusgabeObjekt> ErzeugeAusgabeTabProdukt()
        {
            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>();
            // Copies the current document requests into a new list before sorting and building the
            // output. Afterwards the property is set back to this copy, so entries added to or
            // removed from the collection during those calls do not stay. Only references are
            // copied, so changes made to the entry objects themselves are kept.
            BT_List<BT_Dokumentanforderung> _tempList = new BT_List<BT_Dokumentanforderung>();
            _tempList.AddRange(this.Daten.Dokumentanforderung);

            // The order returned here decides the layout: the first tuple is always shown as the
            // main suggestion and any others as further suggestions. The output methods here do
            // not read the decimal? half of each tuple.
            List<Tuple<BT_LebenOF, decimal?>> _rechner = this.SortiereProdukte();

            this.AddAusgabeFuerProduktvergleich(_rechner, ausgabe);

            // Sets the property to the copied list taken before the output was built.
            Daten.Dokumentanforderung = _tempList;
            return ausgabe;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Befüll die Bildschirmausgabe abhängig von der Anzahl der vorhandenen Produkten
        /// </summary>
        /// <param name="rechner">Rechner, je gefundenem Produkt</param>
        /// <param name="ausgabe">Bildschirmausgabe, welche befüllt wird</param>
        /// -----------------------------------------------------------------------------
        private void AddAusgabeFuerProduktvergleich(List<Tuple<BT_LebenOF, decimal?>> rechner, List<BT_AusgabeObjekt> ausgabe)
        {
            // Counts, from 0 to 3, how many of the private, basis and subsidy calculators cannot
            // calculate. The switch below turns this count into the number of products shown.
            int anzahlFehlerhafterRechner = 0;
            bool istZulagenrenteUeberzahlt = false; // wird im geförderte abschnitt gesetzt, da die ZR immer an der 2ten stelle ist.

            // Each calculator that cannot calculate adds its own heading at the top, so the user
            // sees why a product is missing before any product block.
            if (!this.KannPrivatRenteRechnen) 
            {
                anzahlFehlerhafterRechner++; 
                ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die PrivatRente wurde nicht gerechnet."));
            }
            if (!this.KannBasisRenteRechnen)
            { 
                anzahlFehlerhafterRechner++; 
                ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die BasisRente wurde nicht gerechnet."));
            }
            if (!this.KannZulagenRenteRechnen)
            {
                anzahlFehlerhafterRechner++;
                ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Derzeit stehen keine Tarife in der ZulagenRente zur Verfügung!"));
            }
            else
            {
                // Schauen, ob der ZulagenRente-Rechner das Geförderte- oder Ungeförderte Produkt gerechnet hat
                BT_Produkt _produkt = this.GetZulagenProdukt();
                // The overpaid check runs only if the subsidy calculator can calculate and a
                // subsidy product exists. Without that product the flag stays false, and no
                // product is marked and no footnote is added.
                if (_produkt != null)
                {
                    // VORSORGEFAHL GEFÖRDERT + UNGEFÖRDERT BAUSTEINE ERMITTLEN //
                    var bausteine = this.ZulagenRechner.WandelBiproLebenProdukteInVersorgungsbausteine(
                        new string[] { _produkt.ID },
                        BT_ST_Versorgungsart.Alter,
                        BT_ST_Zahlungsweise.Jaehrlich_1);

                    // The single product ID is converted into provision building blocks for age
                    // provision with yearly payment. More than one block sets the flag; null or a
                    // single block leaves it false.
                    if (bausteine != null && bausteine.Count > 1)
                    {
                        // gefordert -> Wir haben einen zusätzlichen geförderten, 2ten VS-Fall. Der nicht geförderte Fall kann nicht dabei
                        // sein, da ein Produkt so gestaltet ist, dass ALLE Bausteine geförderte oder alle ungeförderte Bausteine sind.
                        //
                        // Falsch: Annahme von oben ist falsch, es gibt gemischte Produkte.
                        // Beispiel: ein geförderter Hip und ein ungeförderter RUP...
                        // Siehe Bug: 0068396: [PP12.3u-OF] Beratung ZulagenRente - Ausgabe Übersicht /Vorschlag wird nach Produkt sortiert.
                        istZulagenrenteUeberzahlt = true;
                    }
                }
            }

            // Example: only the basis pension fails, so the count is 1 and two products are shown.
            // rechner[0] comes first, then a blank line, then rechner[1] as a further suggestion.
            // The list must hold at least as many tuples as products shown, or indexing throws.
            switch (anzahlFehlerhafterRechner) 
            { 
                case 3:
                    // With all three failing, only the three headings remain. The footnote cannot
                    // be reached here, because the flag is only set when the subsidy calculator
                    // can calculate.
                    return;

                case 2: // Es wurde nur ein Produkt gerechnet
                    ausgabe.AddRange(this.ErzeugeAusgabeFuerEinProdukt(rechner[0].Item1, istZulagenrenteUeberzahlt, _istNummer1: true));
                    break;

                case 1: // Es wurden zwei Produkte gerechnet
                    ausgabe.AddRange(this.ErzeugeAusgabeFuerEinProdukt(rechner[0].Item1, istZulagenrenteUeberzahlt, _istNummer1: true));
                    ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    ausgabe.AddRange(this.ErzeugeAusgabeFuerEinProdukt(rechner[1].Item1, istZulagenrenteUeberzahlt, _istNummer1: false));
                    break;

                // A count of 0 lands here: the first product gets its own block, and the second
                // and third share one two-column comparison.
                default: // Es wurden drei Produkte gerechnet
                    ausgabe.AddRange(this.ErzeugeAusgabeFuerEinProdukt(rechner[0].Item1, istZulagenrenteUeberzahlt, _istNummer1: true));
                    ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    ausgabe.AddRange(this.ErzeugeAusgabeFuerZweiProdukte(rechner[1].Item1, rechner[2].Item1, istZulagenrenteUeberzahlt));
                    break;
            }

            // The footnote belongs to the superscript 1 mark placed next to the subsidy net
            // pension. Two blank lines separate it from the last product block.
            if (istZulagenrenteUeberzahlt)
            {
                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ausgabe.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch("1)", "Die Maximale Förderung bei der ZulagenRente beträgt 2.100 EUR p.a.\nDie Rente aus dem überzahlten Beitrag wird wie eine Leistung aus der Schicht 3 versteuert."));
            }
        }
            
        /// -----------------------------------------------------------------------------
        /// <summary>Befüll die Bildschirmausgabe für ein Produkt (auch bei mehreren möglich)</summary>
        /// <param name="_rechner">Rechner, je gefundenem Produkt</param>
        /// <param name="_istNummer1">Bildschrimausgabe soll mit der "Unser Vorstellung" eingeleitet werden</param>
        /// -----------------------------------------------------------------------------
        private List<BT_AusgabeObjekt> ErzeugeAusgabeFuerEinProdukt(BT_LebenOF _rechner, bool istZulagenrenteUeberzahlt, Boolean _istNummer1 = true)
        {
            //Initialisierung
            BT_Produkt _produkt = _rechner.LebenProdukt;
            // The main insurance is used without a null check for duration, payment mode and start
            // date.
            BT_Elementarprodukt _hauptversicherung = _produkt.GetHauptVersicherung();

            // A missing duration becomes 0, and that 0 is passed to the monthly pension
            // calculation.
            int _dauer = _hauptversicherung.DauerInJahren() ?? 0;

            BT_ST_Zahlungsweise? _zahlweise = _hauptversicherung.GewuenschteZahlungsweise;
            // Without a chosen payment mode the headings show "<fehlt>" in place of the payment
            // mode text.
            string _zahlweisestring = _zahlweise == null ? "<fehlt>" : _zahlweise.Zahlweise();
            List<BT_AusgabeObjekt> _tempausgabe = new List<BT_AusgabeObjekt>();
            // Any error message on the calculator makes every amount below 0 instead of calling
            // the calculations. Headings, the product name and the capital payout text are still
            // produced.
            bool _fehler = _rechner.FehlerMeldungen.Count() > 0;

            //Ausgabe generieren

            string tempUeberschrift = _istNummer1 ?
                (this.HatBenutzerProduktGewaehlt ? "Ihre Auswahl" : "Unser Vorschlag")
                : "Weiterer Vorschlag";

            // In first position the heading is "Ihre Auswahl" when the user chose the product and
            // "Unser Vorschlag" otherwise. Any later position gets "Weiterer Vorschlag".
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander(tempUeberschrift));

            string _tarifbezeichnung = GetProduktName(_produkt);

            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(_tarifbezeichnung));
            // BausteinTarifbezeichnung appends its rows directly into the same list, so they sit
            // between the product name and the pension rows.
            _rechner.BausteinTarifbezeichnung(_tempausgabe, _produkt, _seitenumbruch: false);

            string _temprente1Mtl = _fehler ? "0" : _rechner.GesamteRenteMtlMitBwr(_produkt, _dauer);
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mtl. Rente vor Steuer", _temprente1Mtl));

            decimal? _temprente1Netto = _fehler ? 0 : this.GetNettoRente(_produkt);
            // The subsidy calculator with the overpaid flag gets the net pension as text, ending
            // in a superscript 1 and ")" that point to the footnote. Every other case passes the
            // decimal to the numeric overload.
            if (_rechner is BT_ZulagenRenteRechner && istZulagenrenteUeberzahlt) // Wenn die ZulagenRente überzahlt ist
            {
                string _temprente1 = (_temprente1Netto as decimal?).KonvertToString() + " EUR " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
                _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("mtl. Rente nach Steuer", _temprente1, false, true));
            }
            else
            {
                _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("mtl. Rente nach Steuer", _temprente1Netto, 0, true));
            }

            // This text is asked of the calculator even when it has errors; the error flag does
            // not affect it.
            string _temptarif1KapitalAzMtl = this.GetMoeglicheKapitalauszahlung(_rechner);
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle("Kapitalauszahlung möglich", _temptarif1KapitalAzMtl, _seitenumbruch: false));
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            //Beitrag selber wird im Jahr nach Vertragsbeginn augewiesen
            string _tempjahr = _hauptversicherung.Beginn_DateTime.HasValue ? _hauptversicherung.Beginn_DateTime.Value.Year.ToString() : "<fehlt>";
            // This heading and the rows below it describe the contribution in the start year of
            // the main insurance, labelled with that year and the payment mode.
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("in {0} ({1}):", _tempjahr, _zahlweisestring)));
            string _temptarif1BeitragImBeginnsjahrVorStpDV1Mtl = _fehler ? "0" : this.BeitragBruttoGemaessZahlweise(_produkt);
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Zahlbeitrag vor Steuerersparnis", _temptarif1BeitragImBeginnsjahrVorStpDV1Mtl, true, true));

            decimal _steuerersparnisProZahlung = _fehler ? 0 : BT_RentenKompass.BerechneSteuerersparnisProZahlung(_rechner, _produkt, this.AnalyseDaten);
            // A saving of 0 or less, which includes the error case, shows only the label
            // "Steuerersparnis" without an amount.
            if (_steuerersparnisProZahlung > 0)
            {
                _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Steuerersparnis", _steuerersparnisProZahlung));
            }
            else
            {
                _tempausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Steuerersparnis"));
            }

            decimal _beitragVorStpProZahlung = 0;
            // Example: a contribution before tax saving of 100 and a saving of 20 give 80. With
            // errors the row shows 0.
            if (!_fehler) _beitragVorStpProZahlung = this.GetBeitragVorSteuerersparnis(_produkt) - _steuerersparnisProZahlung;
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Beitrag nach Steuerersparnis", _beitragVorStpProZahlung));

            var zulagenrente = _rechner as BT_ZulagenRenteRechner;
            // The subsidy row appears only for the subsidy calculator, with a known start date and
            // no errors, and only if the net trend has an entry for the start year. If any of
            // these is missing, the row is left out without a placeholder.
            if (zulagenrente != null && _hauptversicherung.Beginn_DateTime.HasValue && !_fehler)
            {
                var netto = zulagenrente.AnalyseDaten.GetNettoVerlauf(_produkt.ID);
                if (netto != null)
                {
                    var verlaufEintrag = netto.Verlaufseintrag.FirstOrDefault(x => x.Jahr == _hauptversicherung.Beginn_DateTime.Value.Year);
                    if (verlaufEintrag != null)
                    {
                        // BT_ST_Zahlungsweise.Jaehrlich_1 asks for the subsidy total rather than an
                        // amount per payment, which matches the "(im Jahr)" label.
                        decimal _zulagenbeitrag = verlaufEintrag.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1);
                        _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Zulagenbeitrag (im Jahr)", _zulagenbeitrag));
                    }
                }
            }

            _tempausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // This second block shows the average over the whole term, labelled with the same
            // payment mode as the start-year block.
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("über alle Jahre ({0}):", _zahlweisestring)));
            decimal? _temptarif1BeitragNachStpDV1Mtl = _fehler ? 0 : BT_RentenKompass.GetDurchschnittsbeitragNachSteuerersparnis(this.AnalyseDaten, _produkt);
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("durchschnittlicher Zahlbeitrag nach Steuerersparnis", _temptarif1BeitragNachStpDV1Mtl, true));

            // This runs after every row has been added, including those from
            // BausteinTarifbezeichnung. It sets the Umbruch flag on the first word group of every
            // row. Objects that are not rows, and rows without word groups, stay unchanged.
            foreach (BT_AusgabeObjekt objekt in _tempausgabe)
            {
                BT_Zeile zeile = objekt as BT_Zeile;
                if (zeile != null)
                {
                    BT_Wortgruppe wort = zeile.WortgruppenListe.FirstOrDefault();
                    if (wort != null)
                    {
                        wort.Umbruch = true;
                    }
                }
            }

            return _tempausgabe;
        }

        /// ----------------------------------------------------------------------------
        /// <summary>
        /// Befüll die Bildschirmausgabe für zwei Produkte je Spalte
        /// </summary>
        /// <param name="_rechner1">Rechner für einen Tarif</param>
        /// <param name="_rechner2">ander Rechner für den ander Tarif</param>
        /// -----------------------------------------------------------------------------
        private List<BT_AusgabeObjekt> ErzeugeAusgabeFuerZweiProdukte(BT_LebenOF _rechner1, BT_LebenOF _rechner2, bool istZulagenrenteUeberzahlt)
        {
            //Initialisierung
            BT_Produkt _produkt1 = _rechner1.LebenProdukt;
            BT_Produkt _produkt2 = _rechner2.LebenProdukt;

            BT_Elementarprodukt _hauptversicherung1 = _produkt1.GetHauptVersicherung();
            BT_Elementarprodukt _hauptversicherung2 = _produkt2.GetHauptVersicherung();

            int _dauer1 = _hauptversicherung1.DauerInJahren() ?? 0;
            int _dauer2 = _hauptversicherung2.DauerInJahren() ?? 0;

            // The header year and payment mode for both columns come from the first product only.
            // The second product's own payment mode and start date are not shown.
            BT_ST_Zahlungsweise? _zahlweise = _hauptversicherung1.GewuenschteZahlungsweise;

            string _zahlweisestring = _zahlweise == null ? "<fehlt>" : _zahlweise.Zahlweise();
            List<BT_AusgabeObjekt> _tempausgabe = new List<BT_AusgabeObjekt>();

            // The error flags are per column. A failing product shows zeros in its column while
            // the other column keeps its calculated values.
            bool _fehler1 = _rechner1.FehlerMeldungen.Count() > 0;
            bool _fehler2 = _rechner2.FehlerMeldungen.Count() > 0;

            //Ausgabe generieren
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Weitere Vorschläge"));

            string _tarif1bezeichnung = GetProduktName(_produkt1);
            string _tarif2bezeichnung = GetProduktName(_produkt2);
            // Each three-part row has a label (empty here) followed by one cell per product: the
            // first product on the left, the second on the right.
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle3("", _tarif1bezeichnung, _tarif2bezeichnung));

            string _tarif1bezeichnungmitstufe = _rechner1.GetTarifBezeichnungFuerBildschirmausgabeMitStufe(_produkt1);
            string _tarif2bezeichnungmitstufe = _rechner2.GetTarifBezeichnungFuerBildschirmausgabeMitStufe(_produkt2);
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle3("", _tarif1bezeichnungmitstufe, _tarif2bezeichnungmitstufe));

            //Zusammenstellung für im Rentenfall für die Tarife
            string _tarif1Rente1Mtl = _fehler1 ? "0" : _rechner1.GesamteRenteMtlMitBwr(_produkt1, _dauer1);
            string _tarif2Rente1Mtl = _fehler2 ? "0" : _rechner2.GesamteRenteMtlMitBwr(_produkt2, _dauer2);
            
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3("mtl. Rente vor Steuer", _tarif1Rente1Mtl, _tarif2Rente1Mtl));

            var _temp = _fehler1 ? 0 : this.GetNettoRente(_produkt1);
            var _temp2 = _fehler2 ? 0 : this.GetNettoRente(_produkt2);
            // The marking applies only when the overpaid flag is set and one of the two
            // calculators is the subsidy calculator. That column gets the superscript 1 and ")",
            // and the other gets plain "EUR". The first calculator is checked first, so it takes
            // the mark if both match.
            if (istZulagenrenteUeberzahlt && (_rechner1 is BT_ZulagenRenteRechner || _rechner2 is BT_ZulagenRenteRechner)) // Wenn die ZulangenRente mit einbezogen ist
            {
                string _tarif1D1Mtl2 = null;
                string _tarif2D1Mtl2 = null;

                if (_rechner1 is BT_ZulagenRenteRechner)
                {
                    _tarif1D1Mtl2 = (_temp as decimal?).KonvertToString() + " EUR " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
                    _tarif2D1Mtl2 = (_temp2 as decimal?).KonvertToString() + " EUR";
                }
                else if (_rechner2 is BT_ZulagenRenteRechner)
                {
                    _tarif2D1Mtl2 = (_temp2 as decimal?).KonvertToString() + " EUR " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
                    _tarif1D1Mtl2 = (_temp as decimal?).KonvertToString() + " EUR";
                }

                _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett("mtl. Rente nach Steuer", _tarif1D1Mtl2, _tarif2D1Mtl2, false));
            }
            else
            {
                // Without marking, both net pensions go as decimals to the numeric overload, the
                // same call shape as the single-product case.
                _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett("mtl. Rente nach Steuer", _temp, _temp2, 0, true));
            }

            //Kapitalauszahlung möglich
            string _tarif1KapitalAzMtl = this.GetMoeglicheKapitalauszahlung(_rechner1);
            string _tarif2KapitalAzMtl = this.GetMoeglicheKapitalauszahlung(_rechner2);
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle3("Kapitalauszahlung möglich", _tarif1KapitalAzMtl, _tarif2KapitalAzMtl));
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            //Beitrag selber wird im Jahr nach Vertragsbeginn augewiesen
            string _tempjahr = _hauptversicherung1.Beginn_DateTime.HasValue ? _hauptversicherung1.Beginn_DateTime.Value.Year.ToString() : "<fehlt>";
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("in {0} ({1}):", _tempjahr, _zahlweisestring)));
            // As with the single product, a failing product shows "0" in place of the gross
            // contribution for its payment mode.
            string _temptarif1BeitragImBeginnsjahrVorStpDV1Mtl = _fehler1 ? "0" : this.BeitragBruttoGemaessZahlweise(_produkt1);
            string _temptarif2BeitragImBeginnsjahrVorStpDV1Mtl = _fehler2 ? "0" : this.BeitragBruttoGemaessZahlweise(_produkt2);

            

            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett("Zahlbeitrag vor Steuerersparnis", _temptarif1BeitragImBeginnsjahrVorStpDV1Mtl, _temptarif2BeitragImBeginnsjahrVorStpDV1Mtl, true));

            decimal _steuerersparnisProZahlung1 = _fehler1 ? 0 : BT_RentenKompass.BerechneSteuerersparnisProZahlung(_rechner1, _produkt1, this.AnalyseDaten);
            decimal _steuerersparnisProZahlung2 = _fehler2 ? 0 : BT_RentenKompass.BerechneSteuerersparnisProZahlung(_rechner2, _produkt2, this.AnalyseDaten);
            // There are four cases. If both savings are positive, a numeric two-column row is
            // added. If only one is positive, a text row shows "{0} EUR" in that column and an
            // empty cell in the other; for example, 15 and 0 give "15 EUR" and "". If neither is
            // positive, only the label appears.
            if (_steuerersparnisProZahlung1 > 0 && _steuerersparnisProZahlung2 > 0)
            {
                _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3("Steuerersparnis", new decimal?(_steuerersparnisProZahlung1), new decimal?(_steuerersparnisProZahlung2)));
            }
            else if (_steuerersparnisProZahlung1 > 0)
            {
                _tempausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle3("Steuerersparnis", string.Format("{0} EUR", _steuerersparnisProZahlung1), string.Empty));
            }
            else if (_steuerersparnisProZahlung2 > 0)
            {
                _tempausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle3("Steuerersparnis", string.Empty, string.Format("{0} EUR", _steuerersparnisProZahlung2)));
            }
            else
            {
                _tempausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Steuerersparnis"));
            }

            decimal _beitragVorStpProZahlung1 = 0;
            decimal _beitragVorStpProZahlung2 = 0;
            if (!_fehler1) _beitragVorStpProZahlung1 = this.GetBeitragVorSteuerersparnis(_produkt1) - _steuerersparnisProZahlung1;
            if (!_fehler2) _beitragVorStpProZahlung2 = this.GetBeitragVorSteuerersparnis(_produkt2) - _steuerersparnisProZahlung2;
            // Each column is its contribution before tax saving minus its own saving, or 0 if that
            // product has errors.
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3("Beitrag nach Steuerersparnis", _beitragVorStpProZahlung1, _beitragVorStpProZahlung2));

            BT_ZulagenRenteRechner zulagenRechner = null; // wenn das Produkt nicht gefunden wurde/nicht gerechnet wurde, bleibt die Variable "null".
            // productIndex records which column, 1 or 2, holds the subsidy calculator, so the
            // subsidy row lands under it. If that product has errors, both the calculator and the
            // index stay unset and the row is skipped.
            int productIndex = 0;

            if (_rechner1 is BT_ZulagenRenteRechner && !_fehler1) 
            { 
                productIndex = 1;
                zulagenRechner = _rechner1 as BT_ZulagenRenteRechner; 
            }
            else if (_rechner2 is BT_ZulagenRenteRechner && !_fehler2) 
            { 
                productIndex = 2;
                zulagenRechner = _rechner2 as BT_ZulagenRenteRechner; 
            }

            if (zulagenRechner != null && _hauptversicherung1.Beginn_DateTime.HasValue)
            {
                // The net trend is looked up by the ID from GetZulagenProdukt. The year comes from
                // the first product's start date, the same one shown in the header.
                var netto = zulagenRechner.AnalyseDaten.GetNettoVerlauf(this.GetZulagenProdukt().ID);
                if (netto != null)
                {
                    var verlaufEintrag = netto.Verlaufseintrag.FirstOrDefault(x => x.Jahr == _hauptversicherung1.Beginn_DateTime.Value.Year);
                    if (verlaufEintrag != null)
                    {
                        decimal _zulagenbeitrag = verlaufEintrag.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1);
                        // The amount is turned into text with decimal's default string conversion
                        // plus " EUR", so it does not use the formatting of the numeric rows.
                        string text = _zulagenbeitrag + " EUR";

                        // Any index other than 1 puts the amount in the second column with an
                        // empty first cell.
                        if (productIndex == 1)
                        {
                            _tempausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle3("Zulagenbeitrag (im Jahr)", text, string.Empty));
                        }
                        else
                        {
                            _tempausgabe.Add(BT_BildschirmausgabeFabrik.TextTabelle3("Zulagenbeitrag (im Jahr)", string.Empty, text));
                        }
                    }
                }
            }

            _tempausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format("über alle Jahre ({0}):", _zahlweisestring)));
            // The average contribution after tax saving is computed per product, or 0 for a
            // product with errors.
            decimal? _temptarif1BeitragNachStpDV1Mtl = _fehler1 ? 0 : BT_RentenKompass.GetDurchschnittsbeitragNachSteuerersparnis(this.AnalyseDaten, _produkt1);
            decimal? _temptarif2BeitragNachStpDV1Mtl = _fehler2 ? 0 : BT_RentenKompass.GetDurchschnittsbeitragNachSteuerersparnis(this.AnalyseDaten, _produkt2);
            _tempausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett("durchschnittlicher Zahlbeitrag nach Steuerersparnis", _temptarif1BeitragNachStpDV1Mtl, _temptarif2BeitragNachStpDV1Mtl, true));

            // As in the single-product layout, this sets the Umbruch flag on the first word group
            // of every row once all rows exist.
            foreach (BT_AusgabeObjekt objekt in _tempausgabe)
            {
                BT_Zeile zeile = objekt as BT_Zeile;
                if (zeile != null)
                {
                    BT_Wortgruppe wort = zeile.WortgruppenListe.FirstOrDefault();
                    if (wort != null)
                    {
                        wort.Umbruch = true;
                    }
                }
            }

            return _tempausgabe;
        }

        #endregion
    } 
}
