/*
 * Builds the survival-benefit sections of the advice document for life insurance products,
 * appending formatted rows to a caller-owned output list in display order. Each public Baustein
 * method reads the main insurance from the product and picks the case: a payout phase,
 * conventional or fund-linked tariffs, Garant tariffs, or the care option. The conventional and
 * fund-linked builders compute every amount as a string through the inherited calculation helpers.
 * They then hand those strings to a private formatter that decides which labelled table rows
 * appear. Nothing is stored between calls; the list passed in is the only shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.Basis;
using Unfall;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Erstellt einen Baustein mit Detailrechnung für ein konventionellen Kapitaltarif in die Beratungsdokumantation
        /// </summary>
        /// <param name="_ausgabeListe"> angereicherte Liste mit Ausgabeobjekten</param>
        /// <param name="_produkt"> Lebenversicherung Kapitaltarif konventionell</param>
        public void BausteinErlebenKapitaltarifKonventionell(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            // The blank line is added before the branch, so it appears whether or not the tariff
            // has a payout phase.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

            // With a payout phase, the same four amounts are computed twice, at year 0 and at the
            // last payout-phase year, and each pair is shown under its own heading. Without one, a
            // single block is computed for the full term.
            if (hv.HatAbrufphase())
            {
                string garantiert;
                string ueberschuss;
                string bewRes;
                string gesamt;
                // A missing payout-phase length becomes 0. In that case the "end" block is
                // calculated for year 0 and repeats the "start" block.
                int abrufphasenjahre = hv.GetAbrufphaseJahre() ?? 0;
                //beim Start der Abrufphse
                garantiert = GarantierteKapitalabfindungAbrufphase(_produkt, 0);
                ueberschuss = KapitalabfindungAusUeberschuessenAbrufphase(_produkt, 0);
                // The reserve and total calls get null for their third argument in both
                // payout-phase blocks.
                bewRes = KapitalzahlungAusBewertungsreservenAbrufphase(_produkt, 0, null);
                gesamt = GesamteKapitalabfindungAbrufphaseMitBwr(_produkt, 0, null);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("zum Beginn der Abrufphase"));
                // The footnote number is fixed at 1 here, so any rate label in this block refers
                // to footnote 1.
                AusgabeErlebenKapitaltarifKonventionell(_ausgabeListe, hv, garantiert, ueberschuss, bewRes, gesamt, 1);


                //bei Ablauf der Abrufphse
                garantiert = GarantierteKapitalabfindungAbrufphase (_produkt, abrufphasenjahre);
                ueberschuss = KapitalabfindungAusUeberschuessenAbrufphase(_produkt, abrufphasenjahre);
                bewRes = KapitalzahlungAusBewertungsreservenAbrufphase(_produkt, abrufphasenjahre, null);
                gesamt = GesamteKapitalabfindungAbrufphaseMitBwr(_produkt, abrufphasenjahre, null);
                // The blank line separates the end-of-phase block from the start-of-phase block
                // written just above.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("zum Ende der Abrufphase"));
                AusgabeErlebenKapitaltarifKonventionell (_ausgabeListe, hv, garantiert, ueberschuss, bewRes, gesamt, 1);

            }
            else
            {
                // A missing duration becomes 0, so the guaranteed amount and the total are then
                // requested for year 0.
                int laufzeit = hv.DauerInJahren() ?? 0;

                string garantiert = GarantierteKapitalabfindung(_produkt, laufzeit);
                // The surplus and reserve amounts take only the product, with no year, unlike the
                // guaranteed amount and the total.
                string ueberschuss = KapitalabfindungAusUeberschuessen(_produkt);
                string bewRes = KapitalzahlungAusBewertungsreserven(_produkt);
                string gesamt = GesamteKapitalabfindungMitBwr (_produkt, null, laufzeit);
                
                AusgabeErlebenKapitaltarifKonventionell(_ausgabeListe, hv, garantiert, ueberschuss, bewRes, gesamt, 1);

            }
        }

        /// <summary>
        /// private Methode für die Ausgabe eines Bausteins mit Detailrechnung für ein konventionellen Kapitaltarif in die Beratungsdokumantation
        /// </summary>
        /// <param name="_ausgabeListe"> angereicherte Liste mit Ausgabeobjekten</param>
        /// <param name="_hv"> Lebenversicherung Kapitaltarif konventionell ohne Rentenbeginn</param>
        /// <param name="_garantiert"> ausgebene Leistung aus Garantie</param>
        /// <param name="_ueberschuss"> ausgebene Leistung aus Überschussbeteiligung</param>
        /// <param name="_bewertungsreserven"> ausgebene Leistung aus Bewertungsreserve</param>
        /// <param name="_gesamt"> ausgebene Gesamtleistung  </param>
        /// <param name="_fussNoteCount"> Nr. der Fussnote</param>
        private void AusgabeErlebenKapitaltarifKonventionell(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _hv, string _garantiert, string _ueberschuss, string _bewertungsreserven, string _gesamt, int _fussNoteCount)
        {
            // The rows follow a fixed order: the heading, the bold guaranteed row, the surplus
            // row, the valuation-reserve row (except for concept tariffs), and finally the
            // possible maturity benefit.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Erleben"));
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantiert",_garantiert));

            string ueberschussText;

            // Concept tariffs always get the final-bonus label, even when they also have a
            // projection rate and an invest bonus. That is why this check comes before the rate
            // check.
            if (_hv.IstKonzeptTarif ())
            {
                ueberschussText = "+ Schlussbonus";
            }
            else if (_hv.Hochrechnungszins.HasValue && _hv.HatInvestBonus())
            {
                // The label needs both a projection rate and an invest bonus. The ":0" format
                // prints the rate without decimals, followed by the footnote number passed through
                // KonvertToHochgestelltString and a closing parenthesis. For example, a rate of 3
                // with footnote 1 produces "+ Überschuss bei 3 % " plus the superscripted 1 and
                // ")".
                ueberschussText = $"+ Überschuss bei {_hv.Hochrechnungszins:0} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount)+")";
            }
            else
            {
                ueberschussText = "+ Überschuss";
            }
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal (ueberschussText,_ueberschuss));

            // Bei Garantiephase-Garant erfolgt die BWR-Ausgabe im Passus "mögliche Ablaufleistung", wegen der Trennung nach Sonderzahlung/Kern
            if (!_hv.IstKonzeptTarif())
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bewertungsreserven", _bewertungsreserven));
            }

            string ablaufleistungText = "mögliche Ablaufleistung";

            // Only concept tariffs put the rate and footnote on the maturity label. Other tariffs
            // show the rate on the surplus row instead, or not at all.
            if (_hv.Hochrechnungszins.HasValue && _hv.IstKonzeptTarif())
            {
                ablaufleistungText = $"{ablaufleistungText} bei {_hv.Hochrechnungszins:0} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount) + ")";
            }

            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal (ablaufleistungText, _gesamt )); 

        }

        /// <summary>
        /// Erstellt einen Baustein mit Detailrechnung für ein fondsgebundenen Kapitaltarif in die Beratungsdokumantation
        /// </summary>
        /// <param name="_ausgabeListe"> angereicherte Liste mit Ausgabeobjekten</param>
        /// <param name="_produkt"> Lebenversicherung Kapitaltarif fondsgebunden</param>
        public void BausteinErlebenKapitaltarifFondsgebunden(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt, int _fussNoteCount)
        {
            // Unlike the conventional builder, this one takes the footnote number from the caller
            // and does not add a leading blank line.
            string garantiert;
            string wertDerAnteile;
            string gesamt;

            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

            if (hv.HatAbrufphase())
            {
                int abrufphasenjahre = hv.GetAbrufphaseJahre() ?? 0;
                //beim Start der Abrufphase
                garantiert = GarantierteKapitalabfindungAbrufphase(_produkt, 0);
                // In the payout phase, the fund value comes from the payout-phase fund helper. The
                // total, however, comes from the general total helper with the year as its third
                // argument.
                wertDerAnteile = KapitalabfindungAusFondsguthabenAbrufphase(_produkt, 0);
                // The minimum is requested with the same call and arguments as the guaranteed
                // amount. The two strings are therefore equal, but they are passed separately to
                // the formatter.
                string mindestens = GarantierteKapitalabfindungAbrufphase(_produkt, 0);
                string abrufphaseueberschuss = KapitalabfindungAusUeberschuessenAbrufphase(_produkt, 0);
                string abrufphasegesamt = GesamteKapitalabfindungMitBwr(_produkt, null, 0);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben", "zum Beginn der Abrufphase"));
                // The rate header is printed without a HasValue check. If the projection rate is
                // null, the interpolation leaves the number empty.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift($"mit Wertsteigerung {hv.Hochrechnungszins:0} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount) + ")"));
                AusgabeErlebenKapitaltarifFondsgebunden(_ausgabeListe, _produkt, garantiert, wertDerAnteile, mindestens, abrufphaseueberschuss, abrufphasegesamt);

                //bei Ende der Abrufphase
                garantiert = GarantierteKapitalabfindungAbrufphase (_produkt, abrufphasenjahre);
                wertDerAnteile = KapitalabfindungAusFondsguthabenAbrufphase(_produkt, abrufphasenjahre);
                mindestens = GarantierteKapitalabfindungAbrufphase(_produkt, abrufphasenjahre);
                abrufphaseueberschuss = KapitalabfindungAusUeberschuessenAbrufphase(_produkt, abrufphasenjahre);
                abrufphasegesamt = GesamteKapitalabfindungMitBwr (_produkt, null, abrufphasenjahre);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal ("bei Erleben","zum Ende der Abrufphase"));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift($"mit Wertsteigerung {hv.Hochrechnungszins:0} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount) + ")"));
                // The formatter is called once per payout-phase block. Each call writes its own
                // rows, including the reserve row, which the formatter computes itself without a
                // year.
                AusgabeErlebenKapitaltarifFondsgebunden(_ausgabeListe, _produkt, garantiert, wertDerAnteile, mindestens , abrufphaseueberschuss, abrufphasegesamt);
            }
            else
            {
                int laufzeit = hv.DauerInJahren() ?? 0;
                garantiert = GarantierteKapitalabfindung(_produkt, laufzeit);
                wertDerAnteile = KapitalabfindungAusFondsguthaben(_produkt, laufzeit);
                string mindestens = GarantierteKapitalabfindung(_produkt, laufzeit);
                string ueberschussGesamt = KapitalabfindungAusUeberschuessen(_produkt);
                gesamt = GesamteKapitalabfindungMitBwr(_produkt, null, laufzeit);

                // Outside the payout phase, the rate-and-footnote text becomes the second part of
                // the bold "bei Erleben " heading, not a separate header line.
                string ueberschuss = $"mit Wertsteigerung {hv.Hochrechnungszins:0} % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount) + ")";

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ", ueberschuss));
                AusgabeErlebenKapitaltarifFondsgebunden(_ausgabeListe, _produkt, garantiert, wertDerAnteile, mindestens, ueberschussGesamt, gesamt);
            }
        }

        /// <summary>
        /// private Methode für die Ausgabe eines Bausteins mit Detailrechnung für ein furdsgebundenen Kapitaltarif in die Beratungsdokumantation
        /// </summary>
        /// <param name="_ausgabeListe"> angereicherte Liste mit Ausgabeobjekten</param>
        /// <param name="_lebenProdukt"> Lebenversicherung Kapitaltarif fondsgebunden</param>
        /// <param name="_garantiert"> ausgebene Leistung aus Garantie</param>
        /// <param name="_wertDerAnteile"> ausgebene Leistung aus Fondsguthaben</param>
        /// <param name="_mindestens"> ausgebene Mindestleistung aus Fondsguthaben</param>
        /// <param name="_ueberschuss"> ausgebene Leistung aus Überschussbeteiligung</param>
        /// <param name="_gesamt"> ausgebene Gesamtleistung inkl. Mindestens ohne Bewertungsreserven </param>
        private void AusgabeErlebenKapitaltarifFondsgebunden(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt, string _garantiert, string _wertDerAnteile, string _mindestens, string _ueberschuss, string _gesamt)
        {
            // The main insurance is read again from the product because this method gets the
            // product, not the element, from its callers.
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            // The guaranteed-at-maturity row appears for net-risk tariffs and for
            // GarantieInvestRente, and shows the minimum string.
            if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Nettorisikotarif) || hv.IstGarantieInvestRente())
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantiert bei Ablauf", _mindestens));
            }
            // Both branches show the fund value. Only the label changes, with net-risk tariffs
            // dropping the word "gesamte".
            if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Nettorisikotarif))
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche Ablaufleistung", _wertDerAnteile));
            }
            else
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche gesamte Ablaufleistung", _wertDerAnteile));
            }

            // The surplus row appears only if the string parses as a decimal greater than 0. A
            // null, non-numeric or zero value skips the row, and GarantieInvestRente never shows
            // it. Parsing uses the current culture's number format.
            if (!hv.IstGarantieInvestRente() && decimal.TryParse(_ueberschuss, out decimal ueberschuss) && ueberschuss > 0)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Überschüsse", _ueberschuss));
            }

            // Bei Garantiephase-Garant erfolgt die BWR-Ausgabe im Passus "mögliche Ablaufleistung", wegen der Trennung nach Sonderzahlung/Kern
            var bewertungsreserven = KapitalzahlungAusBewertungsreserven(_lebenProdukt);
            // The reserves start at 0 and stay 0 when the helper returns null or text that
            // TryParse rejects, because TryParse sets the out value to 0 on failure. Either way,
            // the reserve row and the inclusive total row below are left out.
            decimal reservenDecimal = 0;
            if (bewertungsreserven != null)
            {
                decimal.TryParse(bewertungsreserven, out reservenDecimal);
            }

            if (reservenDecimal > 0)
            {
                // This row gets the parsed decimal instead of the original string, unlike the
                // other rows.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bewertungsreserven", reservenDecimal));
            }

            // Products flagged as without health questions never get a closing total row.
            // Otherwise, the label depends on whether reserves were shown.
            if (!hv.IstOhneGesundheitsfragen() )
            {

                if (reservenDecimal > 0)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche gesamte Ablaufleistung inkl. Bewertungsreserven", _gesamt));
                }
                else if (hv.Produktattribut.Contains(BT_ST_Produktattribut.Nettorisikotarif))
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche gesamte Ablaufleistung", _gesamt));
                }
            }
        }


        /// <summary>
        /// Erstellt einen Baustein für Garant-Tarife in die Beratungsdokumantation
        /// </summary>
        /// <param name="_ausgabeListe"> angereicherte Liste mit Ausgabeobjekten</param>
        /// <param name="_lebenProdukt"> Lebenversicherung</param>
        public void BausteinFuerOptimumGarant(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            // The method does nothing, not even the blank line, unless the main insurance exists
            // and is an InvestGarant tariff.
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv != null && hv.IstInvestGarant())
            {
                // The cast gives null for main insurances that are not BT_ZulagenRente, so each
                // Zulagen check below first tests for null.
                BT_ZulagenRente zulagenrenteHV = hv as BT_ZulagenRente;
                // Basis pensions skip the guaranteed lump-sum row but can still get the monthly
                // pension rows below.
                if (!hv.IstBasisRente())
                {
                    decimal ablaufleistung = GarantierteAblaufleistung(hv);
                    string text = "garantierte Erlebensfallleistung";
                    // The lump-sum label adds "ohne Zulagen" only in the allowance model.
                    if (zulagenrenteHV != null && zulagenrenteHV.IstZulagenmodell())
                    {
                        text += " ohne Zulagen";
                    }

                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(text, ablaufleistung));
                }

                BT_UeberschussInfo ueberschussInfo = BT_UeberschussInfo.CreateNachRentenbeginn(hv);
                // The pension rows are skipped when no info is created for the period after the
                // pension start. They are also skipped when its text equals the
                // investment-oriented pension text.
                if (ueberschussInfo != null && ueberschussInfo.Text != BT_UeberschussInfo.InvestmentorientierteRente.Text)
                {
                    // A missing duration becomes 0 and is used as the year for the monthly pension
                    // calculation.
                    int dauer = hv.DauerInJahren() ?? 0;
                    // For allowance pensions, the allowance model shows the pension without
                    // allowances. The offset model shows the plain monthly pension. If neither
                    // model applies, no pension row is written.
                    if (zulagenrenteHV != null && zulagenrenteHV.IstZulagenRente())
                    {
                        if (zulagenrenteHV.IstZulagenmodell())
                        {
                            var ablaufleistungRentenhoehe = GarantierteRenteBeiAblaufOhneZulagen(hv);
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantierte monatliche Rente ohne Zulagen", ablaufleistungRentenhoehe));
                        }
                        else if (zulagenrenteHV.IstVerrechnungsmodell())
                        {
                            var ablaufleistungRentenhoehe = GarantierteRenteMtl(_lebenProdukt, dauer);
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantierte monatliche Rente", ablaufleistungRentenhoehe));
                        }
                    }
                    else
                    {
                        var ablaufleistungRentenhoehe = GarantierteRenteMtl(_lebenProdukt, dauer);
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantierte monatliche Rente", ablaufleistungRentenhoehe));
                    }
                }

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }
        }

        /// <summary>
        /// Erstellt einen Baustein für die Pflegeoption bzw. Rentenerhöhungsoption bei NFRP- bzw. NRP-Tarifen in die Beratungsdokumantation
        /// </summary>
        /// <param name="_ausgabeListe"> angereicherte Liste mit Ausgabeobjekten</param>
        /// <param name="_person"> Versicherungsperson</param>
        /// <param name="_lebenProdukt"> Lebenversicherung NRP- bzw. NFRP-Tarif</param>
        public void BausteinMtlRenteAusuebungPflegeoption(List<BT_AusgabeObjekt> _ausgabeListe, BT_Person _person, BT_Produkt _lebenProdukt)
        {
            // The product is checked first because the main insurance is read from it straight
            // away. Missing dates or age later also raise ArgumentNullException naming this same
            // parameter.
            if (_lebenProdukt == null)
            {
                throw new ArgumentNullException("_lebenProdukt", "interner Fehler: BausteinMtlRenteAusuebungPflegeoption benötigt ein Lebenprodukt");
            }
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv != null)
            {
                // Only NFRP and NRP main insurances produce output. Any other tariff leaves the
                // list unchanged.
                if (hv.IstNFRP() || hv.IstNRP())
                {
                    if (hv.Beginn_DateTime == null || hv.Ablauf_DateTime == null)
                    {
                        throw new ArgumentNullException("_lebenProdukt", "interner Fehler: BausteinMtlRenteAusuebungPflegeoption benötigt Beginn- und Ablaufdatum in der HV");
                    }

                    DateTime beginn = hv.Beginn_DateTime.Value;
                    DateTime ablauf = hv.Ablauf_DateTime.Value;
                    // The start date is moved forward to the first date whose month equals the
                    // month of the end date. For example, start 2020-10-15 and end in January give
                    // -9, so the year is raised to 2021-10-15 and then moved back nine months to
                    // 2021-01-15. Start in March and end in July move it four months, to July of
                    // the start year.
                    int differenzMonate = ablauf.Month - beginn.Month;
                    if (differenzMonate < 0)
                    {
                        beginn = beginn.AddYears(1);
                    }
                    beginn = beginn.AddMonths(differenzMonate);

                    // The insured person's age at the shifted date sets how many years are left
                    // until age 75 for the second option date.
                    int? alterVPzumFrüherenBeginn = _person.Lebensalter(beginn);
                    if (alterVPzumFrüherenBeginn == null)
                    {
                        throw new ArgumentNullException("_lebenProdukt", "interner Fehler: BausteinMtlRenteAusuebungPflegeoption benötigt Lebensalter der VP");
                    }

                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    // Company pension products use the pension-increase-option heading. All others
                    // use the care-option heading, but both use the same care-option scenario for
                    // the calculation.
                    if (_lebenProdukt.IstBav())
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Mögliche monatliche Rente bei Ausübung der Rentenerhöhungsoption"));
                    }
                    else
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("mögliche monatliche Rente bei Ausübung der Pflegeoption"));
                    }
                    BT_ST_Szenario st_Szenario = BT_ST_Szenario.Pflegeoption;
                    // The first option is calculated at the full duration, or at 0 when the
                    // duration is missing, and labelled with the end date and end age.
                    string renteZumVertragsende = RenteBeiPflegeoption(_lebenProdukt, hv.DauerInJahren() ?? 0, st_Szenario);
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal($"zum {hv.Ablauf_DateTime.Value.ToShortDateString()} (im Alter {hv.Endalter})", renteZumVertragsende));

                    // A second row, for age 75, appears only when the contract ends before that
                    // age. For example, an age of 40 at the shifted start gives 35 years. The date
                    // is the shifted start plus 35 years, and the pension is calculated for 35
                    // years.
                    if (hv.Endalter < 75)
                    {
                        const int abTerminZurAnzeigeZweiterPflegeoption = 75;
                        int jahre = abTerminZurAnzeigeZweiterPflegeoption - alterVPzumFrüherenBeginn.Value;
                        DateTime zweitePflegeOption = beginn.AddYears(jahre);
                        string renteBeiZweiterPflegeoption = RenteBeiPflegeoption(_lebenProdukt, jahre, st_Szenario);
                        // Ablauf_DateTime was already checked for null above, so this row is
                        // always added when the age condition holds.
                        if (hv.Ablauf_DateTime != null)
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal($"zum {zweitePflegeOption.ToShortDateString()} (im Alter {abTerminZurAnzeigeZweiterPflegeoption})", renteBeiZweiterPflegeoption));
                        }
                    }

                }
            }
        }
    }
}
