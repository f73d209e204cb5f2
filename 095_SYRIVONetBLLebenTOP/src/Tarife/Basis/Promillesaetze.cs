/*
 * Computes ratio figures for a life-insurance tariff from its calculated offer: maturity-benefit
 * ratios, per-year death-benefit ratios and premium ratios, mostly relative to the product's
 * preset value from BT_Vorgabewert. BelegeSaetze is the entry point and fills the benefit ratios
 * before the premium ratios. Pension tariffs with the combined wish may recalculate the offer,
 * first without and then with the ZV combination. The later premium step then reads the offer as
 * left by that last recalculation. For FondsRente the maturity rate is passed between two calls
 * through the tariff's TempPromBr: one call stores it, the next consumes and clears it.
 */
#region

using System;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;

#endregion

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Basis
{
    /// <summary>
    /// Holds the tariff and ZV combination it reads from and exposes the computed ratios as
    /// settable properties, which stay zero until BelegeSaetze fills them.
    /// </summary>
    internal class Promillesaetze
    {
        /// <summary>
        /// Source of product, preset and offer data; its offer is recalculated in place by the
        /// BerechneDefault helpers.
        /// </summary>
        private readonly ITarif _tarif;
        /// <summary>
        /// Supplies the BUZ flag and the ZV default data used when recalculating with ZVs.
        /// </summary>
        private readonly IZvKombination _zvKombo;

        #region Properties

        /// <summary>
        /// Total or guaranteed end benefit divided by the preset value; stays zero when that value
        /// is null or zero.
        /// </summary>
        public decimal PromAlHv { get; set; }
        /// <summary>
        /// Benefit share split off for the combined pension wish, divided by 1000, else zero.
        /// </summary>
        public decimal PromAlBr { get; set; }
        /// <summary>
        /// One entry per policy year from 0 to DauerInJahren inclusive.
        /// </summary>
        public decimal[] PromTodHv { get; set; }
        public decimal[] PromTodBr { get; set; }

        /// <summary>
        /// Premium per 1000 of preset value.
        /// </summary>
        public decimal OpromHv { get; set; }
        /// <summary>
        /// BUZ premium per 1000 of monthly BUZ pension, or zero without BUZ.
        /// </summary>
        public decimal OpromBr { get; set; }

        #endregion //Properties

        #region Constructors (1)

        public Promillesaetze(ITarif tarif, IZvKombination kombo)
        {
            _tarif = tarif;
            _zvKombo = kombo;

            // Arrays get duration + 1 slots, e.g. 10 years gives 11 entries, matching the loops
            // that run jahr from 0 to DauerInJahren inclusive.
            var dauer = tarif.Properties.Vorgabe.Daten.TermineUndDauern.DauerInJahren;
            PromTodHv = new decimal[dauer + 1];
            PromTodBr = new decimal[dauer + 1];
        }

        #endregion //Constructors

        #region Methods (20)

        // Public Methods (1)

        public void BelegeSaetze()
        {
            // For these tariff kinds nothing is computed and every ratio keeps its default of
            // zero.
            if (_tarif is Risiko || _tarif is Hinterbliebenen || _tarif is Invaliden)
                return;

            // Benefits must come first: the pension path may leave the offer recalculated with ZV
            // defaults, and the premium ratios are read from that state.
            BelegeLeistungssaetze();
            BelegeBeitragssaetze();
        }

        // Private Methods (19)

        private void BelegeLeistungssaetze()
        {
            BelegePromAblaufleistung();
            BelegePromTodesleistung();
        }

        private void BelegeBeitragssaetze()
        {
            BelegeBeitragsPromHv();
            BelegeBeitragsPromBuz();
        }

        private void BelegePromAblaufleistung()
        {
            var derProduktHv = _tarif.Properties.Leben.LebenElementarProduktHV;

            // The two checks are independent; a product of neither type leaves PromAlHv and
            // PromAlBr at zero.
            if (derProduktHv is BT_KapitalbildendeVersicherung)
                BelegePromFuerKapitalbildendeVersicherungen();

            if (derProduktHv is BT_Rente)
                BelegePromFuerRentenVersicherungen();
        }

        private void BelegePromFuerKapitalbildendeVersicherungen()
        {
            // A missing preset value becomes zero, which skips the division below and leaves
            // PromAlHv unchanged.
            var endBetr = BT_Vorgabewert.GetVorgabeWert(_tarif.Properties.Leben.LebenProdukt) ?? new decimal();

            var gesEndleistung = new decimal();

            // Without the maturity-benefit wish the end benefit stays zero, so PromAlHv becomes
            // zero when a preset value exists.
            if (_tarif.Properties.Vorgabe.Wunsch.Ablaufleistung)
            {
                gesEndleistung = GetLeistungFuerKapTarife();
            }

            if (endBetr != decimal.Zero)
                PromAlHv = gesEndleistung / endBetr;

            PromAlBr = decimal.Zero;
        }

        private void BelegePromFuerRentenVersicherungen()
        {
            var leben = _tarif.Properties.Leben;
            var vorg = _tarif.Properties.Vorgabe;
            var hvPrd = _tarif.Properties.Leben.LebenElementarProduktHV;

            var endBetr = BT_Vorgabewert.GetVorgabeWert(leben.LebenProdukt) ?? new decimal();
            var gesEndleistung = new decimal();
            var leistungBetr = new decimal();

            var gesEndWunsch = vorg.Daten.UeberschussUndInvestment.Gesamt;
            // True only for a single premium, not starting immediately, with both the total wish
            // and the disability-benefit wish set.
            var gesBetrWunsch = ((vorg.Daten.Zahlweisen.Einmalbeitrag && !vorg.Daten.TermineUndDauern.Sofortbeginnend) && gesEndWunsch) && vorg.Wunsch.Invalidenleistung;

            // A value stored by an earlier call marks the second pass for a FondsRente; that pass
            // reuses it instead of recalculating.
            if ((_tarif is FondsRente && gesBetrWunsch))
            {
                var prd =
                    (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt)
                    leben.LebenProdukt.GetArbeitskraftAbsicherungen(vorg.Daten.Personen.VersichertePerson)[0];

                // The monthly guaranteed pension of the first disability-cover product found for
                // the insured person.
                var enWert = prd.GetGarantierteRenteMonatlich();

                var tempPromBr = (_tarif as FondsRente).TempPromBr;

                if (tempPromBr.HasValue)
                {
                    if (vorg.Wunsch.AblaufleistungRente)
                        gesEndleistung = GetRenteBeiRentenwunsch();

                    else if (vorg.Wunsch.AblaufleistungKapital)
                        gesEndleistung = leben.GesamteAblaufleistung(hvPrd);

                    // Benefit share taken out of the end benefit, e.g. pension 200 times stored
                    // rate 0.5 gives 100.
                    leistungBetr = enWert * tempPromBr.Value;

                    gesEndleistung -= leistungBetr;

                    if (endBetr != decimal.Zero)
                        PromAlHv = gesEndleistung / endBetr;

                    // The stored rate becomes the BR ratio and is cleared, so a following call
                    // runs the full calculation again.
                    PromAlBr = (_tarif as FondsRente).TempPromBr ?? 0;
                    (_tarif as FondsRente).TempPromBr = null;
                    return;
                }
            }

            // If neither pension nor capital is wished, the end benefit stays zero.
            if (vorg.Wunsch.AblaufleistungRente)
            {
                gesEndleistung = GetRenteBeiRentenwunsch();

                if (gesBetrWunsch)
                {
                    // Difference between the pension with and without ZVs is the share counted in
                    // PromAlBr; afterwards the offer is recalculated with ZVs so later reads see
                    // the full offer again.
                    var renteOhneZvs = GetRenteOhneZvsBeiRentenwunsch();
                    leistungBetr = gesEndleistung - renteOhneZvs;
                    gesEndleistung = renteOhneZvs;

                    BerechneDefaultMitZvs();
                }
            }
            else if (vorg.Wunsch.AblaufleistungKapital)
            {
                gesEndleistung = leben.GesamteAblaufleistung(hvPrd);

                // Without the total wish the guaranteed maturity benefit replaces the total one.
                if (!gesEndWunsch)
                    gesEndleistung = leben.GarantierteAblaufleistung(hvPrd);

                if (gesBetrWunsch)
                {
                    BerechneDefaultOhneZvs();

                    // The product is read again because the offer was just recalculated without
                    // ZVs.
                    hvPrd = _tarif.Properties.Leben.LebenElementarProduktHV;
                    var ablOhneZvs = _tarif.Properties.Leben.GesamteAblaufleistung(hvPrd);

                    leistungBetr = gesEndleistung - ablOhneZvs;

                    gesEndleistung = ablOhneZvs;

                    BerechneDefaultMitZvs();
                }
            }

            if (endBetr != decimal.Zero)
                PromAlHv = gesEndleistung / endBetr;

            PromAlBr = decimal.Zero;
            if (gesBetrWunsch)
            {
                // Example: a share of 150 gives PromAlBr 0.15.
                PromAlBr = leistungBetr / new decimal(1000);

                // Storing the rate makes the next call for this FondsRente take the shortcut
                // branch above.
                if (_tarif is FondsRente)
                    (_tarif as FondsRente).TempPromBr = PromAlBr;
            }
        }

        /// <summary>
        /// Returns the total maturity benefit, or without the total wish the sum insured, scaled by
        /// Tarifstufe percent when the name ends with "9".
        /// </summary>
        private decimal GetLeistungFuerKapTarife()
        {
            var leben = _tarif.Properties.Leben;
            var vorg = _tarif.Properties.Vorgabe;
            var hvPrd = _tarif.Properties.Leben.LebenElementarProduktHV;

            var gesEndleistung = leben.GesamteAblaufleistung(hvPrd);

            if (!vorg.Daten.UeberschussUndInvestment.Gesamt)
            {
                gesEndleistung = leben.LebenElementarProduktHV.
                    GetVersicherungssummeOderLeistungWert
                    (BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);

                if (_tarif.Properties.Bezeichnung.EndsWith("9"))
                {
                    // A missing Tarifstufe counts as 100, leaving the amount unchanged; e.g.
                    // 10,000 with Tarifstufe 80 becomes 8,000.
                    var prozent = (decimal) (leben.LebenElementarProduktHV.Tarifstufe ?? 100);
                    gesEndleistung = gesEndleistung*prozent/100;
                }
            }

            return gesEndleistung;
        }

        /// <summary>
        /// Picks the first entry in EuroMonatlich with Auszahlungsweise Einmalig_6 from the total
        /// or, without the total wish, the guaranteed pension list; no match gives zero.
        /// </summary>
        private decimal GetRenteBeiRentenwunsch()
        {
            var hvPrd = _tarif.Properties.Leben.LebenElementarProduktHV;
            var gesWunsch = _tarif.Properties.Vorgabe.Daten.UeberschussUndInvestment.Gesamt;

            var listen = hvPrd.GetVersicherungssummeOderLeistungListe(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);

            if (!gesWunsch)
            {
                listen = hvPrd.GetVersicherungssummeOderLeistungListe(
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            }

            decimal? derBetr = null;
            foreach (var versLstg in listen)
            {
                if (versLstg.Werteinheit == BT_ST_Werteinheit.EuroMonatlich)
                    if (versLstg.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        derBetr = versLstg.Wert;
                        break;
                    }
            }

            return derBetr ?? decimal.Zero;
        }

        /// <summary>
        /// Recalculates the offer without ZVs before reading, so it leaves the offer in that state;
        /// the caller recalculates with ZVs afterwards.
        /// </summary>
        private decimal GetRenteOhneZvsBeiRentenwunsch()
        {
            BerechneDefaultOhneZvs();
            var listen = _tarif.Properties.Leben.LebenElementarProduktHV.
                GetVersicherungssummeOderLeistungListe
                (BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);

            decimal? derBetr = null;
            foreach (var versLstg in listen)
            {
                if (versLstg.Werteinheit == BT_ST_Werteinheit.EuroMonatlich)
                    if (versLstg.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        derBetr = versLstg.Wert;
                        break;
                    }
            }

            return derBetr ?? decimal.Zero;
        }

        private void BelegePromTodesleistung()
        {
            var derProduktHv = _tarif.Properties.Leben.LebenElementarProduktHV;

            if (derProduktHv is BT_KapitalbildendeVersicherung)
                BelegePromTodFuerKapitalbildendeVersicherungen();

            if (derProduktHv is BT_Rente)
                BelegePromTodFuerRentenVersicherungen();
        }

        private void BelegePromTodFuerKapitalbildendeVersicherungen()
        {
            BelegePromTodKapitalHv();
            BelegePromTodKapitalBuz();
        }

        private void BelegePromTodFuerRentenVersicherungen()
        {
            BelegePromTodRenteHv();
            BelegePromTodRenteBuz();
        }

        private void BelegePromTodKapitalHv()
        {
            var leben = _tarif.Properties.Leben;
            var vorg = _tarif.Properties.Vorgabe;
            var elPrd = _tarif.Properties.Leben.LebenElementarProduktHV;
            var dat = vorg.Daten;
            var prd = leben.LebenProdukt;

            var endBetr = BT_Vorgabewert.GetVorgabeWert(prd) ?? new decimal();

            // Year index 0 to DauerInJahren inclusive fills every array slot.
            for (var jahr = 0; jahr <= dat.TermineUndDauern.DauerInJahren; jahr++)
            {
                //Todesleistung
                var derBetr = leben.SucheBetragDecimal(prd, jahr,
                                   BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12,
                                   _tarif.Properties.Szenario, dat.TermineUndDauern.Beginn);

                // Falls back to the guaranteed death benefit when the total wish is off or no
                // total value exists for the year.
                if (!vorg.Daten.UeberschussUndInvestment.Gesamt || derBetr == null)
                    derBetr = leben.SucheBetragDecimal(prd, jahr,
                                       BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11,
                                       _tarif.Properties.Szenario, dat.TermineUndDauern.Beginn);

                var tdldecimal = derBetr ?? decimal.Zero;

                // When the lookup gives nothing or zero, the figure is parsed from the Vsol text;
                // a failed parse leaves zero.
                if (derBetr == null || tdldecimal == decimal.Zero)
                {
                    if (vorg.Daten.UeberschussUndInvestment.Gesamt)
                        decimal.TryParse(leben.GesamteTodesfallleistungAusVsol(elPrd), out tdldecimal);
                    else
                        decimal.TryParse(leben.GarantierteTodesfallleistungAusVsol(elPrd), out tdldecimal);
                }

                // Each year's death benefit is divided by the same preset value.
                PromTodHv[jahr] = tdldecimal/endBetr;
            }
        }

        /// <summary>
        /// Capital products get no BR death ratios; every year is set to zero.
        /// </summary>
        private void BelegePromTodKapitalBuz()
        {
            var dat = _tarif.Properties.Vorgabe.Daten;

            for (var jahr = 0; jahr <= dat.TermineUndDauern.DauerInJahren; jahr++)
            {
                PromTodBr[jahr] = 0;
            }
        }

        private void BelegePromTodRenteHv()
        {
            var leben = _tarif.Properties.Leben;
            var vorg = _tarif.Properties.Vorgabe;
            var elPrd = _tarif.Properties.Leben.LebenElementarProduktHV;
            var dat = vorg.Daten;

            var endBetr = BT_Vorgabewert.GetVorgabeWert(leben.LebenProdukt) ?? new decimal();


            for (var jahr = 0; jahr <= dat.TermineUndDauern.DauerInJahren; jahr++)
            {
                // Pension products use only the guaranteed death benefit from the HV elementary
                // product.
                var derBetr = leben.SucheBetragElementarprodukt(elPrd, jahr,
                                   BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11,
                                   dat.TermineUndDauern.Beginn);

                var tdldecimal = derBetr ?? decimal.Zero;

                //todesgeld aus beitraegen lesen wenn keins berechnet wurde
                if (jahr == 0  &&tdldecimal == decimal.Zero && elPrd.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallgeldRentenversicherung))
                {
                    var beitr = elPrd.GetBeitrag(dat.Zahlweisen.Zahlweise, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    tdldecimal = beitr.Count > 0 ? beitr[0] : decimal.Zero;
                }

                PromTodHv[jahr] = tdldecimal/endBetr;
            }
        }

        /// <summary>
        /// Pension products likewise get zero BR death ratios for every year.
        /// </summary>
        private void BelegePromTodRenteBuz()
        {
            var dauer = _tarif.Properties.Vorgabe.Daten.TermineUndDauern.DauerInJahren;

            for (var jahr = 0; jahr <= dauer; jahr++)
            {
                PromTodBr[jahr] = 0;
            }
        }

        private void BelegeBeitragsPromHv()
        {
            var dat = _tarif.Properties.Vorgabe.Daten;
            var leben = _tarif.Properties.Leben;
            var prd = leben.LebenElementarProduktHV;

            var endBetr = BT_Vorgabewert.GetVorgabeWert(leben.LebenProdukt) ?? new decimal();
            // Net premium with the total wish, gross premium otherwise.
            var betrag = dat.UeberschussUndInvestment.Gesamt ? prd.Get_Nettobeitrag() : prd.Get_Bruttobeitrag();

            // Example: preset value 100,000 and premium 50 give (1000 / 100,000) × 50 = 0.5.
            OpromHv = (new decimal(1000)/endBetr)*betrag;
        }


        private void BelegeBeitragsPromBuz()
        {
            var prd = _tarif.Properties.Leben.LebenProdukt;
            var buzversPerson = _tarif.Properties.Leben.VersichertePerson;
            var dat = _tarif.Properties.Vorgabe.Daten;

            decimal renteBuz;

            // BUZ premium ratios are computed only when the ZV combination includes BUZ.
            if (_zvKombo.Buz)
            {
                // The RD variant is used when guaranteed pension increase for BUZ is chosen, else
                // the R variant.
                var buz = dat.Tarifauswahl.GarantierteRentensteigerungBuz
                        ? prd.GetBuzRenteRd(buzversPerson)
                        : prd.GetBuzRenteR(buzversPerson);

                // Net premium is used only with the total wish and when it is non-zero; otherwise
                // gross.
                var beitrag = ((dat.UeberschussUndInvestment.Gesamt && buz.Get_Nettobeitrag() != decimal.Zero) ? buz.Get_Nettobeitrag() : buz.Get_Bruttobeitrag());

                var buzRenteMtl = buz.GetGarantierteRenteMonatlich();

                // Example: monthly BUZ pension 500 and premium 20 give 1000 / 500 × 20 = 40; a
                // zero pension gives zero.
                renteBuz = buzRenteMtl == decimal.Zero ? decimal.Zero : (new decimal(1000)/buzRenteMtl)*beitrag;
            }
            else
            {
                renteBuz = decimal.Zero;
            }

            OpromBr = renteBuz;
        }

        /// <summary>
        /// Resets tariff data to defaults without ZV data and recalculates the offer; returns true
        /// when no messages come back.
        /// </summary>
        private bool BerechneDefaultOhneZvs()
        {
            var result = false;
            _tarif.BelegeDatenDefault();
            var meldungen = _tarif.Properties.Leben.RechneAngebot();

            if (meldungen == null || meldungen.Count() == 0)
                result = true;

            return result;
        }

        /// <summary>
        /// Same as the variant without ZVs but also applies the ZV combination's default data
        /// before recalculating.
        /// </summary>
        private bool BerechneDefaultMitZvs()
        {
            var result = false;
            _tarif.BelegeDatenDefault();
            _zvKombo.BelegeZvDatenDefault(_tarif.Properties.Leben);

            var meldungen = _tarif.Properties.Leben.RechneAngebot();

            if (meldungen == null || meldungen.Count() == 0)
                result = true;

            return result;
        }
        #endregion //Methods
    }
}
