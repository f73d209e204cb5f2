/*
 * Reads balance-sheet figures for one balance date out of the value curves of a product and its
 * main contract. The constructor looks up the main contract, the commitment and two asset-value
 * curves once. The getters then read Bilanztermin, Zeile, BarwertErgebnis, Altersversorgung and
 * Altersleistungsbeginn, which the caller sets through the public properties before calling them.
 * Most amounts pass through RundeAufZehner or through Math.Round of a tenth times ten. For tariffs
 * with earned surplus, the provision is scaled up by a growth factor that depends on Zeile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.BavBasis.Bewertung
{
    public class BT_Bilanzfunktionen
    {
        #region public members
        /// <summary>
        /// Without a product nothing is looked up, and without a main contract both asset-value
        /// curves stay null and AnzahlZeilenAktivwerte stays 0. The getters that read Produkt or Hv
        /// therefore need a product that has a main contract.
        /// </summary>
        public BT_Bilanzfunktionen(BT_Produkt produkt)
        {
            this.Produkt = produkt;

            if (produkt != null)
            {
                this.Hv = produkt.GetHauptVersicherung();
                this.Zusage = produkt.GetZusage(false);

                if (this.Hv != null)
                {
                    // GetAktivwertVerlauf also sets AnzahlZeilenAktivwerte, so that count starts
                    // from here; GetAktivwertNeueRdv can raise it later.
                    this.AktivwertVerlauf = GetAktivwertVerlauf();
                    this.AktivwertVerlaufNachRentenbeginn = GetAktivwertverlaufNachRentenbeginn();
                }
            }
        }

        /// <summary>
        /// Used as a list index into the capital curve, where it must be in range, and as the
        /// numerator of the exponent in GetRueckstellungBilmogRente.
        /// </summary>
        public int Zeile { get; set; }

        /// <summary>
        /// Holds the number of entries in the asset-value curve, or 0 when there is no curve.
        /// GetAktivwertNeueRdv adds one for each call that finds no entry for the balance date.
        /// </summary>
        public int AnzahlZeilenAktivwerte { get; private set; }

        public bool IstLetzteZeile { get; set; }

        public DateTime Bilanztermin { get; set; }
        /// <summary>
        /// Only GetRueckstellung reads this. When it is null, the lifted date comparison there is
        /// false and the plain provision value is used.
        /// </summary>
        public DateTime? Altersleistungsbeginn { get; set; }

        /// <summary>
        /// Must be set before GetRueckstellung is called, since that method reads its Rueckstellung
        /// list directly.
        /// </summary>
        public DM.Zendelio.Leben.BT_BarwertErgebnis BarwertErgebnis { get; set; }

        /// <summary>
        /// A payment mode of Einmalig_6 counts as lump sum and any other mode as annuity; null
        /// counts as neither.
        /// </summary>
        public DM.Zendelio.Leben.BT_AltersVersorgung Altersversorgung { get; set; }
        #endregion

        #region private members
        private BT_Verlauf AktivwertVerlauf { get; set; }

        /// <summary>
        /// Looked up with the fixed scenario Szenario2_2 and read only when Bilanztermin lies after
        /// the product's expiry.
        /// </summary>
        private BT_Verlauf AktivwertVerlaufNachRentenbeginn { get; set; }

        private BT_Produkt Produkt { get; set; }

        private BT_Elementarprodukt Hv { get; set; }

        private BT_Zusage Zusage { get; set; }
        #endregion

        #region public methods
        /// <summary>
        /// Gibt bei einer Rentenversicherung (offen und abgedreht) im Versorgungs-/Leistungsfall für den gewählten Bilanztermin passende Wert
        /// der Rückstellung zurück.
        /// Gibt Null zurück, falls kein passender Wert gefunden wurde.
        /// </summary>
        public decimal? GetRueckstellung()
        {
            // Starts at 0, so the result is 0 when there are no provision entries, or when the
            // plain path finds no matching entry. Only GetRueckstellungBilmogRente can make it
            // null.
            decimal? rueckstellung = 0M;

            if (this.BarwertErgebnis.Rueckstellung.Count > 0)
            {
                // This is null when no entry belongs to the balance date; both paths below accept
                // that.
                var rueckstellungBilanztermin = this.BarwertErgebnis.Rueckstellung.FirstOrDefault(x => GehoertZuBilanztermin(x.Termin_DateTime, this.Bilanztermin));

                // AddDays(1) <= Altersleistungsbeginn means the balance date lies at least one day
                // before the start of the old-age benefit. A null start makes the comparison
                // false.
                if (this.Produkt.HatBolz() && this.IstTarifMitVerdientemUeberschuss() && this.Bilanztermin.AddDays(1) <= this.Altersleistungsbeginn)
                {
                    rueckstellung = this.GetRueckstellungBilmogRente(rueckstellungBilanztermin);
                }
                else 
                {
                    if(rueckstellungBilanztermin != null)
                        if (rueckstellungBilanztermin.Betrag.HasValue)
                            rueckstellung = rueckstellungBilanztermin.Betrag;
                }
            }

            if (rueckstellung.HasValue)
            {
                // Rounds to whole tens, with halves away from zero. For 1234.5: times 0.1 is
                // 123.45, rounded 123, so 1230. For 1235: times 0.1 is 123.5, rounded 124, so
                // 1240.
                rueckstellung = Math.Round(rueckstellung.Value * 0.1M, MidpointRounding.AwayFromZero) * 10;
            }

            return rueckstellung;
        }

        /// <summary>
        /// After expiry, only annuity payouts or immediate annuities get a value, read from the
        /// post-start curve. Up to expiry, the value comes from the regular curve. A null
        /// Ablauf_DateTime makes the first comparison false, so the regular curve is used. Anything
        /// not found returns 0.
        /// </summary>
        public decimal GetAktivwertNeueRdv()
        {
            decimal? aktivwert = null;

           
            if (this.Bilanztermin > this.Produkt.Ablauf_DateTime)
            {
                //Wir sind im Leistungsfall
                if ((this.IstRentenauszahlung() || this.Hv.IstSofortbeginnendeRente()) && this.AktivwertVerlaufNachRentenbeginn != null)
                {
                    var aktivwertverlaufEintragBilanztermin = this.AktivwertVerlaufNachRentenbeginn.Verlaufseintrag.FirstOrDefault(x => GehoertZuBilanztermin(x.Termin_DateTime, this.Bilanztermin));
                    if (aktivwertverlaufEintragBilanztermin != null)
                    {
                        aktivwert = aktivwertverlaufEintragBilanztermin.Betrag.RundeAufZehner();
                    }
                }
            }
            else if (this.AktivwertVerlauf != null)
            {
                
                var aktivwertverlaufEintragBilanztermin = this.AktivwertVerlauf.Verlaufseintrag.FirstOrDefault(x => GehoertZuBilanztermin(x.Termin_DateTime, this.Bilanztermin));

                if (aktivwertverlaufEintragBilanztermin != null)
                {
                    //Wir befinden uns gerade noch in der Ansparphase
                    aktivwert = aktivwertverlaufEintragBilanztermin.Betrag.RundeAufZehner();
                }
                else     // Bilanztermin wurde im AktivwertVerlauf nicht gefunden
                {
                    aktivwert = 0;
                    // Each call that misses the balance date raises the counter. So
                    // GetAktivwertSumme and the parameterless GetZeitwertSumme for the same date
                    // each add one.
                    AnzahlZeilenAktivwerte++;
                }
            }

            return aktivwert.GetValueOrDefault(decimal.Zero);
        }

        /// <summary>
        /// Takes the previous-reinsurance value unrounded from the commitment's own Aktivwert list.
        /// Returns 0 without a commitment, without that balance or without a matching entry.
        /// </summary>
        public decimal GetAktivwertAlteRdv()
        {
            decimal aktivwert = 0;

            if (this.Zusage != null && this.Zusage.HatBilanzBisherigeRueckdeckung())
            {
                var aktivwertverlaufEintragBilanztermin = this.Zusage.BilanzBisherigeRueckdeckung.Aktivwert.FirstOrDefault(x => GehoertZuBilanztermin(x.Termin_DateTime, this.Bilanztermin));
                if (aktivwertverlaufEintragBilanztermin != null)
                    aktivwert = aktivwertverlaufEintragBilanztermin.Betrag ?? decimal.Zero;
            }

            return aktivwert;
        }

        public decimal GetAktivwertSumme()
        {
            decimal zeitenAlteRdv = GetAktivwertAlteRdv();
            decimal zeitenNeueRdv = GetAktivwertNeueRdv();
            // The sum is rounded again, because the previous-reinsurance part is not rounded on
            // its own.
            return (zeitenAlteRdv + zeitenNeueRdv).RundeAufZehner();
        }

        /// <summary>
        /// For concept tariffs up to expiry, the value comes from the total fair-value curve of the
        /// main contract's scenario. It is matched on the exact calendar day, not through
        /// GehoertZuBilanztermin, and a missing curve, entry or amount gives 0. In all other cases
        /// the given asset value is returned unchanged.
        /// </summary>
        public decimal GetZeitwertNeueRdv(decimal aktivwert)
        {
            decimal zeitwert = 0;
            if (this.Hv.IstKonzeptTarif() && this.Bilanztermin <= this.Produkt.Ablauf_DateTime)
            {
                var zeitwerteVerlauf = this.Produkt.Verlauf.Find(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.ZeitwerteGesamt_240 && x.UeberschussSatzTyp == this.Hv.GetSzenario());
                if (zeitwerteVerlauf == null) return zeitwert;

                var bilanzterminZeitwert = zeitwerteVerlauf.Verlaufseintrag.Find(x => x.Termin_DateTime.HasValue && x.Termin_DateTime.Value.Date == this.Bilanztermin.Date);
                if (bilanzterminZeitwert == null || !bilanzterminZeitwert.Betrag.HasValue) return zeitwert;

                // Math.Round without a mode rounds halves to even. So 1235 becomes 123.5, then
                // 124, giving 1240; but 1225 becomes 122.5, then 122, giving 1220.
                zeitwert = Math.Round((bilanzterminZeitwert.Betrag.Value * 0.1M)) * 10;
            }
            else
            {
                zeitwert = aktivwert;
            }
            return zeitwert;
        }

        public decimal GetZeitwertSumme()
        {
            // Computes the new asset value itself, which can raise AnzahlZeilenAktivwerte again.
            // The overload lets a caller pass a value it already holds.
            return this.GetZeitwertSumme(this.GetAktivwertNeueRdv());
        }

        public decimal GetZeitwertSumme(decimal aktivwertNeueRdv)
        {
            decimal zeitenAlteRdv = GetAktivwertAlteRdv();
            decimal zeitenNeueRdv = GetZeitwertNeueRdv(aktivwertNeueRdv);
            return (zeitenAlteRdv + zeitenNeueRdv).RundeAufZehner();
        }

        /// <summary>
        /// Returns null when the PSV basis list is empty, and 0 when it has entries but none for
        /// the balance date or none with an amount. Otherwise it returns the amount rounded to
        /// tens, with halves to even.
        /// </summary>
        public decimal? GetPsvBeitrag(BT_BarwertErgebnis steuerbilanzwerte)
        {
            decimal? psvBeitrag = null;
            if (steuerbilanzwerte.PsvGrundlage.Count > 0)
            {
                var psvBeitragBilanztermin = steuerbilanzwerte.PsvGrundlage.FirstOrDefault(x => GehoertZuBilanztermin(x.Termin_DateTime, this.Bilanztermin));
                if(psvBeitragBilanztermin != null && psvBeitragBilanztermin.Betrag.HasValue)
                    psvBeitrag = Math.Round(psvBeitragBilanztermin.Betrag.Value * 0.1M) * 10;
                else
                    psvBeitrag = new Nullable<decimal>(decimal.Zero);
            }
            return psvBeitrag;
        }

        public bool IstKapitalauszahlung()
        {
            return this.Altersversorgung != null && this.Altersversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6;
        }

        public bool IstRentenauszahlung()
        {
            return this.Altersversorgung != null && this.Altersversorgung.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6;
        }

        #endregion

        #region private methods

        /// <summary>
        /// True when the term is exact (the balance date or the day after it). Also true when the
        /// term lies before the balance date, Differenz shows less than one full year, and the
        /// term's next anniversary is not itself exact. So a term one day after the previous year's
        /// balance date is left out, because its anniversary is exact. Callers use FirstOrDefault,
        /// so when several entries qualify, the first in list order wins, even over an exact one.
        /// </summary>
        private static bool GehoertZuBilanztermin(DateTime? termin, DateTime bilanzTermin)
        {
            if (!termin.HasValue) return false;
            DateTime terminWert = termin.Value.Date;

            if ((!IstExaktBilanztermin(terminWert, bilanzTermin)) && (!(terminWert.liegtZeitlichVor(bilanzTermin) && !IstExaktBilanztermin(terminWert.AddYears(1), bilanzTermin) && terminWert.Differenz(bilanzTermin).LaufzeitJahre == 0)))
                return false;

            return true;
        }

        /// <summary>
        /// Compares calendar days only, and accepts the balance date itself or the following day.
        /// </summary>
        private static bool IstExaktBilanztermin(DateTime? termin, DateTime bilanzTermin)
        {
            if (!termin.HasValue) return false;
            DateTime terminWert = termin.Value.Date;

            if (terminWert == bilanzTermin.Date || terminWert.AddDays(-1) == bilanzTermin.Date)
                return true;

            return false;
        }

        /// <summary>
        /// Both dates are moved into the year 2000, a leap year, so a start on the leap day can
        /// still be built. The second check, with the anniversary one year later, catches a start
        /// on the day after a year-end balance date. Without it, that start would lie almost a year
        /// before the moved balance date.
        /// </summary>
        private bool BilanzterminFaelltAufVersicherungsstichtag()
        {
            if (this.Hv == null || this.Hv.Beginn_DateTime.HasValue == false) return false;

            DateTime bilanzTermin = new DateTime(2000, this.Bilanztermin.Month, this.Bilanztermin.Day);
            DateTime versicherungsstichtag = new DateTime(2000, this.Hv.Beginn_DateTime.Value.Month, this.Hv.Beginn_DateTime.Value.Day);

            return IstExaktBilanztermin(versicherungsstichtag, bilanzTermin) || IstExaktBilanztermin(versicherungsstichtag.AddYears(1), bilanzTermin);
        }

        /// <summary>
        /// Takes the total capital payment from row Zeile if that row is at the main contract's
        /// expiry. Otherwise it takes the entry on the expiry day, and if there is none, row Zeile
        /// again. Zeile must be a valid index of this curve. Returns null without the capital
        /// curve.
        /// </summary>
        private decimal? GetRueckstellungBolzKonzeptKapitalLetzteZeile()
        {
            decimal? rueckstellungBolzLetzteZeile = null;
            BT_ST_Szenario szenario = this.Hv.GetSzenario();
            var rueckstellungBolz = this.Produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6 && x.UeberschussSatzTyp == szenario);
            if (rueckstellungBolz != null)
            {
                if (rueckstellungBolz.Verlaufseintrag[this.Zeile].Termin_DateTime == this.Hv.Ablauf_DateTime)
                {
                    rueckstellungBolzLetzteZeile = rueckstellungBolz.Verlaufseintrag[this.Zeile].Betrag;
                }
                else
                {
                    var verlaufEintrag = rueckstellungBolz.Verlaufseintrag.FirstOrDefault(eintrag => eintrag.Termin_DateTime.HasValue && (eintrag.Termin_DateTime.Value.Date) == (this.Hv.Ablauf_DateTime.Value.Date));
                    if (verlaufEintrag != null)
                    {
                        rueckstellungBolzLetzteZeile = verlaufEintrag.Betrag;
                    }
                    else
                    {
                        rueckstellungBolzLetzteZeile = rueckstellungBolz.Verlaufseintrag[this.Zeile].Betrag;
                    }
                }

                var leistungVerlauf = this.Produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120 && x.UeberschussSatzTyp == szenario);
                if (leistungVerlauf != null)
                {
                    var leistungEintrag = leistungVerlauf.Verlaufseintrag.FirstOrDefault(eintrag => eintrag.Termin_DateTime.HasValue && (eintrag.Termin_DateTime.Value.Date) == (this.Hv.Ablauf_DateTime.Value.Date));
                    if (leistungEintrag != null)
                    {
                        if (leistungEintrag.Betrag > 0)
                        {
                            // Adds only a positive payment from valuation reserves at expiry; a
                            // null capital amount keeps the sum null.
                            rueckstellungBolzLetzteZeile = rueckstellungBolzLetzteZeile + leistungEintrag.Betrag;
                        }
                    }

                }
            }
            return rueckstellungBolzLetzteZeile;
        }

        /// <summary>
        /// Scales the entry's amount by total over guaranteed annuity. Guaranteed 100 and total 120
        /// give factor 1.2, so 5000 becomes 6000. A guarantee of 0 keeps the factor at 1, and a
        /// null entry or amount gives null.
        /// </summary>
        private decimal? GetRueckstellungBolzKonzeptrenteLetzteZeile(BT_VerlaufsEintrag ve)
        {
            decimal? rueckstellungKonzeptrente = null;
            if (ve != null)
            {
                if (ve.Betrag.HasValue)
                {
                    decimal garantieBeitrag = this.Hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    decimal gesamteRente = this.Hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);
                    decimal faktor = 1;
                    if (garantieBeitrag != 0)
                    {
                        faktor = gesamteRente / garantieBeitrag;
                    }
                    rueckstellungKonzeptrente = ve.Betrag.Value * faktor;
                }
            }
            return rueckstellungKonzeptrente;
        }

        private decimal? GetRueckstellungBilmogRente(BT_VerlaufsEintrag ve)
        {
            decimal? rueckstellungBilmogRente = null;
            if (ve != null)
            {
                if (ve.Betrag.HasValue)
                {
                    // One step is added when the balance date falls on the anniversary of the main
                    // contract's start.
                    int maxEntfernung = this.BilanzterminFaelltAufVersicherungsstichtag() ? Zeile + 1 : Zeile;

                    // At distance 0 the amount is taken as it stands, without scaling.
                    if (maxEntfernung == 0)
                    {
                        rueckstellungBilmogRente = ve.Betrag;
                    }
                    else
                    {
                        decimal garantieLeistung = this.GetGarantieLeistung();
                        decimal gesamtleistung = this.GetGesamtleistung();

                        double leistungsQuotient = 1;
                        if (garantieLeistung != 0)
                            leistungsQuotient = (double)(gesamtleistung / garantieLeistung);
                        // Raises the quotient of total over guaranteed benefit to the distance
                        // divided by the term. Quotient 1.21, term 20 and distance 10 give
                        // 1.21^0.5 = 1.1, so 10000 becomes 11000. A missing term counts as 1. The
                        // power is computed in double and cast back to decimal.
                        decimal faktor = (decimal)Math.Pow(leistungsQuotient, (maxEntfernung / (double)(this.Hv.DauerInJahren() ?? 1)));
                        rueckstellungBilmogRente = ve.Betrag * faktor;
                    }
                }
            }
            return rueckstellungBilmogRente;
        }

        /// <summary>
        /// For a lump sum, this is the guaranteed capital payment looked up for the term, or 0 when
        /// it is missing; for an annuity, it is the guaranteed annuity.
        /// </summary>
        private decimal GetGarantieLeistung()
        {
            return this.IstKapitalauszahlung() ? new BT_LebenBasis().SucheBetragDecimal(this.Produkt, this.Hv.DauerInJahren() ?? 0, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5) ?? decimal.Zero : this.Hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
        }
        /// <summary>
        /// Pairs with GetGarantieLeistung so the quotient compares like with like: the total
        /// maturity benefit for a lump sum, and the total annuity otherwise.
        /// </summary>
        private decimal GetGesamtleistung()
        {
            return this.IstKapitalauszahlung() ? this.Hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung) : this.Hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);
        }

        private BT_Verlauf GetAktivwertVerlauf()
        {
            var szenario = this.Hv.GetSzenario();
            BT_Verlauf aktivwertVerlauf;
            // Products with GarantievariantePensionsplan use the guaranteed asset-value curve
            // without a scenario filter. All others use the BAV total curve of the main contract's
            // scenario.
            if (this.Hv.Produktattribut.Contains(BT_ST_Produktattribut.GarantievariantePensionsplan))
            {
                aktivwertVerlauf = this.Produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.AktivwertGarantiertFuer_231);
            }
            else
            {
                aktivwertVerlauf = this.Produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.AktivwertGesamtFuerBAV_230 && x.UeberschussSatzTyp == szenario);
            }
            if (aktivwertVerlauf != null)
            {
                this.AnzahlZeilenAktivwerte = aktivwertVerlauf.Verlaufseintrag.Count;
            }
            else
            {
                this.AnzahlZeilenAktivwerte = 0;
            }
            return aktivwertVerlauf;
        }

        private BT_Verlauf GetAktivwertverlaufNachRentenbeginn()
        {
            // This scenario is fixed and does not follow the main contract's scenario.
            var szenario = BT_ST_Szenario.Szenario2_2;

            var aktivwertNachRentenbeginnVerlauf = this.Produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.AktivwerteGesamtIm_239 && x.UeberschussSatzTyp == szenario);
            return aktivwertNachRentenbeginnVerlauf;
        }

        /// <summary>
        /// True for conventional tariffs without a concept tariff, invest bonus or premium
        /// deduction; for IstDaxRente; and for IstInvestGarant with value protection. Only then
        /// does GetRueckstellung scale the provision, provided there is Bolz and the balance date
        /// lies before the benefit start.
        /// </summary>
        private bool IstTarifMitVerdientemUeberschuss()
        {
            if (this.Hv.IstKonventionell()              // konventioneller Tarif
            && (!this.Hv.IstKonzeptTarif())             // kein Konzept-Tarif
            && (!this.Hv.HatInvestBonus())              // kein Investbonus
            && (!this.Hv.HatBeitragsabzug()))           // kein Beitragsabzug
                return true;

            if (this.Hv.IstDaxRente())
                return true;

            if (this.Hv.IstInvestGarant() && this.Hv.HatWertsicherung())
                return true;
            return false;
        }

        #endregion

    }
}
