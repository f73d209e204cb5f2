/*
 * Appends the survival ("bei Erleben") section for a life product to a list of BT_AusgabeObjekt
 * rows that the caller owns, taking every figure from the element returned by
 * GetHauptVersicherung. BausteinUeberschriftErleben first adds a heading. Tariff flags and the
 * presence of an Abrufphase then decide which monthly pension rows follow. Finally it adds an "o d
 * e r" alternative with lump-sum rows. Several branches return early, so later parts are skipped
 * for those tariffs. Figures arrive as strings from helper methods and are parsed to decimals only
 * to decide whether a row is shown. ZeileImErstenRentenbezugsjahr and GetGesamteRenteText supply a
 * heading and a row label used inside that flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Helper.Common;
using Unfall;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.CytaVio;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Nothing is added when the product has no main element. _beginn chooses whether
        /// Abrufphase figures refer to the start of that phase (offset 0 or the overloads without a
        /// year count) or its end (GetAbrufphaseJahre years). _fussNoteCount is only passed through
        /// to the helpers that build footnote-bearing text. The list is changed in place, so rows
        /// are appended after whatever it already holds.
        /// </summary>
        public void BausteinUeberschriftErleben(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt, bool _beginn = true,
            int _fussNoteCount = 1)
        {
            // Every later figure comes from this element; without it not even the heading is
            // written, so the list stays unchanged.
            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }
            // An empty list, or a last entry that is not a BT_Zeile, yields null here, so no
            // separating blank line is added.
            BT_Zeile z = _ausgabeListe.LastOrDefault() as BT_Zeile;
            if (z != null && z.WortgruppenListe.Count > 0)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile()); // Leerzeile einfuegen wenn Zeile mit wert existiert
            }
            // A null DauerInJahren becomes 0, and that 0 is what the pension and lump-sum helpers
            // below receive as the duration.
            int dauer = hv.DauerInJahren() ?? 0;
            // The heading and pension part is skipped entirely for IstDoppelInvestSofortRente;
            // that case only gets the "im 1. Rentenbezugsjahr" heading from
            // ZeileImErstenRentenbezugsjahr below.
            if (!hv.IstDoppelInvestSofortRente())
            {
                if (!hv.HatAbrufphase())
                {
                    // Without an Abrufphase, the normal-text part of the heading comes from
                    // BausteinTextMitWertsteigerung, which also receives the footnote count.
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ", BausteinTextMitWertsteigerung(hv, _fussNoteCount)));
                }
                else
                {
                    // With an Abrufphase the heading names the point in time: _beginn selects
                    // start or end, and BAV products with IstInvestGarant get "Abrufzeitraum"
                    // instead of "Abrufphase".
                    if (_beginn)
                    {
                        if (_produkt.IstBav() && hv.IstInvestGarant())
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben", " zum Beginn des Abrufzeitraums"));
                        }
                        else
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben", " zum Beginn der Abrufphase"));
                        }
                    }
                    else
                    {
                        if (_produkt.IstBav() && hv.IstInvestGarant())
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben", " zum Ende des Abrufzeitraums"));
                        }
                        else
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben", " zum Ende der Abrufphase"));
                        }
                    }
                }
                // Only with an Abrufphase is a separate BausteinMitWertsteigerung block appended;
                // without one, BausteinTextMitWertsteigerung already went into the heading.
                if (hv.HatAbrufphase())
                {
                    BausteinMitWertsteigerung(_ausgabeListe, hv, _fussNoteCount);
                }
                // IstDaxRente has its own layout and returns at its end. Inside this
                // non-DoppelInvestSofortRente branch, the Gewinn, Anfangsrente and lump-sum parts
                // further down are therefore never reached for it.
                if (hv.IstDaxRente())
                {
                    // The total is computed with the full duration; the indented rows after
                    // "davon" list its parts.
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche gesamte Rente monatlich", GesamteRenteMtlMitBwr(_produkt, dauer), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("davon"));
                    if (hv.IstTeildynamischeBonusrente_I())
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("   Rente aus teildynamischer Bonusrente", TeildynamischeBonusrente(_produkt, null, dauer), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                    }
                    // The Schlussüberschuss row is left out for IstEinmalbeitrag, both here and in
                    // the Dax lump-sum breakdown below.
                    if (!hv.IstEinmalbeitrag())
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("   Rente aus Schlussüberschuss", RenteMtlAusSchlussueberschuss(_produkt), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                    }
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("   Rente aus Bewertungsreserven", RenteMtlAusBewertungsreserven(_produkt), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));

                    // BausteinRentensteigerung and a blank line close the pension figures before
                    // the lump-sum figures of the Dax layout.
                    BausteinRentensteigerung(hv, _ausgabeListe);
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    // This branch already requires IstDaxRente, so the test reduces to
                    // IstBasisRente being false; only then is the lump-sum block shown.
                    if (!(hv.IstBasisRente() && hv.IstDaxRente()))
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche gesamte Kapitalabfindung", GesamteKapitalabfindungMitBwr(_produkt, null, dauer), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("davon"));
                        if (!hv.IstEinmalbeitrag())
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("   Schlussüberschuss", SchlussUeberschussKapital(_produkt, null, dauer), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                        }
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("   Bewertungsreserven", KapitalzahlungAusBewertungsreserven(_produkt), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                    }
                    return;
                }
                // Main elements for which neither check holds get no pension rows here and go
                // straight on to the shared part that follows this block.
                if (hv.IstDynamischeUeberschussrente_H() || hv.IstTeildynamischeBonusrente_I()) // neuer tarif
                {
                    if (!hv.HatAbrufphase())
                    {
                        // Fund-linked main elements (IstFondsgebunden) get none of the three rows
                        // for guaranteed pension, surplus pension and Bewertungsreserven. Only the
                        // total row and BausteinRentensteigerung further down apply to them.
                        if (!hv.IstFondsgebunden())
                        {
                            string rente = GarantierteRenteMtl(_produkt, dauer);
                            // IstZulagenRente and non-conventional tariffs both use
                            // BausteinRenteMonatlich; only conventional tariffs that are not
                            // IstZulagenRente use BausteinRenteMonatlichGarantiert.
                            if (hv.IstZulagenRente() && hv.IstKonventionell())
                            {
                                BausteinRenteMonatlich(_ausgabeListe, rente);
                            }
                            else if (hv.IstKonventionell())
                            {
                                BausteinRenteMonatlichGarantiert(_ausgabeListe, rente);
                            }
                            else
                            {
                                BausteinRenteMonatlich(_ausgabeListe, rente);
                            }
                        }
                        if (!hv.IstFondsgebunden())
                        {
                            BausteinRenteAusUeberschussGesamt(_ausgabeListe);
                        }
                        if (!hv.IstFondsgebunden())
                        {
                            BausteinRenteAusBewertungsreserven(_ausgabeListe, RenteMtlAusBewertungsreserven(_produkt));
                        }
                    }
                    else // mit Abrufphase
                    {
                        // At the start, the one-argument GarantierteRenteAbrufphase is used. At
                        // the end, the Abrufphase length in years is passed, falling back to 0
                        // when GetAbrufphaseJahre returns null.
                        if (_beginn)
                        {
                            if (!hv.IstFondsgebunden())
                            {
                                string rente = GarantierteRenteAbrufphase(_produkt);
                                BausteinRenteMonatlich(_ausgabeListe, rente);
                            }
                            if (!hv.IstFondsgebunden())
                            {
                                BausteinRenteAusUeberschussGesamtBeginnAbrufphase(_ausgabeListe, _produkt);
                            }
                            if (!hv.IstFondsgebunden())
                            {
                                BausteinRenteAusBewertungsreservenBeginnAbrufphase(_ausgabeListe, _produkt);
                            }
                        }
                        else
                        {
                            if (!hv.IstFondsgebunden())
                            {
                                string rente = GarantierteRenteAbrufphase(_produkt, hv.GetAbrufphaseJahre() ?? 0);
                                BausteinRenteMonatlich(_ausgabeListe, rente);
                            }
                            if (!hv.IstFondsgebunden())
                            {
                                BausteinRenteAusUeberschussGesamtEndeAbrufphase(_ausgabeListe, _produkt);
                            }
                            if (!hv.IstFondsgebunden())
                            {
                                BausteinRenteAusBewertungsreservenEndeAbrufphase(_ausgabeListe, _produkt);
                            }
                        }
                    }
                    // The total row is omitted for IstInvestmentorientierteRente_R. Its label
                    // comes from GetGesamteRenteText, which returns an empty string for tariffs it
                    // does not match.
                    if (!hv.IstDoppelInvestSofortRente()
                        && !hv.IstInvestmentorientierteRente_R())
                    {
                        string renteText = GetGesamteRenteText(hv);
                        if (!hv.HatAbrufphase())
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(renteText, GesamteRenteMtlMitBwr(_produkt, dauer), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                        }
                        else
                        {
                            if (_beginn)
                            {
                                // Offset 0 refers to the start of the Abrufphase, matching the
                                // _beginn choice already made for the heading.
                                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(renteText, GesamteRenteAbrufphaseMitBwr(_produkt, 0), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                            }
                            else
                            {
                                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(renteText, GesamteRenteAbrufphaseMitBwr(_produkt, hv.GetAbrufphaseJahre() ?? 0), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                            }
                        }
                    }
                    // Runs for fund-linked tariffs too, after the total row.
                    BausteinRentensteigerung(hv, _ausgabeListe);
                }
            }
            // Every main element reaches this point except IstDaxRente ones that returned above,
            // including tariffs that received no pension rows at all.
            ZeileImErstenRentenbezugsjahr(hv, _ausgabeListe);
            // BausteinGewinnRente is skipped when the product is IstBieneMaja.
            if (!_produkt.IstBieneMaja())
            {
                BausteinGewinnRente(_ausgabeListe, hv);
            }
            // The Abrufphase variant also takes _beginn, so its Anfangsrente figures refer to the
            // same point in time as the heading.
            if (!hv.IstDoppelInvestSofortRente())
            {
                if (!hv.HatAbrufphase())
                {
                    AnfangsrenteGarantierente(_ausgabeListe, _produkt, _fussNoteCount);
                }
                else
                {
                    AnfangsrenteGarantierenteAbrufphase(_ausgabeListe, _produkt, _fussNoteCount, _beginn);
                }
            }
            // Teil2 Kapitalabfindung bei Erleben
            if (hv.IstDoppelInvestSofortRente() || hv.IstKonzeptTarif()
                || hv.IstBasisRente() || hv.IstDaxRente())
            {
                // No lump-sum alternative is shown for IstDoppelInvestSofortRente,
                // IstKonzeptTarif, IstBasisRente or IstDaxRente; for these the output ends with
                // the pension part.
                return;
            }
            // The separator is added before any lump-sum figure is checked, so it appears even
            // when none of the following rows pass their tests.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("o d e r"));
            // These stay 0 when a string does not parse, because decimal.TryParse sets its out
            // value to 0 on failure. A null or non-numeric figure therefore hides every row that
            // depends on it.
            decimal ueberschuss = 0;
            decimal bewertungsreserve = 0;
            decimal gesamteKapitalabfindung = 0;
            string garantierteKapitalabfindung;
            string gesamteKapitalabfindungMitBwr;
            string kapitalAusBewertungsreserve;
            string kapitalAusUeberschuessen;
            // BAV products have their own layout and return at its end. Without an Abrufphase the
            // four figures use the full duration, at its start the overloads without a year count
            // (or 0), and at its end the Abrufphase length.
            if (_produkt.IstBav())
            {
                if (!hv.HatAbrufphase())
                {
                    garantierteKapitalabfindung = GarantierteKapitalabfindung(_produkt, dauer);
                    gesamteKapitalabfindungMitBwr = GesamteKapitalabfindungMitBwr(_produkt, null, dauer);
                    kapitalAusBewertungsreserve = KapitalzahlungAusBewertungsreserven(_produkt);
                    kapitalAusUeberschuessen = KapitalabfindungAusUeberschuessen(_produkt);
                }
                else if (_beginn)
                {
                    garantierteKapitalabfindung = GarantierteKapitalabfindungAbrufphase(_produkt);
                    gesamteKapitalabfindungMitBwr = GesamteKapitalabfindungAbrufphaseMitBwr(_produkt, 0);
                    kapitalAusBewertungsreserve = KapitalzahlungAusBewertungsreservenAbrufphase(_produkt);
                    kapitalAusUeberschuessen = KapitalabfindungAusUeberschuessenAbrufphase(_produkt);
                }
                else // nach Beginn
                {
                    // A null Abrufphase length becomes 0, which passes the same offset as the
                    // start case to GesamteKapitalabfindungAbrufphaseMitBwr.
                    int abrufphase = hv.GetAbrufphaseJahre() ?? 0;
                    garantierteKapitalabfindung = GarantierteKapitalabfindungAbrufphase(_produkt, abrufphase);
                    gesamteKapitalabfindungMitBwr = GesamteKapitalabfindungAbrufphaseMitBwr(_produkt, abrufphase);
                    kapitalAusBewertungsreserve = KapitalzahlungAusBewertungsreservenAbrufphase(_produkt, abrufphase);
                    kapitalAusUeberschuessen = KapitalabfindungAusUeberschuessenAbrufphase(_produkt, abrufphase);
                }
                // Zehner tariffs show the total here instead of the guaranteed amount. Further
                // down they get no surplus, Bewertungsreserven or "mögliche Kapitalabfindung"
                // rows. A null guaranteed amount adds no row.
                if (hv.IstZehnerTarif())
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("gesamte Kapitalabfindung", gesamteKapitalabfindungMitBwr, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                }
                else
                {
                    if (garantierteKapitalabfindung != null)
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantierte Kapitalabfindung", garantierteKapitalabfindung, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                    }
                }
                // Example: if kapitalAusUeberschuessen is "0" and kapitalAusBewertungsreserve does
                // not parse, both values are 0. Nothing beyond the guaranteed or total row above
                // is then added for BAV.
                decimal.TryParse(kapitalAusUeberschuessen, out ueberschuss);
                decimal.TryParse(kapitalAusBewertungsreserve, out bewertungsreserve);

                if (ueberschuss > 0 || bewertungsreserve > 0)
                {
                    if (ueberschuss > 0)
                    {
                        // Finds the first BT_ArbeitskraftAbsicherung that is not flagged as the
                        // main insurance; the result is null when the product has none.
                        BT_ArbeitskraftAbsicherung hv_aka = _produkt.Elementarprodukt.FirstOrDefault(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == false) as BT_ArbeitskraftAbsicherung;

                        // Fund-linked BAV outside a Zehner tariff shows the surplus as extra from the
                        // fund assets unless a rider exists whose surplus is used as Ansammlung
                        // before benefit.
                        if (_produkt.IstBav() && hv.IstFondsgebunden() && !hv.IstZehnerTarif() && (hv_aka == null || hv_aka.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Ansammlung_00))
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ zusätzlich aus dem Fondsguthaben", kapitalAusUeberschuessen, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                        }
                        else
                        {
                            // In this case a Zehner tariff adds no surplus row at all, even when
                            // the surplus is positive.
                            if (!hv.IstZehnerTarif())
                            {
                                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Überschuss", kapitalAusUeberschuessen, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                            }
                        }
                    }
                    if (bewertungsreserve > 0)
                    {
                        if (!hv.IstZehnerTarif())
                        {
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bewertungsreserven", kapitalAusBewertungsreserve, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                        }
                    }

                    if (!hv.IstZehnerTarif())
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche Kapitalabfindung", gesamteKapitalabfindungMitBwr, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                    }
                }
                // Returning here keeps BAV products out of the non-BAV lump-sum rows below.
                return;
            }
            else if (!hv.HatAbrufphase())
            {
                // Non-BAV products choose the four figures by the same rules as the BAV branch
                // above.
                garantierteKapitalabfindung = GarantierteKapitalabfindung(_produkt, dauer);
                gesamteKapitalabfindungMitBwr = GesamteKapitalabfindungMitBwr(_produkt, null, dauer);
                kapitalAusBewertungsreserve = KapitalzahlungAusBewertungsreserven(_produkt);
                kapitalAusUeberschuessen = KapitalabfindungAusUeberschuessen(_produkt);
            }
            else if (_beginn)
            {
                garantierteKapitalabfindung = GarantierteKapitalabfindungAbrufphase(_produkt);
                gesamteKapitalabfindungMitBwr = GesamteKapitalabfindungAbrufphaseMitBwr(_produkt, 0);
                kapitalAusBewertungsreserve = KapitalzahlungAusBewertungsreservenAbrufphase(_produkt);
                kapitalAusUeberschuessen = KapitalabfindungAusUeberschuessenAbrufphase(_produkt);
            }
            else
            {
                int abrufphase = hv.GetAbrufphaseJahre() ?? 0;
                garantierteKapitalabfindung = GarantierteKapitalabfindungAbrufphase(_produkt, abrufphase);
                gesamteKapitalabfindungMitBwr = GesamteKapitalabfindungAbrufphaseMitBwr(_produkt, abrufphase);
                kapitalAusBewertungsreserve = KapitalzahlungAusBewertungsreservenAbrufphase(_produkt, abrufphase);
                kapitalAusUeberschuessen = KapitalabfindungAusUeberschuessenAbrufphase(_produkt, abrufphase);
            }
            // The guaranteed lump sum is listed only when all of these hold: the contract is not
            // IstSofortbeginnend, it is of the GarantieInvest or DoppelInvest/InvestGarant kind,
            // and the string is neither null nor the literal text "NULL".
            if (!hv.IstSofortbeginnend() && (hv.IstGarantieInvestRente() || hv.IstDoppelInvestOderInvestGarant()))
            {
                if (garantierteKapitalabfindung != null && garantierteKapitalabfindung != "NULL")
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantierte Kapitalabfindung", garantierteKapitalabfindung, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                }
            }
            // Unlike the BAV branch, visibility here depends on the parsed total. With a total of
            // 0 or an unparsable string, neither the total row nor the Bewertungsreserven row is
            // shown, even when reserves are positive.
            decimal.TryParse(gesamteKapitalabfindungMitBwr, out gesamteKapitalabfindung);
            decimal.TryParse(kapitalAusBewertungsreserve, out bewertungsreserve);
            if (gesamteKapitalabfindung > 0)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche gesamte Kapitalabfindung", gesamteKapitalabfindungMitBwr, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                if (bewertungsreserve > 0)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("davon"));
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("   Bewertungsreserven", kapitalAusBewertungsreserve, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                }
            }
        }
        /// <summary>
        /// Adds a bold heading with empty normal text only for IstDoppelInvestSofortRente main
        /// elements; for any other it leaves the list untouched.
        /// </summary>
        public void ZeileImErstenRentenbezugsjahr(BT_Elementarprodukt _hv, List<BT_AusgabeObjekt> _ausgabeListe)
        {
            if (_hv.IstDoppelInvestSofortRente())
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("im 1. Rentenbezugsjahr", ""));
            }
        }
        /// <summary>
        /// Returns the label for the total pension row. Every IstDaxRente, and every fund-linked
        /// IstBieneMaja or IstRententarif, gets the "mögliche" wording. Conventional and
        /// IstKonzeptTarif get "gesamte Rente". A null or other main element gets an empty string.
        /// </summary>
        public string GetGesamteRenteText(BT_Elementarprodukt _hv)
        {
            if (_hv == null)
            {
                return string.Empty;
            }
            // The first check wins, so a fund-linked IstRententarif that is also IstKonzeptTarif
            // still receives the "mögliche" label.
            if (_hv.IstDaxRente() || (_hv.IstFondsgebunden() && (_hv.IstBieneMaja() || _hv.IstRententarif())))
            {
                return "mögliche gesamte Rente monatlich";
            }
            else if (_hv.IstKonventionell() || _hv.IstKonzeptTarif())
            {
                return "gesamte Rente";
            }
            return string.Empty;
        }
    }
}
