/*
 * Adds calculation steps to the life-insurance business object BT_Leben. They work on its current
 * product (LebenProdukt), its main insurance, the shared Daten and the customer's analysis partner
 * data. One group derives a monthly contribution and a percentage instalment condition from the
 * main insurance's currency instalment value and projection rate, and falls back to an effective
 * interest calculation. Another group sets tax class, tax date and income entries before the tax
 * calculator derives net income, and runs the provision analysis, recording per-product sums in
 * VersorgungNachAbschluss. The remaining methods compute small derived values and check whether an
 * automatic gross/net contribution calculation may run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.MatheFunktionen.Effektivzins;
using SYRIVO.Net.BL.Versorgungsanalyse;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_EnumKondition = SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumKonditionBasis;
using BT_EnumVersicherungssummeOderLeistung = SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis;

namespace SYRIVO.Net.BL.Leben
{
    public partial class BT_Leben : BT_LebenBasis
    {
        /// <summary>
        /// Adds a monthly contribution derived from the main insurance's currency instalment value
        /// and projection rate to both the main insurance and the product, then sets or adds a
        /// percentage instalment condition. Nothing changes unless the term in years, a currency
        /// value above zero and the projection rate are all set.
        /// </summary>
        public void BerechneZins()
        {
            BT_Produkt produkt = this.LebenProdukt;

            BT_Elementarprodukt le = produkt.GetHauptVersicherung();
            if (le.Dauer.LaufzeitJahre != null)
            {
                decimal? beitrag = null;
                decimal? hochrechnungszins = null;

                // Takes the first Ratenzahlung condition measured in currency units; its value is
                // what the variable hochrechnungszins receives below.
                var _kond =
                        le.Kondition.FirstOrDefault
                        (_kon =>
                            _kon.ArtID == BT_EnumKondition.Ratenzahlung
                            && _kon.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20
                        );
                if ((hochrechnungszins = (_kond == null ? null : _kond.Wert)) != null)
                {
                    if (hochrechnungszins > 0)
                    {
                        if (le.Hochrechnungszins != null)
                        {
                            // Monthly interest share rounded to two decimals: a value of 10000 at
                            // a projection rate of 3 gives 10000 * 0.03 / 12 = 25.00. It stays
                            // null when the rate is missing, which skips everything below.
                            beitrag = Math.Round(Convert.ToDecimal(hochrechnungszins * (le.Hochrechnungszins.Value / 100) / 12), 2);
                        }

                        if (beitrag != null && beitrag > 0)
                        {
                            BT_Beitrag beitragNeu = new BT_Beitrag()
                            {
                                Betrag = beitrag,
                                Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                                ArtID = BT_EnumBeitragBasis.BeiFondsgebundenenDerDer_06
                            };
         
                            // Each added contribution gets a fresh GUID as object ID.
                            beitragNeu.ObjektID = System.Guid.NewGuid().ToString();

                            BT_Beitrag beitragNeuNeu = beitragNeu;

                            // The same instance goes into both lists, so later changes to it show
                            // in both places.
                            le.Beitrag.Add(beitragNeuNeu);
                            produkt.Beitrag.Add(beitragNeuNeu);

                            decimal sparAnteil = 0;
                            if (beitragNeu.Betrag != null && hochrechnungszins != null)
                            {
                                int lZ = le.Dauer.LaufzeitJahre.Value * 12;
                                // With contribution 25, a term of 10 years (lZ 120) and value
                                // 10000: 25 * 120 / 10000 * (2400 / 121) ≈ 5.95. The value is
                                // known to be above zero here, so the division is defined. A term
                                // of 0 years gives lZ 0 and a result of 0, which leads to the
                                // effective interest branch.
                                sparAnteil = beitragNeu.Betrag.Value * lZ / hochrechnungszins.Value * (2400m / ((lZ + 1)));
                            }

                            if (sparAnteil > 0)
                            {
                                // This point is only reached after the contribution was computed,
                                // which needed the projection rate. The stored value therefore
                                // becomes 1.2 times that rate (3 gives 3.6), and the formula above
                                // only decides which branch runs.
                                if (le.Hochrechnungszins != null)
                                {
                                    sparAnteil = 1.2m * le.Hochrechnungszins.Value;
                                }
                                // An existing percentage Ratenzahlung condition is updated in
                                // place, and a new one is added only when none exists. Repeated
                                // calls on this path therefore do not pile up conditions.
                                var kond = le.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKondition.Ratenzahlung
                                                                            && _kon.Werteinheit == BT_ST_Werteinheit.Prozent_10);
                                if (kond != null)
                                {
                                    kond.Wert = sparAnteil;
                                }
                                else
                                {
                                    le.Kondition.Add(new BT_Kondition() { ArtID = BT_EnumKonditionBasis.Ratenzahlung, Wert = sparAnteil, Werteinheit = BT_ST_Werteinheit.Prozent_10 });
                                }
                            }
                            else
                            {
                                //Effektivzins berechnen
                                BT_EffektivzinsDaten daten = BerechneEffektivenZins();
                                // This path always adds a new condition without looking for an
                                // existing percentage condition. ErgebnisEffektivzins is read from
                                // the data object after the calculator has worked on it.
                                le.Kondition.Add(new BT_Kondition()
                                {
                                    ArtID = BT_EnumKonditionBasis.Ratenzahlung,
                                    Wert = daten.ErgebnisEffektivzins,
                                    Werteinheit = BT_ST_Werteinheit.Prozent_10
                                });
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the effective interest input from the main insurance. The nominal credit comes
        /// from the currency Ratenzahlung condition and the nominal rate from the projection rate.
        /// Term and fixed-rate period both use the term in months, with no discount and no fee.
        /// Returns null when there is no main insurance.
        /// </summary>
        private BT_EffektivzinsDaten BerechneEffektivenZins()
        {
            BT_Elementarprodukt hv = this.LebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return null;
            }

            decimal? nominalKredit = hv.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKondition.Ratenzahlung
                                                                      && _kon.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20).Wert;
            var daten = new BT_EffektivzinsDaten();
            daten.Nominalkredit = nominalKredit;
            daten.ArtDerZahlweise = "AuswahleintragNachschuessig";
            daten.ArtDesDarlehens = "LvDarlehen";
            daten.Nominalzins = hv.Hochrechnungszins;
            // A term of 10 years gives 120 months; a missing term leaves both values null.
            daten.Laufzeit = hv.Dauer.LaufzeitJahre * 12;
            daten.Festschreibung = hv.Dauer.LaufzeitJahre * 12;
            daten.Zahlweise = "monatlich";
            daten.Disagio = 0.0m;
            daten.Gebuehr = 0.0m;
            daten.Vorgabe = "Vorgabe";

            // The calculator works on the passed object, which is returned so the caller reads the
            // results from it.
            BT_EffektivzinsRechner.BerechneEffektivzins(daten);
            return daten;
        }
        /// <summary>
        /// Splits a month count into whole years and remaining months, e.g. 30 gives 2 years and 6
        /// months. Integer division truncates toward zero, so -14 gives -1 and -2.
        /// </summary>
        public void RechnenVertragsDauerausMonate(int _gesamtMonaten, ref int _jahren, ref int _monaten)
        {
            _jahren = _gesamtMonaten / 12;
            _monaten = _gesamtMonaten % 12;
        }
        /// <summary>
        /// Applies only to the two junior protection letter variants that have a tariff level. It
        /// returns the contribution sum times the tariff level as a percentage, e.g. 20000 * 50 /
        /// 100 = 10000. Every other case returns null.
        /// </summary>
        public decimal? BerechneMindestTodesfallSummeFuerJSB()
        {                  
            BT_Elementarprodukt HV = this.LebenElementarProduktHV;
            if (HV.IstJuniorSchutzBriefEinVersorger() || HV.IstJuniorSchutzBriefOhneVersorger())
            {
                if (HV.Tarifstufe != null)
                {
                    BT_VersicherungssummeOderLeistung _beitragssumme = HV.VersicherungssummeOderLeistung
                                                                            .FirstOrDefault
                                                                                (_vsl => _vsl.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                    // When no contribution-sum entry exists, FirstOrDefault returns null and the
                    // result is null.
                    if (_beitragssumme != null && _beitragssumme.Wert != null)
                    {
                        return _beitragssumme.Wert.Value * HV.Tarifstufe.Value / 100;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Surplus part of the survivor pension: the total monthly survivor pension minus its
        /// guaranteed monthly part, e.g. 500 - 350 = 150.
        /// </summary>
        public decimal BerechneHinterbliebenenrenteAusUeberschuss(int _jahr)
        {
            BT_Elementarprodukt hV = this.LebenElementarProduktHV;
            decimal allgemeinerTeil = hV.GetVersicherungssummeOderLeistungWert(
                BT_EnumVersicherungssummeOderLeistungErweitert.GesamteHinterbliebenenrente,
                BT_ST_Zahlungsweise.Monatlich_8);
            decimal endbetrag = hV.GetVersicherungssummeOderLeistungWert
                (BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente,
                 BT_ST_Zahlungsweise.Monatlich_8);
            return allgemeinerTeil - endbetrag;
        }
        // --------------  MD Versorgungsanalyse  -------------------------------
        public void BerechneNettoUndVersorgung(BT_Person _kunde)
        {
            // Net income is calculated before provision. Both calculators are built over the
            // shared Daten and are not handed the customer.
            BerechneNetto(_kunde);
            BerechneVersorgung(_kunde);      
        }
        public void BerechneNetto(BT_Person _kunde)
        {
            // Does nothing unless a customer is passed and has at least one income entry.
            if (_kunde != null 
                && _kunde.Einkommen.Any())
            {
                #region Steuerklasse setzen
                // Married or registered partnership gives tax class III, otherwise class I.
                if (_kunde.IstVerheiratet() || _kunde.IstInEingetragenerLebenspartnerschaft())
                {
                    _kunde.Einkommenssteuer.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.III;
                }
                else
                {
                    _kunde.Einkommenssteuer.Lohnsteuerklasse = BT_ST_Lohnsteuerklasse.I;
                }
                #endregion
                #region Steuertermin setzen
                BT_Produkt leben = this.LebenProdukt;
                if (leben != null && leben.Beginn_DateTime != null)
                {
                    // The tax date is set before the income lookup below, which matches entries
                    // against Einkommenssteuer.SteuerJahr.
                    _kunde.Einkommenssteuer.SetSteuerTermin(leben.Beginn_DateTime.Value);
                }
                #endregion
                BT_Einkommen einNeu = _kunde.Einkommen.FirstOrDefault(eink => eink.Jahr == null);
                BT_Einkommen einJ = _kunde.Einkommen.FirstOrDefault(
                    eink => eink.Jahr == _kunde.Einkommenssteuer.SteuerJahr);
                // If the entry without a year has a gross monthly income and the tax-year entry
                // has none, the yearless entry takes over that year and the old entry is removed.
                // This leaves a single entry for the tax year.
                if (einNeu != null && einJ!=null)
                {
                    if (einNeu.Bruttomonatseinkommen != null 
                        && einJ.Bruttomonatseinkommen == null)
                    {
                        einNeu.Jahr = einJ.Jahr;
                        _kunde.Einkommen.Remove(einJ);
                    }
                }
                // Netto berechnen
                BL.SteuerRechner.BT_SteuerRechner calcNetto = new SteuerRechner.BT_SteuerRechner(Daten);
                // Net income is calculated monthly from Daten, so the tax class, tax date and
                // income changes above must already be in place.
                calcNetto.CalcNetto(BT_ST_Zahlungsweise.Monatlich_8, false);
            }
        }
        public void BerechneVersorgung(BT_Person _kunde)
        {
            // The statutory provision is calculated only when a customer with a birth date is
            // passed.
            if (_kunde != null
                && _kunde.Geburtsdatum_DateTime != null)
            {
                Versorgungsanalyse.BT_Versorgungsanalyse calcVersorgung
                    = new Versorgungsanalyse.BT_Versorgungsanalyse(Daten);
                // Versorgung berechnen
                calcVersorgung.BerechneGesetzlicheVersorgung();
            }
        }

        //-----------------------------------   LE Versorgungsanalyse   --------------

        /// <summary>
        /// Es wird die Versorgung auf Basis der übergebenen Produkte berechnet
        /// Diese Produkts werden vorher in den Produktkorb hinzugefügt bzw. im Produktkorb ersetzt
        /// Die erzeugte Versorgung wird ggf. zu einem vorhandenem Versorgungsbetrag addiert
        /// </summary>
        /// <param name="_produktId">Produkt-ID des neu zu berechnenden Produkts, wenn keines: null</param>
        /// <param name="_versArt">Versorgungsart</param>
        /// <param name="_mitGrv">Versorgung aus der GRV berücksichtigen</param>
        public void BerechneVersorgung(string _produktId, BT_ST_Versorgungsart _versArt, bool _mitGrv)
        {
            // Only old-age and occupational disability provision are supported; any other type
            // throws.
            if (_versArt != BT_ST_Versorgungsart.Berufsunfaehigkeit
                && _versArt != BT_ST_Versorgungsart.Alter)
            {
                throw new ArgumentException
                    ("interner Fehler in Leben.BerechneVersorgung: nur Alter oder BU erlaubt", "_versArt");
            }

            List<BT_VorhandenerVersorgungsbaustein> versBausteine = null;
            List<BT_VorhandenerVersorgungsbaustein> versBausteineBav = null;
            if (_produktId != null)
            {
                // Without a product ID no modules are built, and the first analysis run gets null.
                versBausteine = WandelBiproLebenProdukteInVersorgungsbausteine(new string[]{ _produktId }, _versArt, BT_ST_Zahlungsweise.Monatlich_8);
            }

            // Bei Änderung Produkt muss auch der Rentenbeginn angepasst werden!
            BT_AnalysePartnerDaten anaPartnerDaten = AnalysePartnerDatenKunde;
            var prod = this.TAA.GetProdukt(_produktId) as BT_Produkt;
            if (!_mitGrv)
            {
                // Produkt bearbeiten
                if (prod!= null && prod.IstBav())
                {
                    // For a company pension product, and only when statutory pension is excluded,
                    // the desired pension start moves to the product's expiry date before any
                    // calculation runs.
                    anaPartnerDaten.GewuenschterRentenbeginn_DateTime = prod.Ablauf_DateTime;
                    if (versBausteine != null)
                    {
                        // The company pension product is also converted as one-off old-age
                        // provision (its capital) and calculated again separately below.
                        versBausteineBav = WandelBiproLebenProdukteInVersorgungsbausteine(
                            new string[] { _produktId }, BT_ST_Versorgungsart.Alter, BT_ST_Zahlungsweise.Einmalig_6);
                    }
                }
            }

            BT_Versorgungsanalyse calcVersorgung = new BT_Versorgungsanalyse(Daten);

            calcVersorgung.BerechneVersorgung(versBausteine, _mitGrv);

            // Removes earlier results recorded for this product alone, so a recalculation replaces
            // them. Sums that also list other product IDs are kept.
            anaPartnerDaten.VersorgungNachAbschluss
                      .RemoveAll(_vers => ((IList<String>)_vers.ProduktID).Contains(_produktId) && ((IList<String>)_vers.ProduktID).Count == 1);

            // Produkt-ID am Resultat speichern
            BT_VersorgungsSumme _versSumme = anaPartnerDaten.GetVersorgungsSumme(_versArt);
            // The sum for the requested provision type is tagged with the product ID and recorded
            // as provision after conclusion.
            if ((_produktId != null) && (_versSumme != null))
            {
                ((IList<String>)_versSumme.ProduktID).Add(_produktId);
                ((IList<BT_VersorgungsSumme>)anaPartnerDaten.VersorgungNachAbschluss).Add(_versSumme);
                if ((versBausteineBav != null) && (versBausteineBav.Any()))
                {
                    // Second run with the one-off old-age modules. Its sum is looked up by the
                    // first module's own type when set, otherwise by the requested type.
                    calcVersorgung.BerechneVersorgung(versBausteineBav, _mitGrv);

                    BT_ST_Versorgungsart _artID_1 = _versArt;
                    if (versBausteineBav.First().ArtID.HasValue)
                        _artID_1 = versBausteineBav.First().ArtID.Value;
                    BT_VersorgungsSumme _versSumme1 = anaPartnerDaten.GetVersorgungsSumme(_artID_1);
                    if (_versSumme1 != null)
                    {
                        ((IList<String>)_versSumme1.ProduktID).Add(_produktId);
                        ((IList<BT_VersorgungsSumme>)anaPartnerDaten.VersorgungNachAbschluss).Add(_versSumme1);
                    }
                }
            }

            // A final run without modules follows once the per-product sums have been recorded.
            calcVersorgung.BerechneVersorgung(null, _mitGrv);
        }

        //-----------------------------------   LE Versorgungsanalyse Ende   ---------

        public void BelegeNettoBeitragsVerlauf(BT_Produkt _lebenProdukt)
        {
            // Throws when no product is passed, and also when the gross contribution is zero or
            // less. In neither case is the net contribution history filled.
            if (_lebenProdukt == null)
            {
                throw this.ExceptionArgumentNullLeben("_lebenProdukt", "BelegeNettoBeitragsVerlauf benötigt ein gültiges BiPRO-Leben-Produkt");
            }

            decimal komplettBeitrag = _lebenProdukt.Get_Bruttobeitrag();

            if (komplettBeitrag > 0)
            {
                BL.SteuerRechner.BT_DMErweiterungenAnalysePartnerDaten.BelegeNettoBeitragsVerlauf(_lebenProdukt, komplettBeitrag);
            }
            else
            {
                throw new ArgumentException("BelegeNettoBeitragsVerlauf benötigt BiPRO-Leben-Produkt mit Brutto-Beitrag", "_lebenProdukt");
            }
        }

        /// <summary>
        /// Prüft nach unten angegebenen Kriterien auf eine automatische Brutto-/Nettobeitrag-Berechnung
        /// </summary>
        /// <returns>bool</returns>
        protected bool AutoNettoBeitragMoeglich(BT_Produkt _lebenProdukt)
        {
            const String funcName = "AutoNettoBeitragMoeglich";
            if (_lebenProdukt == null)
            {
                throw this.ExceptionArgumentNullLeben("_lebenProdukt", "interner Fehler: " + funcName + " benötigt ein Leben-Produkt");
            }

            // A missing product or main insurance throws. The checks below run in order, and the
            // first failing one returns false.
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                throw new NullReferenceException("interner Fehler: AutoNettoBeitragMöglich benötigt BiPRO-Leben-Produkt mit gültiger HV");
            }

            /*  Folgende Kriterien müssen erfüllt sein, damit die Anwendung eine Automatische
                Berechnung von Brutto-/Nettobeitrag durchführt:

                - Vorgabeart ist Bruttobeitrag.
                - Es wurde keine Dynamik angegeben die bei der Berechnung verwendet wird.
                - Unterversicherungen dürfen nicht vor der Hauptversicherung enden.
                - Überschussverwendung muss auf nicht Beitragsverrechen eingestellt sein da es sonst automatisch einen Beitrag vorgibt.
             */

            // Vorgabe Art ist auf Bruttobeitrag eingestellt ?
            BT_VorgabeArtInfo vai = BT_VorgabeArtInfo.Create(_lebenProdukt);
            // A missing preset type, or any type other than gross contribution, rules out the
            // automatic calculation.
            if (vai == null || vai.Schluessel != BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
            {
                return false;
            }

            // Produkt / Elementarprodukt hat keine Dynamik
            if (_lebenProdukt.Dynamik.Any(_dyn => _dyn.Hochrechnung != false) || hv.Dynamik.Any(_dyn => _dyn.Hochrechnung != false))
            {
                // Dynamics entries whose Hochrechnung is true or null count as used, on the
                // product or on the main insurance. Only entries explicitly set to false are
                // ignored.
                return false;
            }

            // Unterversicherungen dürfen nicht vor der Hauptversicherung enden
            var unterVersicherungen = _lebenProdukt.Elementarprodukt.OfType<BT_Elementarprodukt>().Where(_elProd => _elProd.IstHauptversicherung == false);
            if (unterVersicherungen.Any())
            {
                int? hvEndAlter = _lebenProdukt.GetEndalterHV();
                if (hvEndAlter == null)
                {
                    // When riders exist, a missing end age for the main insurance rules out the
                    // automatic calculation.
                    return false;
                }
                foreach (BT_Elementarprodukt uv in unterVersicherungen)
                {
                    // Each rider needs an end age no lower than the main insurance's. With a main
                    // end age of 65, a rider ending at 65 or later passes, while one ending at 60
                    // or with no end age returns false.
                    if (uv.Endalter != null && !(uv.Endalter < hvEndAlter))
                    {
                        continue;
                    }
                    return false;
                }
            }

            // Überschussverwendung muss auf nicht Beitragsverrechen eingestellt sein
            if (_lebenProdukt.Elementarprodukt.OfType<BT_Elementarprodukt>()
                            .Any(_elProdukt => _elProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
            {
                // This checks every elementary product, the main insurance included.
                return false;
            }
            return true;
        }
    }
}
