/*
 * Builds the on-screen concept output for a life or pension contract as an ordered list of output
 * objects. It also supplies a contract-duration text and a check for a stored risk-assessment
 * result. ErzeugeKonzeptAusgabe reads the product and its main elementary product. It appends
 * blocks in a fixed order: premiums, benefits at survival with an optional lump-sum alternative, a
 * second block at the end of the payout phase, death benefit and survivor pension. The amounts
 * arrive as preformatted strings from calculation methods of the class, and rows are suppressed by
 * comparing them with "NULL", "0" or "0,00". A flag set for products that are neither bAV nor
 * Basis/Zulagen rente switches from an itemized sum to a "possible total, of which" layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.AntragOF;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Klasse für das Leben des Oberflächenmodus
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns "Vertragsdauer: " followed by the term. For a Leistungsdepot the term is
        /// DauerInJahren in whole years, using the singular "Jahr" when it is 1. Otherwise the term
        /// comes from Dauer's years and months, and the text stays at the bare prefix when Dauer is
        /// null. For example, 12 years and 1 month gives "Vertragsdauer: 12 Jahre 1 Monat".
        /// </summary>
        private string getVertragsDauerAusgabe(BT_Elementarprodukt _hv)
        {
            string dauerAusgabe = "Vertragsdauer: ";
            string jahre = "Jahre";

            if (_hv.IstLeistungsdepot())
            {
                if (_hv.DauerInJahren() == 1)
                    jahre = "Jahr";

                dauerAusgabe += _hv.DauerInJahren() + " " + jahre;
            }
            else
            {
                BT_Dauer _dauer = _hv.Dauer;
                {
                    if (_dauer != null)
                    {
                        // The singular or plural word is chosen before any text is appended. A
                        // missing value keeps the plural default.
                        if (_dauer.LaufzeitJahre.HasValue)
                            if (_dauer.LaufzeitJahre.Value == 1)
                                jahre = "Jahr";

                        string monate = "Monate";
                        if (_dauer.LaufzeitMonate.HasValue)
                            if (_dauer.LaufzeitMonate.Value == 1)
                                monate = "Monat";
                        // A part is appended only when it is present and greater than zero. The
                        // year part ends with a space so a month part can follow, which leaves a
                        // trailing space when there are no months (e.g. "Vertragsdauer: 5 Jahre
                        // ").
                        if (_dauer.LaufzeitJahre.HasValue)
                            if (_dauer.LaufzeitJahre.Value > 0)
                                dauerAusgabe += _dauer.LaufzeitJahre.Value + " " + jahre + " ";
                        if (_dauer.LaufzeitMonate.HasValue)
                            if (_dauer.LaufzeitMonate.Value > 0)
                                dauerAusgabe += _dauer.LaufzeitMonate.Value + " " + monate;
                    }
                }
            }
            return dauerAusgabe;
        }

        /// <summary>
        /// The order of the Add calls below is the display order. The Baustein helpers append to
        /// the same list in place.
        /// </summary>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeKonzeptAusgabe()
        {
            List<BT_AusgabeObjekt> IO_BT_AusgebenListe = new List<BT_AusgabeObjekt>();

            // The product is null-checked further down, but the elementary product is dereferenced
            // without a check, so it must be set before this method runs.
            BT_Produkt _produkt = LebenProdukt;
            BT_Elementarprodukt _elementarprodukt = LebenElementarProduktHV;

            BausteinJahresrente(IO_BT_AusgebenListe, _elementarprodukt);

            BausteinBeitragsdepoteinzahlung(IO_BT_AusgebenListe, _produkt);

            if (_produkt != null)
            {
                // The gross premium row appears only for a present product that is not a
                // mixed-financed bAV. The mixed case gets its premium rows from
                // BausteinBeitragBavMisch below. The label combines "Beitrag" with the
                // payment-mode text.
                if (!_produkt.IstMischfinanzierteBav())
                {
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(string.Format(@"Beitrag {0}", ((BT_EnumToString.Zahlweise(_elementarprodukt.GewuenschteZahlungsweise)))), BeitragBruttoGemaessZahlweise(_produkt, 0)));
                }
            }

            BausteinBeitragNettoGemaessZahlweise(IO_BT_AusgebenListe, _produkt);

            BausteinBeitragBavMisch(IO_BT_AusgebenListe, _elementarprodukt.GewuenschteZahlungsweise, _produkt);

            BausteinZVSBeitrag(IO_BT_AusgebenListe);

            BausteinDynamik(IO_BT_AusgebenListe, _elementarprodukt);

            // The text stays empty when there is no projection rate, so the survival heading then
            // shows only "bei Erleben". With a rate it reads "mit Wertsteigerung <rate> % " plus a
            // superscript 1 and ")", which works as a footnote marker.
            string mitWertsteigerung = string.Empty;
            if (_elementarprodukt.Hochrechnungszins != null)
            {
                mitWertsteigerung = @"mit Wertsteigerung " + _elementarprodukt.Hochrechnungszins + " % " + /* Zeichen für hochgestelltes 1: */ BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";

                if (_elementarprodukt.IstInvestmentorientierteRente_R())
                    mitWertsteigerung += " vor Rentenbeginn";
            }

            string bei_Erleben = @"bei Erleben ";
            string zum_Beginn_der_Abrufphase = @"zum Beginn der Abrufphase ";
            string zum_Ende_der_Abrufphase = @"zum Ende der Abrufphase ";

            if (_elementarprodukt.GetAbrufphaseJahre() != null && _elementarprodukt.GetAbrufphaseJahre() > 0)
            {
                if (_elementarprodukt.IstDynamischeUeberschussrente_H() || _elementarprodukt.IstTeildynamischeBonusrente_I())
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(bei_Erleben, zum_Beginn_der_Abrufphase));
                else if (_elementarprodukt.IstInvestmentorientierteRente_R())
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(bei_Erleben, zum_Ende_der_Abrufphase));

                // Rebuilding the text drops the " vor Rentenbeginn" suffix added above for R
                // products. In this branch the rate line is always shown, even when the rate is
                // null.
                mitWertsteigerung = @"mit Wertsteigerung " + _elementarprodukt.Hochrechnungszins + " % " + /* Zeichen für hochgestelltes 1: */ BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(mitWertsteigerung));
            }
            else
            {
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(bei_Erleben, mitWertsteigerung));
            }

            // Every benefit value is a formatted string, not a number. The visibility checks below
            // therefore compare against literal texts.
            string renteMtlGarantiert = null;
            string renteMtlAusUeberschuessen = null;
            string renteMtlAusBewertungsreserven = null;
            string renteMtlGesamt = null;

            string kapitalAbfindungGarantiert = null;
            string kapitalAbfindungAusUeberschuessen = null;
            string kapitalEinmalAusBewertungsreserven = null;
            string gesamteKapitalAbfindung = null;

            // With a payout phase, the phase-aware calculations run with a year offset of 0,
            // giving values at the start of the payout phase.
            if (_elementarprodukt.HatAbrufphase())
            {
                renteMtlGarantiert = GarantierteRenteAbrufphase(_produkt, 0);
                renteMtlAusUeberschuessen = RenteMtlAusUeberschuessenAbrufphase(_produkt, 0, null);
                renteMtlAusBewertungsreserven = RenteMtlAusBewertungsreservenAbrufphase(_produkt, 0, null);
                renteMtlGesamt = GesamteRenteAbrufphaseMitBwr(_produkt, 0, null);

                kapitalAbfindungGarantiert = GarantierteKapitalabfindungAbrufphase(_produkt, 0);
                kapitalAbfindungAusUeberschuessen = KapitalabfindungAusUeberschuessenAbrufphase(_produkt, 0, null);
                kapitalEinmalAusBewertungsreserven = KapitalzahlungAusBewertungsreservenAbrufphase(_produkt, 0, null);
                gesamteKapitalAbfindung = GesamteKapitalabfindungAbrufphaseMitBwr(_produkt, 0, null);
            }
            else
            {
                // Without a payout phase, the contract term in years is passed on, falling back to
                // 0 when the term is unknown.
                var jahre = _elementarprodukt.DauerInJahren() ?? 0;

                renteMtlGarantiert = GarantierteRenteMtl(_produkt, jahre);
                renteMtlAusUeberschuessen = RenteMtlAusGesamtenUeberschuessen(_produkt, null);
                renteMtlAusBewertungsreserven = RenteMtlAusBewertungsreserven(_produkt, null);
                renteMtlGesamt = GesamteRenteMtlMitBwr(_produkt, jahre, null, 2);

                kapitalAbfindungGarantiert = GarantierteKapitalabfindung(_produkt, jahre);
                kapitalAbfindungAusUeberschuessen = KapitalabfindungAusUeberschuessen(_produkt, null);
                kapitalEinmalAusBewertungsreserven = KapitalzahlungAusBewertungsreserven(_produkt, null);
                gesamteKapitalAbfindung = GesamteKapitalabfindungMitBwr(_produkt, null, jahre);
            }

            BausteinRenteMonatlichGarantiert(IO_BT_AusgebenListe, renteMtlGarantiert);

            // This flag is false when the product is null, so a missing product falls back to the
            // itemized layout.
            bool _istVmby = _produkt != null && !_produkt.IstBav() && !_produkt.IstBasisRenteOderZulagenRente();
            if (!_istVmby)
            {
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Rente aus Überschuss", renteMtlAusUeberschuessen));
                // The reserve row is hidden when the value is "NULL" or "0,00". Unlike the
                // lump-sum check further down, a plain "0" is not filtered here.
                if (renteMtlAusBewertungsreserven != "NULL" && renteMtlAusBewertungsreserven != "0,00")
                {
                    BausteinRenteAusBewertungsreserven(IO_BT_AusgebenListe, renteMtlAusBewertungsreserven);
                }
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(GetGesamteRenteText(_elementarprodukt), renteMtlGesamt));
            }
            else
            {
                // In the flagged layout the total comes first, and the valuation-reserve share
                // follows as a "davon" sub-row.
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche gesamte Rente", renteMtlGesamt));
                if (renteMtlAusBewertungsreserven != "NULL" && renteMtlAusBewertungsreserven != "0,00")
                {
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("davon"));
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("   Rente aus Bewertungsreserven", renteMtlAusBewertungsreserven));
                }
            }

            BausteinRentensteigerung(_elementarprodukt, IO_BT_AusgebenListe);

            // The lump-sum alternative needs a positive term and a non-Basisrente product. A null
            // DauerInJahren compares as false, so the block is skipped.
            if (_elementarprodukt.DauerInJahren() > 0 && !_elementarprodukt.IstBasisRente())
            {
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(@"o d e r"));

                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(@"Kapitalabfindung garantiert ", kapitalAbfindungGarantiert));

                if (!_istVmby)
                {
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"+ Überschuss ", kapitalAbfindungAusUeberschuessen));
                    // The lump-sum reserve row is hidden for "NULL", "0" and "0,00".
                    if (kapitalEinmalAusBewertungsreserven != "NULL" && kapitalEinmalAusBewertungsreserven != "0"
                        && kapitalEinmalAusBewertungsreserven != "0,00")
                    {
                        IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"+ Bewertungsreserven ", kapitalEinmalAusBewertungsreserven));
                    }
                }

                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"gesamte Kapitalabfindung ", gesamteKapitalAbfindung));
                // For flagged products the reserve share is shown under the total as "davon"
                // instead of being added as a summand.
                if (_istVmby && kapitalEinmalAusBewertungsreserven != "NULL" && kapitalEinmalAusBewertungsreserven != "0" && kapitalEinmalAusBewertungsreserven != "0,00")
                {
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(@"davon"));
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"   Bewertungsreserven ", kapitalEinmalAusBewertungsreserven));
                }
            }

            // For payout-phase products a second benefit block follows, with the number of
            // payout-phase years as the offset, giving values at the end of that phase.
            if (_elementarprodukt.HatAbrufphase())
            {
                var jahre = _elementarprodukt.GetAbrufphaseJahre() ?? 0;

                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(@"bei Erleben", @" zum Ende der Abrufphase"));
                var wertsteigerungAbrufphase = BT_WertsteigerungInfo.Wertsteigerung(_elementarprodukt);
                // When no growth rate is available, the text shows "<fehlt>" instead of a
                // percentage.
                var mitWertsteigerungAbrufphase = @"mit Wertsteigerung " + (wertsteigerungAbrufphase.HasValue ?  wertsteigerungAbrufphase.Value + " % " + /* Zeichen für hochgestelltes 1: */ BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")"  : "<fehlt>");
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("", mitWertsteigerungAbrufphase));
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(@"Rente monatlich garantiert", GarantierteRenteAbrufphase(_produkt, jahre)));

                if (!_istVmby)
                {
                    BausteinRenteAusUeberschussGesamtEndeAbrufphase(IO_BT_AusgebenListe, _produkt);

                    BausteinRenteAusBewertungsreservenEndeAbrufphase(IO_BT_AusgebenListe, _produkt);

                    // The total at the end of the payout phase is calculated with the "gut"
                    // scenario, while the other calls in this block pass null.
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"gesamte Rente", GesamteRenteAbrufphaseMitBwr(_produkt, jahre, BT_ST_Szenario.gut)));
                }
                else
                {
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"mögliche gesamte Rente", GesamteRenteAbrufphaseMitBwr(_produkt, jahre, BT_ST_Szenario.gut)));
                    var renteAusBewRes = RenteMtlAusBewertungsreservenAbrufphase(_produkt, jahre, null);
                    // Only "NULL" hides this row, so a zero amount such as "0,00" is still
                    // displayed.
                    if (renteAusBewRes != "NULL")
                    {
                        IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("davon"));
                        IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("   Rente aus Bewertungsreserven", renteAusBewRes));
                    }
                }

                BausteinRentensteigerung(_elementarprodukt, IO_BT_AusgebenListe);

                // The lump-sum alternative at the end of the payout phase again needs a positive
                // contract term.
                if (_elementarprodukt.DauerInJahren() > 0)
                {
                    string kapitalAbfindungGarantiertAbrufphase = GarantierteKapitalabfindungAbrufphase(_produkt, jahre);
                    string gesamteKapitalAbfindungAbrufphase = GesamteKapitalabfindungAbrufphaseMitBwr(_produkt, jahre, null);
                    string kapitalAbfindungAusUeberschuessenAbrufphase = KapitalabfindungAusUeberschuessenAbrufphase(_produkt, jahre, null);
                    string kapitalAbfindungAusBewertungsreservenAbrufphase = KapitalzahlungAusBewertungsreservenAbrufphase(_produkt, jahre, null);

                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(@"o d e r"));
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(@"Kapitalabfindung garantiert ", kapitalAbfindungGarantiertAbrufphase));
                    if (!_istVmby)
                    {
                        IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"+ Überschuss ", kapitalAbfindungAusUeberschuessenAbrufphase));
                        // As at the start of the phase, only "NULL" hides the reserve row here.
                        if (kapitalAbfindungAusBewertungsreservenAbrufphase != "NULL")
                        {
                            IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"+ Bewertungsreserven ", kapitalAbfindungAusBewertungsreservenAbrufphase));
                        }
                    }

                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"gesamte Kapitalabfindung ", gesamteKapitalAbfindungAbrufphase));
                    if (_istVmby && kapitalAbfindungAusBewertungsreservenAbrufphase != "NULL")
                    {
                        IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(@"davon"));
                        IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(@"   Bewertungsreserven ", kapitalAbfindungAusBewertungsreservenAbrufphase));
                    }
                }
            }

            // With a broken insurance year the guaranteed death benefit is taken from the
            // elementary product. Otherwise it is calculated from the product with argument 1.
            string _todLeistung;
            if (_elementarprodukt.HatGebrochenesVersJahr())
                _todLeistung = GarantierteTodesfallleistung(_elementarprodukt);
            else
                _todLeistung = GarantierteTodLeistung(_produkt, 1);

            // The branches are checked in order and the first match wins. A death benefit with a
            // pension guarantee period shows the first-year amount. Otherwise a Garantiekapital
            // attribute shows a surrender-value text.
            if (_elementarprodukt.HatTodesfallleistung() && _elementarprodukt.HatRentengarantiezeit())
            {
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle2FettFett(@"bei Tod", @"im 1. Jahr", _todLeistung));
            }
            else if (_elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.Garantiekapital))
            {
                // A single premium (Einmalig_6) guarantees at least that premium. Regular payment
                // guarantees at least the contributions paid for the main insurance.
                if (_elementarprodukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(@"bei Tod"));
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(@"gesamter Rückkaufswert, mindestens Einmalbeitrag"));
                }
                else
                {
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(@"bei Tod"));
                    IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(@"gesamter Rückkaufswert, mindestens eingezahlte Beiträge für die Hauptversicherung"));
                }
            }
            else if (!_elementarprodukt.IstBasisRente() && !_elementarprodukt.HatHinterbliebenenrente())
            {
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                IO_BT_AusgebenListe.Add(BT_BildschirmausgabeFabrik.Tabelle2FettFett(@"bei Tod", @"pro Beitragsjahr ", _todLeistung));
            }

            BausteinHinterbliebenenRente(IO_BT_AusgebenListe, _produkt);

            return IO_BT_AusgebenListe;
        }

        /// <summary>
        /// Returns true only when the application, its additional data and a BT_Antragspruefung
        /// entry exist, and the first such entry has a non-null Pruefergebnis. Any later entries
        /// are ignored.
        /// </summary>
        private bool HatErgebnisRisikopruefung()
        {
            // The null checks guard the OfType calls. Count() enumerates the additional data once
            // and FirstOrDefault enumerates it again.
            if (Antrag != null && Antrag.ZusaetzlicheAntragsdaten != null &&
                Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung antragspruefung = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (antragspruefung != null)
                    return (antragspruefung.Pruefergebnis != null);
            }
            return false;
        }
    }
}
