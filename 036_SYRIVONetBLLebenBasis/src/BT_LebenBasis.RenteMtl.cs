/*
 * Each public method here looks up one monthly pension amount in a product's value history and
 * returns it as text. Most methods take the product's main insurance, work out a row, choose a
 * history entry kind and pass product, row, kind and an optional scenario to SucheBetragDecimal;
 * the Elementarprodukt overloads use SucheBetragElementarprodukt with a date instead. The decimal
 * result is formatted with KonvertToString. Methods without a given row default it to the main
 * insurance's term in years, and the Abrufphase and Rentenbezug methods shift the row by term
 * minus Abrufphase years. Some choose the entry kind from the BT_ZulagenRente Verrechnungsmodell
 * flag.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using System;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis {
    public partial class BT_LebenBasis : BT_Basis {

        // Neue Zusammenfassungsbausteine

        #region Produktprüfungsbaustein Renten
        //Dieser Baustein wird in der Software NVG im Abschnitt Renten für die Darstellung der verschiedenen Wertzuwächse genutzt.

        public string RenteMtlAusFondsguthaben(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen) {
            // The caller's row is used as given; unlike the methods below, there is no default
            // row.
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheMonatlicheRente_142, _szen).KonvertToString();
        }

        /// <summary>
        /// With no _zeile, the row becomes the main insurance's term in years, so a 30-year term
        /// reads row 30; otherwise the given row is used directly.
        /// </summary>
        public string RenteMtlAusBewertungsreserven(BT_Produkt _prod, BT_ST_Szenario? _szenario = null, int? _zeile = null) {
            decimal? result = null;
            if (_zeile == null) {
                var ep = _prod;
                // DauerInJahren is nullable; an unknown term falls back to row 0 on the next line.
                var zeile = ep.GetHauptVersicherung().DauerInJahren();
                result = SucheBetragDecimal(ep, zeile ?? 0, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, _szenario);
            }
            else {
                // The cast is only reached in the non-null branch, so it cannot fail here.
                result = SucheBetragDecimal(_prod, (int)_zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, _szenario);
            }
            return result.KonvertToString();
        }

        /// <summary>
        /// Same default row rule as RenteMtlAusBewertungsreserven, but written into _zeile itself
        /// so one lookup call serves both cases.
        /// </summary>
        public string RenteMtlAusGesamtenUeberschuessen(BT_Produkt _prod, BT_ST_Szenario? _szenario = null, int? _zeile = null) {
            // The main insurance is fetched even when _zeile is given, although it is only needed
            // for the default row.
            var hptVers = _prod.GetHauptVersicherung();
            if (_zeile == null) {
                var zeile = hptVers.DauerInJahren();
                _zeile = zeile ?? 0;
            }

            return SucheBetragDecimal(_prod, _zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusUeberschuss_144, _szenario).KonvertToString();
        }

        /// <summary>
        /// There is no row parameter; product, entry kind and scenario go to
        /// GetWertAusZuzahlungsverlauf, which finds the value itself.
        /// </summary>
        public string RenteMtlAusGesamtenUeberschuessenAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario) {
            return GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusUeberschuss_144, _szenario).KonvertToString();
        }

        /// <summary>
        /// Same default row rule as the methods above; only the entry kind differs.
        /// </summary>
        public string RenteMtlAusSchlussueberschuss(BT_Produkt _prod, BT_ST_Szenario? _szenario = null, int? _zeile = null) {
            var hptVers = _prod.GetHauptVersicherung();
            if (_zeile == null) {
                var zeile = hptVers.DauerInJahren();
                _zeile = zeile ?? 0;
            }

            return SucheBetragDecimal(_prod, _zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_145, _szenario).KonvertToString();
        }

        /// <summary>
        /// Unlike its neighbours, _szenario has no default value here, so every caller must pass
        /// it, even if only as null.
        /// </summary>
        public string RenteMtlAusLaufendenUeberschuessen(BT_Produkt _prod, BT_ST_Szenario? _szenario, int? _zeile = null) {
            var hptVers = _prod.GetHauptVersicherung();
            if (_zeile == null) {
                var zeile = hptVers.DauerInJahren();
                _zeile = zeile ?? 0;
            }

            return SucheBetragDecimal(_prod, _zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteAus_188, _szenario).KonvertToString();
        }

        /// <summary>
        /// Same lookup as RenteMtlAusGesamtenUeberschuessenAusZuzahlungen, with a different entry
        /// kind.
        /// </summary>
        public string RenteMtlAusLaufendenUeberschuessenAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario) {
            return GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteAus_188, _szenario).KonvertToString();
        }

        /// <summary>
        /// Differs from the method above only in the entry kind it reads.
        /// </summary>
        public string RenteMtlAusLaufendenUeberschuessenInclZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario) {
            return GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusUeberschussInkl_182, _szenario).KonvertToString();
        }

        #endregion
        #region Produktprüfungsbaustein GesamteRente

        /// <summary>
        /// Reads the extended GesamteMonatlicheRente_114 only when the main insurance is a
        /// BT_ZulagenRente whose Verrechnungsmodell is not true; every other product, and a Zulagen
        /// product with Verrechnungsmodell true, reads the basis GesamteMonatlicheRente_4.
        /// </summary>
        public string GesamteRenteMtlOhneBwr(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen) {
            {
                var hptVers = _prod.GetHauptVersicherung();
                var gesRente = false;

                // If IstZulagenRente is true but the cast to BT_ZulagenRente gives null, gesRente
                // stays false and the basis kind is used.
                if (hptVers.IstZulagenRente()) {
                    var zulage = hptVers as BT_ZulagenRente;
                    if (zulage != null) {
                        // A Verrechnungsmodell of null is treated the same as false, so it selects
                        // the extended kind.
                        if (zulage.ZulagenDaten.Verrechnungsmodell.HasValue && zulage.ZulagenDaten.Verrechnungsmodell.Value == true) {
                            gesRente = false;
                        } else
                            gesRente = true;

                    }
                }

                var value = gesRente ? BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_114 :
                    BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4;

                return SucheBetragDecimal(_prod, _zeile, value, _szen).KonvertToString();
            }
        }

        /// <summary>
        /// Uses the same Zulagen test as GesamteRenteMtlOhneBwr to choose between _135 and _134. A
        /// missing amount is shown as 0 rather than passed on as null, and it is formatted with _nk
        /// decimal places, 2 by default.
        /// </summary>
        public string GesamteRenteMtlMitBwr(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen = null, int _nk = 2) {
            var hptVers = _prod.GetHauptVersicherung();
            var gesRentez = false;
            if (hptVers.IstZulagenRente()) {
                var zulage = hptVers as BT_ZulagenRente;
                if (zulage != null) {
                    if (zulage.ZulagenDaten.Verrechnungsmodell.HasValue && zulage.ZulagenDaten.Verrechnungsmodell.Value == true) {
                        gesRentez = false;
                    } else
                        gesRentez = true;

                }
            }

            // The explicit cast on the _134 branch gives both branches of the conditional a common
            // type.
            var value = gesRentez ? BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_135 : (BT_EnumLeistungsArtVerlaufEintragBasis)BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134;

            return BT_AllgemeineFunktionen.KonvertToString(SucheBetragDecimal(_prod, _zeile, value, _szen) ?? 0, _nk);
        }

        #endregion
        #region Garantierte Rente Abrufphase
        /// <summary>
        /// The row is _zeile plus term minus Abrufphase years: with a 35-year term, a 5-year
        /// Abrufphase and _zeile 0, row 30 is read. Both values count as 0 when unknown. No
        /// scenario is passed.
        /// </summary>
        public string GarantierteRenteAbrufphase(BT_Produkt _prod, int _zeile = 0) {
            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;
            var kapitalOhneZZrenteUndUeberschussbeteiligung = SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3);
            return kapitalOhneZZrenteUndUeberschussbeteiligung.KonvertToString();
        }

        /// <summary>
        /// Same row offset as GarantierteRenteAbrufphase, but the caller's scenario is passed to
        /// the lookup.
        /// </summary>
        public string RenteMtlAusFondsguthabenAbrufphase(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen) {

            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            return SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheMonatlicheRente_142, _szen).KonvertToString();
        }

        /// <summary>
        /// Same Abrufphase row offset; _zeile and _szen both have defaults, so a call with only the
        /// product reads the row at term minus Abrufphase.
        /// </summary>
        public string RenteMtlAusBewertungsreservenAbrufphase(BT_Produkt _prod, int _zeile = 0, BT_ST_Szenario? _szen = null) {

            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            return SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteMonatlichAusBewertungsreserven_119, _szen).KonvertToString();
        }

        /// <summary>
        /// Returns "fehlt" for a null product or when EndeAbrufphase gives no date. Otherwise it
        /// returns the short date in the current culture's format.
        /// </summary>
        public string EndeAbrufphaseText(BT_Elementarprodukt _ep) {
            if (_ep == null) return "fehlt";
            var endeAbrufphaseDt = EndeAbrufphase(_ep);
            if (!endeAbrufphaseDt.HasValue) return "fehlt";
            return endeAbrufphaseDt.Value.ToShortDateString();
        }

        /// <summary>
        /// The start date is the end date moved back by the Abrufphase years: an end date with a
        /// 5-year Abrufphase gives a date five years earlier. If either value is missing, "fehlt"
        /// is returned.
        /// </summary>
        public string BeginnAbrufphaseText(BT_Elementarprodukt _ep) {
            if (_ep == null) return "fehlt";

            var endeAbrufphaseDt = EndeAbrufphase(_ep);
            var abrufphase = _ep.GetAbrufphaseJahre();
            if (!endeAbrufphaseDt.HasValue || !abrufphase.HasValue) return "fehlt";
            // AddYears with a negative count moves a 29 February end date to 28 February when the
            // target year is not a leap year.
            var beginnAbrufphase = endeAbrufphaseDt.Value.AddYears(-abrufphase.Value);
            return beginnAbrufphase.ToShortDateString();
        }

        /// <summary>
        /// Products with both the renteOhneAbrufphase_49 attribute and the zinsgarantieReineEi_7
        /// attribute are handed to RenteAusUeberschuessen_NRPxx01 with the raw _zeile, without the
        /// offset. All others read RenteAusUeberschuss_144 at the shifted row.
        /// </summary>
        public string RenteMtlAusUeberschuessenAbrufphase(BT_Produkt _prod, int _zeile = 0, BT_ST_Szenario? _szen = null) {

            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            // The offset is computed before the attribute check, even though the delegated branch
            // does not use it.
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            if (hptVers.Produktattribut.Contains(BT_ST_Produktattribut.renteOhneAbrufphase_49) && hptVers.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.zinsgarantieReineEi_7)) {
                return RenteAusUeberschuessen_NRPxx01(_prod, _zeile, _szen);
            }


            return SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusUeberschuss_144, _szen).KonvertToString();
        }

        /// <summary>
        /// Always reads the basis GesamteMonatlicheRente_4 at the shifted row; unlike
        /// GesamteRenteAbrufphaseMitBwr, it runs no Zulagen check.
        /// </summary>
        public string GesamteRenteAbrufphaseOhneBwr(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen) {

            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            return SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4, _szen).KonvertToString();
        }

        /// <summary>
        /// Combines the Zulagen kind choice of GesamteRenteMtlMitBwr with the Abrufphase row
        /// offset. A missing amount becomes 0 and is formatted with a fixed 2 decimal places.
        /// </summary>
        public string GesamteRenteAbrufphaseMitBwr(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen = null) {

            var hptVers = _prod.GetHauptVersicherung();
            var gesRente = false;

            if (hptVers.IstZulagenRente()) {
                var zulage = hptVers as BT_ZulagenRente;
                if (zulage != null) {
                    if (zulage.ZulagenDaten.Verrechnungsmodell.HasValue && zulage.ZulagenDaten.Verrechnungsmodell.Value == true) {
                        gesRente = false;
                    } else
                        gesRente = true;

                }
            }
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            var value = gesRente ? BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_135 : (BT_EnumLeistungsArtVerlaufEintragBasis)BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134;

            return BT_AllgemeineFunktionen.KonvertToString(SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, value, _szen) ?? 0, 2);
        }
        #endregion

        #region Garantierte Rente Rentengarantie
        /// <summary>
        /// Reads GarantierteMonatlicheIm_109 at the shifted row without a scenario.
        /// </summary>
        public string GarantierteRenteImRentenbezug(BT_Produkt _prod, int _zeile) {
            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;
            var kapitalOhneZZrenteUndUeberschussbeteiligung = SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheIm_109);
            return kapitalOhneZZrenteUndUeberschussbeteiligung.KonvertToString();
        }

        /// <summary>
        /// Same row and entry kind as GarantierteRenteImRentenbezug, but with a scenario. Here the
        /// scenario parameter comes before the row.
        /// </summary>
        public string GarantierteRenteImRentenbezugUeberschussvewendungR(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile) {
            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            return SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheIm_109, _szen).KonvertToString();
        }

        /// <summary>
        /// There is no scenario parameter; the scenario comes from this instance's GetSzenario().
        /// </summary>
        public string MoeglicheMtlRenteAusFondsguthabenInklZulagenInklDynamik(BT_Produkt _prod, int _zeile) {
            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            return SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheMonatlicheRente_142, GetSzenario()).KonvertToString();
        }

        /// <summary>
        /// Shifted row as above; reads GesamteMonatlicheRenteIm_110 for the given scenario.
        /// </summary>
        public string GesamteRenteImRentenbezug(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile) {
            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            return SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRenteIm_110, _szen).KonvertToString();
        }

        /// <summary>
        /// Same as GesamteRenteImRentenbezug, except that it reads GesamteMonatlicheRente_114.
        /// </summary>
        public string GesamteRenteImRentenbezugInklZulagenInklDynamik(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile) {
            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            return SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheRente_114, _szen).KonvertToString();
        }

        /// <summary>
        /// Same row offset; reads GesamteAusgezahlteRenten_237 for the given scenario.
        /// </summary>
        public string AusgezahlteRenteImRentenbezug(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile) {
            var hptVers = _prod.GetHauptVersicherung();
            var laufzeit = hptVers.DauerInJahren() ?? 0;
            var abrufphase = hptVers.GetAbrufphaseJahre() ?? 0;
            var zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung = laufzeit - abrufphase;

            return SucheBetragDecimal(_prod, _zeile + zeileMonatsrenteOhneZZrenteUndUeberschussbeteiligung, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteAusgezahlteRenten_237, _szen).KonvertToString();
        }
        #endregion

        #region Hinterbliebenenrente
        /// <summary>
        /// Looks up the elementary product at the given row and date. A missing value returns
        /// "&lt;fehlt&gt;", with angle brackets, unlike the "fehlt" of the date-text methods.
        /// </summary>
        public string TodesfallRente(BT_Elementarprodukt _rzEp, int _zeile, BT_ST_Szenario? _szen, DateTime? _termin) {
            var val = SucheBetragElementarprodukt(_rzEp, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, _termin);
            if (!val.HasValue)
                return "<fehlt>";
            return val.KonvertToString();
        }

        /// <summary>
        /// The product overload reads GarantierteMonatliche_115 at the given row, without a
        /// scenario and without a default row.
        /// </summary>
        public string HinterbliebenenrenteMonatlichGarantiert(BT_Produkt _prod, int _zeile) {
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_115).KonvertToString();
        }

        /// <summary>
        /// The Elementarprodukt overload reads the same entry kind, but by date through
        /// SucheBetragElementarprodukt.
        /// </summary>
        public string HinterbliebenenrenteMonatlichGarantiert(BT_Elementarprodukt _elProd, int _zeile, DateTime? _termin) {
            return SucheBetragElementarprodukt(_elProd, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_115, _termin).KonvertToString();
        }

        /// <summary>
        /// The surplus share is the total survivor pension for the scenario minus the guaranteed
        /// amount read without a scenario: 520 minus 400 gives 120. If either lookup returns null,
        /// the lifted subtraction is null, and that is what gets formatted.
        /// </summary>
        public string HinterbliebenenrenteMonatlichAusUeberschuss(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile) {
            var g1 = SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheHinterbliebenenrente_116, _szen);
            var g0 = SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_115, null);
            var ergbet = g1 - g0;
            return ergbet.KonvertToString();
        }

        /// <summary>
        /// Returns the scenario total directly, without subtracting the guaranteed part as
        /// HinterbliebenenrenteMonatlichAusUeberschuss does.
        /// </summary>
        public string HinterbliebenenrenteMonatlichGesamt(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile) {
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheHinterbliebenenrente_116, _szen).KonvertToString();
        }
        #endregion

    }
}
