namespace SYRIVO.Net.BL.LebenBasis
{
    using System;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.Global;

    /// <summary>
    /// The bt_ leben basis.
    /// </summary>
    public partial class BT_LebenBasis : BT_Basis
    {
        #region Methods

        /// <summary>
        /// The versicherungssumme.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string Versicherungssumme(BT_Produkt _prod, int _zeile)
        {
            decimal? wert;
            // The extended enumeration value is cast to the base enumeration type because the
            // lookup takes the base type. The lookup therefore sees only the underlying value of
            // entry 179.
            wert = this.SucheBetragDecimal(
                _prod, 
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.VersicherungssummeZBFuer_179);
            // The explicit 2 requests two decimal places. Amounts from the other lookups without
            // this argument use the formatter's default instead.
            return BT_AllgemeineFunktionen.KonvertToString(wert, 2);
        }

        /// <summary>
        /// The teilkapital 30.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string Teilkapital30(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            // The partial capital payout depends on the surplus scenario, so _szen is passed on
            // unchanged, including null.
            decimal? wert = this.SucheBetragDecimal(
                _prod,
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilkapitalauszahlung_106,
                _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The garantiertes guthaben anbieterwechsel.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantiertesGuthabenAnbieterwechsel(BT_Produkt _prod, int _zeile)
        {
            // The guaranteed balance on change of provider is read without a scenario.
            decimal? wert = this.SucheBetragDecimal(
                _prod,
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.GarantiertesGuthabenBei_101);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The gesamtes guthaben anbieterwechsel.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamtesGuthabenAnbieterwechsel(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            // The total balance includes surplus, so the scenario selects which projection row set
            // is used.
            decimal? wert = this.SucheBetragDecimal(
                _prod,
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamtesGuthabenBeiRente_102,
                _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The garantierte teilauszahlung.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierteTeilauszahlung(BT_Produkt _produkt, int _zeile)
        {
            // Guaranteed partial payout, read without a scenario.
            decimal? wert = this.SucheBetragDecimal(
                _produkt,
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteTeilauszahlung_147);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The summe teilauszahlungen gesamt.
        /// </summary>
        /// <param name="_hv">
        /// The _hv.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string SummeTeilauszahlungenGesamt(BT_Elementarprodukt _hv)
        {
            // Read from the Elementarprodukt's sums and benefits, not from a row of the projection
            // tables, so there is no row or scenario here.
            return BT_AllgemeineFunktionen.KonvertToString(
                _hv.GetVersicherungssummeOderLeistungWert(
                    
                    BT_EnumVersicherungssummeOderLeistungErweitert.SummeTeilauszahlungenGesamt));
        }

        /// <summary>
        /// Einmalige Kapitalzahlung (Pflege-Rente)
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string EinmaligeKapitalzahlungPflegeRente(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen)
        {
            decimal? wert = this.SucheBetragDecimal(
                _prod,
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheEinmaligeKapitalzahlung_141,
                _szen);
            // A missing value is replaced by zero before formatting. The caller therefore gets a
            // formatted zero rather than whatever the formatter produces for null. This differs
            // from the other lookups in this class, which pass null through.
            return BT_AllgemeineFunktionen.KonvertToString(wert ?? 0);
        }

        /// <summary>
        /// The summe der einzahlungen.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string SummeDerEinzahlungen(BT_Produkt _prod, int _zeile)
        {
            // Scenario and date are both passed as null, so the sum of deposits is read without a
            // surplus scenario and without a reference date.
            decimal? wert = this.SucheBetragDecimal(
                _prod,
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151,
                null,
                null);
            // Two decimal places, as for the other sums rather than the plain benefit values.
            return BT_AllgemeineFunktionen.KonvertToString(wert, 2);
        }

        /// <summary>
        /// The garantierter rueckkaufswert.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierterRueckkaufswert(BT_Produkt _prod, int _zeile)
        {
            // A base enumeration value, so no cast is needed.
            decimal? wert = this.SucheBetragDecimal(
                _prod,
                _zeile,
                BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The garantierte beitragsfreie versicherungsumme.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierteBeitragsfreieVersicherungsumme(BT_Produkt _prod, int _zeile)
        {
            decimal? wert;
            // The guaranteed paid-up sum is read without a scenario because guaranteed values do
            // not depend on surplus.
            wert = this.SucheBetragDecimal(
                _prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteBeitragsfreie_13);
            // Two decimal places, matching the Elementarprodukt overload below so both sources
            // display alike.
            return BT_AllgemeineFunktionen.KonvertToString(wert, 2);
        }

        /// <summary>
        /// The garantierte beitragsfreie versicherungsumme.
        /// </summary>
        /// <param name="_elProd">
        /// The _el prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <param name="_termin">
        /// The _termin.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierteBeitragsfreieVersicherungsumme(
            BT_Elementarprodukt _elProd, 
            int _zeile, 
            DateTime? _termin)
        {
            // This overload reads from a single Elementarprodukt with an optional reference date
            // instead of from the whole product. It uses the same entry 13 and the same two-digit
            // formatting.
            return BT_AllgemeineFunktionen.KonvertToString(
                this.SucheBetragElementarprodukt(
                    _elProd, 
                    _zeile, 
                    BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteBeitragsfreie_13, 
                    _termin), 
                2);
        }

        /// <summary>
        /// The gesamte beitragsfreie versicherungssumme.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamteBeitragsfreieVersicherungssumme(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            decimal? wert;
            // Total paid-up sum including surplus for the given scenario, from extended entry 148.
            wert = this.SucheBetragDecimal(
                _prod, 
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteBeitragsfreie_148, 
                _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The schluss ueberschuss kapital.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string SchlussUeberschussKapital(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            decimal? wert;
            // The terminal surplus is scenario-dependent and is read from extended entry 150.
            wert = this.SucheBetragDecimal(
                _prod, 
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150, 
                _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The gesamter rueckkaufswert.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamterRueckkaufswert(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            // The total surrender value without valuation reserves, from base entry 8.
            decimal? wert = this.SucheBetragDecimal(
                _prod,
                _zeile,
                BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8,
                _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The gesamter rueckkaufswert inkl BWR.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamterRueckkaufswertInklBWR(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            decimal? wert;
            // The surrender value including valuation reserves comes from a separate extended
            // entry, 236. It is not computed from entry 8.
            wert = this.SucheBetragDecimal(
                _prod, 
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertInklusive_236, 
                _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The gesamte tod leistung vorher.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamteTodLeistungVorher(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            decimal? wert;
            // Death benefit from base entry 12 for the given scenario. The later counterpart in
            // this class reads extended entry 187.
            wert = this.SucheBetragDecimal(
                _prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The kapital tod nf 2 x 1 1.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string KapitalTodNF2x11(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            // Returns the surplus part of the death benefit: the total death benefit for the
            // scenario minus the guaranteed death benefit. For example, 12,000 total minus 10,000
            // guaranteed gives 2,000. The guaranteed value is looked up without a scenario.
            // Nullable subtraction is lifted, so if either lookup yields null the difference is
            // null and is passed to the formatter as such.
            return
                BT_AllgemeineFunktionen.KonvertToString(
                    this.SucheBetragDecimal(
                        _prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, _szen)
                    - this.SucheBetragDecimal(
                        _prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11));
        }

        /// <summary>
        /// The gesamte tod leistung nachher.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamteTodLeistungNachher(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            decimal? wert;
            // Reads extended entry 187 instead of base entry 12, which the earlier variant of the
            // total death benefit uses.
            wert = this.SucheBetragDecimal(
                _prod, 
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTodesfallleistung_187, 
                _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The gesamtes kapital aufschub.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_termin">
        /// The _termin.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamtesKapitalAufschub(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen, DateTime _termin)
        {
            decimal? wert = null;
            // Takes the first history whose type is entry 243 and whose surplus scenario equals
            // _szen. Because the comparison is lifted, a null _szen matches only histories whose
            // UeberschussSatzTyp is also null. The date parameter plays no part in the lookup, and
            // no other lookup helper is involved.
            BT_Verlauf verlauf =
                _prod.Verlauf.FirstOrDefault(
                    p =>
                    p.ArtID
                    == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungBei_243
                    && p.UeberschussSatzTyp == _szen);
            // The row index must be below the entry count before ElementAt is called. A negative
            // _zeile is not checked here and would make ElementAt throw. If there is no matching
            // history or the row is missing, wert stays null.
            if (verlauf != null && verlauf.Verlaufseintrag.Count > 0 && verlauf.Verlaufseintrag.Count > _zeile)
            {
                // The row is taken by position in the enumeration order of Verlaufseintrag, not by
                // any date or key stored on the entry.
                wert = verlauf.Verlaufseintrag.ElementAt(_zeile).Betrag;
            }

            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The garantierte tod leistung.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierteTodLeistung(BT_Produkt _prod, int _zeile)
        {
            decimal? wert;
            wert = this.SucheBetragDecimal(
                _prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The garantierte tod leistung.
        /// </summary>
        /// <param name="_hv">
        /// The _hv.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <param name="_termin">
        /// The _termin.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierteTodLeistung(BT_Elementarprodukt _hv, int _zeile, DateTime? _termin)
        {
            decimal? wert;
            // This is the Elementarprodukt counterpart of the guaranteed death benefit. It reads
            // entry 11 with an optional reference date.
            wert = this.SucheBetragElementarprodukt(
                _hv, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11, _termin);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The garantierte tod leistung.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <param name="_termin">
        /// The _termin.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierteTodLeistung(BT_Produkt _prod, int _zeile, DateTime? _termin)
        {
            decimal? wert;
            // The scenario is passed as null and the date is passed through, so only the
            // guaranteed value at the given date is read.
            wert = this.SucheBetragDecimal(
                _prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11, null, _termin);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// Garantierte Todesfall leistung fuer Versorger
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierteTodLeistungVersorger(BT_Produkt _prod, int _zeile)
        {
            decimal? wert;
            // Entry 189 is the provider-specific guaranteed death benefit. It is read without a
            // scenario, like the other guaranteed values.
            wert = this.SucheBetragDecimal(
                _prod, 
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteTodesfallleistung_189);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The UeberschussBeiAblauf.
        /// </summary>
        /// <param name="_lebenEleProdHV">
        /// The _lebenEleProdHV.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string UeberschussBeiAblauf(BT_Elementarprodukt _lebenEleProdHV)
        {
            // Formatted with decimal.ToString rather than KonvertToString. The output follows the
            // current culture and shows the stored digits, so it can differ from the other amounts
            // on the same display.
            return
                _lebenEleProdHV.GetVersicherungssummeOderLeistungWert(
                    
                    BT_EnumVersicherungssummeOderLeistungErweitert.UeberschussBeiAblauf).ToString();
        }

        /// <summary>
        /// The GarantierteTodesfallleistung.
        /// </summary>
        /// <param name="_lebenEleProdHV">
        /// The _lebenEleProdHV.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierteTodesfallleistung(BT_Elementarprodukt _lebenEleProdHV)
        {
            // The explicit 0 asks the formatter for no decimal places, while the other
            // single-argument calls use the formatter's default.
            return BT_AllgemeineFunktionen.KonvertToString(
                _lebenEleProdHV.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung), 
                0);
        }

        /// <summary>
        /// The GarantierteAblaufleistung.
        /// </summary>
        /// <param name="_lebenEleProdHV">
        /// The _lebenEleProdHV.
        /// </param>
        /// <returns>
        /// The <see cref="decimal"/>.
        /// </returns>
        public decimal GarantierteAblaufleistung(BT_Elementarprodukt _lebenEleProdHV)
        {
            return
                _lebenEleProdHV.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung);
        }

        /// <summary>
        /// The GesamteAblaufleistung.
        /// </summary>
        /// <param name="_lebenEleProdHV">
        /// The _lebenEleProdHV.
        /// </param>
        /// <returns>
        /// The <see cref="decimal"/>.
        /// </returns>
        public decimal GesamteAblaufleistung(BT_Elementarprodukt _lebenEleProdHV)
        {
            return _lebenEleProdHV.GetVersicherungssummeOderLeistungWert(
                BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung);
        }

        /// <summary>
        /// The gesamte kapitalabfindung vorgezogen.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <param name="_termin">
        /// The _termin.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamteKapitalabfindungVorgezogen(
            BT_Produkt _prod, 
            BT_ST_Szenario? _szen, 
            int _zeile, 
            DateTime? _termin = null)
        {
            decimal? wert;
            // The scenario and the optional date are both forwarded. When no date is given, null
            // is passed to the lookup.
            wert = this.SucheBetragDecimal(
                _prod, 
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalauszahlung_132, 
                _szen, 
                _termin);
            // Two decimal places, whereas the guaranteed counterpart below uses the default.
            return BT_AllgemeineFunktionen.KonvertToString(wert, 2);
        }

        /// <summary>
        /// The garantierte kapitalabfindung vorgezogen.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <param name="_termin">
        /// The _termin.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GarantierteKapitalabfindungVorgezogen(
            BT_Produkt _prod, 
            int _zeile, 
            DateTime? _termin = null)
        {
            decimal? wert;
            // The guaranteed value is read with a null scenario and only the optional date.
            wert = this.SucheBetragDecimal(
                _prod, 
                _zeile,
                
                BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteKapitalauszahlung_131, 
                null, 
                _termin);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The garantierte kapitalabfindung aus zuzahlungen.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <returns>
        /// The <see cref="decimal"/>.
        /// </returns>
        public decimal? GarantierteKapitalabfindungAusZuzahlungen(BT_Produkt _produkt)
        {
            // Values from the top-up history take no row index, so the helper decides which entry
            // is read. The result stays nullable and is returned unformatted.
            return
                this.GetWertAusZuzahlungsverlauf(
                    _produkt,
                    BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5);
        }

        /// <summary>
        /// The garantierte kapitalabfindung incl zuzahlungen ohne bwr.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <returns>
        /// The <see cref="decimal"/>.
        /// </returns>
        public decimal? GarantierteKapitalabfindungInclZuzahlungenOhneBwr(BT_Produkt _produkt)
        {
            // Extended entry 168 counts top-ups but excludes valuation reserves. Base entry 5
            // covers the top-up part alone.
            return
                this.GetWertAusZuzahlungsverlauf(
                    _produkt,
                    BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteKapitalzahlung_168);
        }

        /// <summary>
        /// The gesamte kapitalabfindung aus zuzahlungen.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_szenario">
        /// The _szenario.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamteKapitalabfindungAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            decimal? wert;
            // Total capital from top-ups for the given scenario, formatted for display.
            wert = this.GetWertAusZuzahlungsverlauf(
                _produkt, 
                BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6, 
                _szenario);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The gesamtes kapital incl zuzahlungen ohne bwr.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_szenario">
        /// The _szenario.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamtesKapitalInclZuzahlungenOhneBWR(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            decimal? wert;
            // Extended entry 163 covers total capital including top-ups, without valuation
            // reserves.
            wert = this.GetWertAusZuzahlungsverlauf(
                _produkt, 
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlung_163, 
                _szenario);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The gesamtes kapital incl zuzahlungen ohne bwr ohne ueberschuesse.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_szenario">
        /// The _szenario.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamtesKapitalInclZuzahlungenOhneBwrOhneUeberschuesse(
            BT_Produkt _produkt, 
            BT_ST_Szenario? _szenario)
        {
            decimal? wert;
            // Reads the fund balance including top-ups, entry 180, even though the method name
            // speaks of capital without surplus.
            wert = this.GetWertAusZuzahlungsverlauf(
                _produkt, 
                BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenInklZuzahlungen_180, 
                _szenario);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The kapitalabfindung aus fondsguthaben aus zuzahlung.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_zeile">
        /// The _zeile.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string KapitalabfindungAusFondsguthabenAusZuzahlung(
            BT_Produkt _produkt, 
            int _zeile, 
            BT_ST_Szenario? _szen)
        {
            decimal? wert;
            // Only the product and scenario are passed, so the value does not vary with _zeile.
            wert = this.GetWertAusZuzahlungsverlauf(
                _produkt, 
                BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenZBBeiIBU_121, 
                _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The kapitalabfindung aus bwr aus zuzahlungen.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_szenario">
        /// The _szenario.
        /// </param>
        /// <returns>
        /// The <see cref="decimal"/>.
        /// </returns>
        public decimal? KapitalabfindungAusBwrAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            // Returned as nullable decimal without formatting, so callers can do arithmetic with
            // it.
            return
                this.GetWertAusZuzahlungsverlauf(
                    _produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, _szenario);
        }

        /// <summary>
        /// The kapitalabfindung gesamt inkl bwr aus zuzahlungen.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_szenario">
        /// The _szenario.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string KapitalabfindungGesamtInklBwrAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario = null)
        {
            decimal? wert;
            // Entry 137 covers the total capital settlement including valuation reserves, read
            // from the top-up history.
            wert = this.GetWertAusZuzahlungsverlauf(
                _produkt, 
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, 
                _szenario);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The teilkapital 30 aus zuzahlung.
        /// </summary>
        /// <param name="_prod">
        /// The _prod.
        /// </param>
        /// <param name="_szen">
        /// The _szen.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string Teilkapital30AusZuzahlung(BT_Produkt _prod, BT_ST_Szenario? _szen)
        {
            decimal? wert;
            // This counterpart of Teilkapital30 reads entry 106 from the top-up history instead of
            // from a row of the projection table.
            wert = this.GetWertAusZuzahlungsverlauf(
                _prod, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilkapitalauszahlung_106, _szen);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The bwr kapital incl zuzahlungen.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_szenario">
        /// The _szenario.
        /// </param>
        /// <returns>
        /// The <see cref="decimal"/>.
        /// </returns>
        public decimal? BwrKapitalInclZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            // Valuation reserves including top-ups, entry 159, returned unformatted as nullable
            // decimal.
            return
                this.GetWertAusZuzahlungsverlauf(
                    _produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.BewertungsreservenInkl_159, _szenario);
        }

        /// <summary>
        /// The gesamtes kapital incl bwr incl zuzahlungen.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_szenario">
        /// The _szenario.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamtesKapitalInclBWRInclZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            decimal? wert;
            // Entry 164 covers total capital with valuation reserves and top-ups.
            wert = this.GetWertAusZuzahlungsverlauf(
                _produkt, 
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalzahlungMit_164, 
                _szenario);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        /// <summary>
        /// The gesamte teilkapitalauszahlung incl zuzahlungen.
        /// </summary>
        /// <param name="_produkt">
        /// The _produkt.
        /// </param>
        /// <param name="_szenario">
        /// The _szenario.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GesamteTeilkapitalauszahlungInclZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            decimal? wert;
            // Entry 160 is the partial capital payout including top-ups. It is a different entry
            // from 106, which the plain top-up variant reads.
            wert = this.GetWertAusZuzahlungsverlauf(
                _produkt, 
                BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilkapitalauszahlung_160, 
                _szenario);
            return BT_AllgemeineFunktionen.KonvertToString(wert);
        }

        #endregion
    }
}
