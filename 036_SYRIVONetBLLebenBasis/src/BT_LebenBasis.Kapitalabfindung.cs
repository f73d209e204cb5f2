using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;


namespace SYRIVO.Net.BL.LebenBasis
{
    // Code.Document #[MB082] ->BL.BT_Basis.BT_LebenBasis
    public partial class BT_LebenBasis : BT_Basis
            
    // End:Code.Document #[MB082] 
    {
        #region Kaitalisierungstarif
        // Code.Document #[MB170] von :BT_LebenBasis
        /// <summary>
        /// Soll wird festgelegt, wann eine Zusatzinfo invIBU Seite erlaubt ist.
        /// </summary>
        /// <param name="_hv">Hauptversicherung</param>
        /// <returns>true -> IBU Seite erlaubt, false-></returns>

        public Boolean IstZusatzInformationInvestmentorientierteRenteSeiteErlaubt(BT_Elementarprodukt _hv)
        // End:Code.Document #[MB170]  val:132 unlocked
        {
            // Code.Document #[MB171] member :IstZusatzInformationInvestmentorientierteRenteSeiteErlaubt
            if (_hv == null)
                return false;

            // Only NFR, NFRP and NFCR main policies can show the investment-oriented pension
            // information page. Every later check narrows this further.
            if (!_hv.IstNFR() && !_hv.IstNFRP()&& !_hv.IstNFCR())
                return false;

            // The product must also be flagged as an investment-oriented pension.
            if (!_hv.IstInvestmentorientierteRente_R())
                return false;

            // Basic pensions never get this page, even when the earlier checks pass.
            if (_hv.IstBasisRente())
                return false;

            // Immediate annuities are excluded.
            if (_hv.IstSofortbeginnendeRente())
                return false;

            // Double-invest immediate annuities are excluded as well. The page is only allowed
            // when all exclusions fail.
            if (_hv.IstDoppelInvestSofortRente())
                return false;

            // Ende Zusatzinformation IBU_Seite 
            return true;
            // End:Code.Document #[MB171] 
        }

        ///<summary>
        /// Soll ermittelt werden, ob die Seite "Garantierte Rente" angezeigt werden soll.
        /// </summary>
        /// <returns>True, wenn die Rentenseite angezeigt werden soll. False, in allen anderen Fällen.</returns>
        public Boolean IstGarantiewerteSeiteErlaubt(BT_Elementarprodukt _hv)
        {
            // Without a main policy the guaranteed-values page is never shown.
            if (_hv != null)
            {
                // Most exclusions below only apply to monthly payment. Any other payment frequency
                // skips them.
                Boolean _monatlicheZahlung = _hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Monatlich_8;

                // The tariff ending may be null. A null ending never counts as a conventional
                // pension.
                Int32? _tarifEndung = TarifEndung(_hv);

                // Risikoversicherung als Hauptversicherung bei monatlicher Zahlung
                if (_hv.IstRisikoversicherung()&_monatlicheZahlung)
                    return false;

                // A conventional pension has tariff ending 2 or 5, is conventional and is a
                // pension tariff.
                Boolean _konventionelleRente = (_tarifEndung == 2 || _tarifEndung == 5) && _hv.IstKonventionell() && _hv.IstRententarif();

                // For monthly payment, conventional pensions, basic pensions and unit-linked
                // products do not reach the early true here. Immediate annuities never do,
                // whatever the payment frequency.
                if (!(_konventionelleRente && _monatlicheZahlung)
                    && !(_hv.IstBasisRente() && _monatlicheZahlung)
                    && !(_hv.IstFondsgebunden() && _monatlicheZahlung)
                    && !_hv.IstSofortbeginnendeRente())
                {
                    // A capitalisation tariff with exactly 1 year and 0 months is not shown here.
                    // A missing duration never counts as one-year.
                    Boolean _einjaehrigerKapitalisierungstarif = _hv.IstKapitalisierungstarif()
                        && _hv.Dauer != null
                        && _hv.Dauer.LaufzeitJahre == 1
                        && _hv.Dauer.LaufzeitMonate == 0;

                    // A one-year capitalisation tariff falls through to the guaranteed unit-linked
                    // private pension check below. That check then normally yields false.
                    if (!_einjaehrigerKapitalisierungstarif)
                        return true;
                }

                // Fondsgebundene Privatrente mit Garantie bei monatlicher Zahlung
                if (_hv.IstPrivateRente() && _hv.IstRententarif() && _hv.IstFondsgebunden() && _monatlicheZahlung && _hv.IstInvestGarant())
                    return true;
            }
            // Reached when no rule above allowed the page, including monthly risk insurance.
            return false;
        }

        // Code.Document #[MB172] von :BT_LebenBasis
        /// <summary>
        /// Garantierte Kapitalabfindung
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_zeile"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string GarantierteKapitalabfindung(BT_Produkt _produkt, int _zeile)
        // End:Code.Document #[MB172]  val:134 unlocked
        {
            // Code.Document #[MB173] member :GarantierteKapitalabfindung
            return KonvertToString(SucheBetragDecimal(_produkt, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5));
            // End:Code.Document #[MB173] 
        }

        // Code.Document #[MB174] von :BT_LebenBasis
        /// <summary>
        /// garantierte Kapitalabfindung, kann einen termin haben.
        /// </summary>
        /// <param name="_elementarProdukt"></param>
        /// <param name="_zeile"></param>
        /// <param name="_termin"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string GarantierteKapitalabfindung(BT_Elementarprodukt _elementarProdukt, int _zeile, DateTime? _termin)
        // End:Code.Document #[MB174]  val:135 unlocked
        {
            // Code.Document #[MB175] member :GarantierteKapitalabfindung

            return KonvertToString(SucheBetragElementarprodukt(_elementarProdukt, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5, _termin));
            // End:Code.Document #[MB175] 
        }

        // Code.Document #[MB176] von :BT_LebenBasis
        /// <summary>
        /// KapitalabfindungAusFondsguthaben
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_zeile"></param>
        /// <param name="_szen"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string KapitalabfindungAusFondsguthaben(BT_Produkt _produkt, int _zeile, BT_ST_Szenario? _szen = null)
        // End:Code.Document #[MB176]  val:136 unlocked
        {
            // Code.Document #[MB177] member :KapitalabfindungAusFondsguthaben
            return KonvertToString(SucheBetragDecimal(_produkt, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenZBBeiIBU_121, _szen));
            // End:Code.Document #[MB177] 
        }

        // Code.Document #[MB178] von :BT_LebenBasis
        /// <summary>
        /// Liest die Zahlungsverlaufsinfos des Produktes
        /// </summary>
        /// <param name="_produkt">Das Produkt</param>
        /// <param name="_szen">Szenario, kann null sein</param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string KapitalabfindungAusUeberschuessen(BT_Produkt _produkt, BT_ST_Szenario? _szen = null)
        // End:Code.Document #[MB178]  val:137 unlocked
        {
            // Code.Document #[MB179] member :KapitalabfindungAusUeberschuessen
            return KonvertToString(SucheBetragDecimal(_produkt, _produkt.GetHauptVersicherung().DauerInJahren().GetValueOrDefault(), BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterUeberschussAus_136, _szen));
            // End:Code.Document #[MB179] 
        }

        // Code.Document #[MB268] von :BT_LebenBasis
        /// <summary>
        /// Liest die Zahlungsverlaufsinfos des Produktes
        /// Speziell für NRPxx-01.
        /// </summary>
        /// <param name="_produkt">Das Produkt</param>
        /// <param name="_zeile">Zeile</param>
        /// <param name="_szen">Szenario</param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string RenteAusUeberschuessen_NRPxx01(BT_Produkt _produkt, int _zeile, BT_ST_Szenario? _szen = null)
        // End:Code.Document #[MB268]  val:838 unlocked
        {
            // Code.Document #[MB269] member :RenteAusUeberschuessen_NRPxx01
            BT_Elementarprodukt _hv = _produkt.GetHauptVersicherung();

            // The payout-phase row is shifted onto the contract's year grid. The offset is the
            // contract duration minus the payout-phase years. For example, with a 30-year duration
            // and a 5-year payout phase the offset is 25, so payout row 1 reads contract row 26.
            // If either value is missing it counts as 0, which can leave the offset at the full
            // duration or at zero.
            Int32 _offset = _hv.DauerInJahren().GetValueOrDefault() - _hv.GetAbrufphaseJahre().GetValueOrDefault();

            // Unlike most figures here, this one is formatted with two decimal places.
            return KonvertToString(SucheBetragDecimal(_produkt, _zeile + _offset, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusUeberschussUnd_190, _szen), 2);
            // End:Code.Document #[MB269] 
        }

        // Code.Document #[MB180] von :BT_LebenBasis
        /// <summary>
        /// KapitalabfindungAusUeberschuessenZvs
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_zeile"></param>
        /// <param name="_szen"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string KapitalabfindungAusUeberschuessenZvs(BT_Produkt _produkt, int _zeile, BT_ST_Szenario? _szen)
        // End:Code.Document #[MB180]  val:138 unlocked
        {
            // Code.Document #[MB181] member :KapitalabfindungAusUeberschuessenZvs
            return KonvertToString(SucheBetragDecimal(_produkt, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_143, _szen));
            // End:Code.Document #[MB181] 
        }

        // Code.Document #[MB182] von :BT_LebenBasis
        /// <summary>
        /// KapitalabfindungAusUeberschuessenLaufend
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_zeile"></param>
        /// <param name="_szen"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string KapitalabfindungAusUeberschuessenLaufend(BT_Produkt _produkt, int _zeile, BT_ST_Szenario? _szen)
        // End:Code.Document #[MB182]  val:139 unlocked
        {
            // Code.Document #[MB183] member :KapitalabfindungAusUeberschuessenLaufend
            return KonvertToString(SucheBetragDecimal(_produkt, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.LaufenderUeberschussAus_152, _szen));
            // End:Code.Document #[MB183] 
        }
        #endregion

        #region Werte aus der Zuzahlung

        ///<summary>
        /// Liest die Zahlungsverlaufsinfos des Vorhoabens und läuft sich die Werte
        /// aus der Zuzahlung pro Jahr zusammen.
        ///</summary>
        public string KapitalabfindungAusUeberschuessenZvsAusZuzahlung(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        {
            // This is a yearly total over the top-up payment history, not a single row. The key is
            // the surplus from additional insurance "from" top-up (143).
            return KonvertToString(GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_143, _szen));
        }

        ///<summary>
        /// Liest die Zahlungsverlaufsinfos des Vorhoabens und läuft sich die Werte
        /// aus der Zuzahlung pro Jahr zusammen.
        ///</summary>
        public string KapitalabfindungAusUeberschuessenZvsInklZuzahlung(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        {
            // Key 186 is the "including top-up" variant of the additional-insurance surplus.
            return KonvertToString(GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_186, _szen));
        }

        ///<summary>
        /// Liest die Zahlungsverlaufsinfos des Vorhoabens und läuft sich die Werte
        /// aus der Zuzahlung pro Jahr zusammen.
        ///</summary>
        public string KapitalabfindungAusUeberschuessenGesamtInklZuzahlung(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        {
            // Total surplus including top-up uses key 181.
            return KonvertToString(GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterUeberschussAus_181, _szen));
        }

        ///<summary>
        /// Liest die Zahlungsverlaufsinfos des Vorhoabens und läuft sich die Werte
        /// aus der Zuzahlung pro Jahr zusammen.
        ///</summary>
        public string KapitalabfindungAusUeberschuessenLaufendAusZuzahlung(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        {
            // Ongoing surplus "from" top-up uses key 152, the same key as the per-row ongoing
            // surplus.
            return KonvertToString(GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.LaufenderUeberschussAus_152, _szen));
        }

        ///<summary>
        /// Liest die Zahlungsverlaufsinfos des Vorhoabens und läuft sich die Werte
        /// aus der Zuzahlung pro Jahr zusammen.
        ///</summary>
        public string KapitalabfindungAusUeberschuessenLaufendInclZuzahlung(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        {
            // Ongoing surplus "including" top-up uses key 184.
            return KonvertToString(GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.LaufenderUeberschussAus_184, _szen));
        }

        ///<summary>
        /// Liest die Zahlungsverlaufsinfos des Vorhoabens und läuft sich die Werte
        /// aus der Zuzahlung pro Jahr zusammen.
        ///</summary>
        public string KapitalabfindungAusUeberschuessenGesamtAusZuzahlung(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        {
            // Total surplus "from" top-up uses key 136, the same key as the per-row total surplus.
            return KonvertToString(GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterUeberschussAus_136, _szen));
        }

        ///<summary>
        /// Liest die Zahlungsverlaufsinfos des Vorhoabens und läuft sich die Werte
        /// aus der Zuzahlung pro Jahr zusammen.
        ///</summary>
        public string KapitalabfindungAusUeberschuessenGesamtInclZuzahlung(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        {
            // Uses key 181, the same key as the "including" method above, so both return the same
            // figure.
            return KonvertToString(GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterUeberschussAus_181, _szen));
        }
        #endregion

        #region Kapitalzahlung aus Bewertungsreserven
        // Code.Document #[MB294] von :BT_LebenBasis
        /// <summary>
        /// KapitalzahlungAusBewertungsreserven
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_szen"></param>
        /// <param name="_zeile"></param>
        public string KapitalzahlungAusBewertungsreserven(BT_Produkt _prod, BT_ST_Szenario? _szen = null, int? _zeile = new int?())
            // End:Code.Document #[MB294]  val:871 unlocked
        {
            // Without a row, the value for the last contract year is used. That row is the
            // duration in years, or 0 if the duration is missing.
            Decimal? _wert;
            if (!_zeile.HasValue)
            {
                // Row = contract duration in years. A 15-year contract reads row 15.
                _wert = SucheBetragDecimal(_prod, _prod.GetHauptVersicherung().DauerInJahren().GetValueOrDefault(), BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, _szen);
            }
            else
            {
                _wert = SucheBetragDecimal(_prod, _zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, _szen);
            }

            // A missing value is passed on to KonvertToString unchanged. No "fehlt" marker is
            // produced here.
            return KonvertToString(_wert);
        }
        #endregion

        #region garantierte + gesamte Kapitalabfindung
        // Code.Document #[MB184] von :BT_LebenBasis
        /// <summary>
        /// GesamteKapitalabfindungOhneBwr
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_szen"></param>
        /// <param name="_zeile"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string GesamteKapitalabfindungOhneBwr(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        // End:Code.Document #[MB184]  val:140 unlocked
        {
            // Code.Document #[MB185] member :GesamteKapitalabfindungOhneBwr
            return KonvertToString(SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6, _szen));
            // End:Code.Document #[MB185] 
        }

        // Code.Document #[MB186] von :BT_LebenBasis
        /// <summary>
        /// GesamteKapitalabfindungOhneBwrOhneUeberschusse
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_szen"></param>
        /// <param name="_zeile"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string GesamteKapitalabfindungOhneBwrOhneUeberschusse(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        // End:Code.Document #[MB186]  val:141 unlocked
        {
            // Code.Document #[MB187] member :GesamteKapitalabfindungOhneBwrOhneUeberschusse
            return KonvertToString(SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5, _szen));
            // End:Code.Document #[MB187] 
        }

        ///<summary>
        /// Garantierte Kapitalabfindung, aus Zuzahlung
        ///</summary>
        public string GesamteKapitalabfindungOhneBwrOhneUeberschusseAusZuzahlungen(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        {
            // This reads the top-up payment history for the guaranteed lump sum (key 5). The given
            // row does not restrict the result.
            return KonvertToString(GetWertAusZuzahlungsverlauf(_prod, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5, _szen));
        }

        // Code.Document #[MB188] von :BT_LebenBasis
        /// <summary>
        /// Gesamte Kapitalabfindung mit Bewertungsreserven
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_szen"></param>
        /// <param name="_zeile"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string GesamteKapitalabfindungMitBwr(BT_Produkt _prod, BT_ST_Szenario? _szen, int _zeile)
        // End:Code.Document #[MB188]  val:142 unlocked
        {
            // Code.Document #[MB189] member :GesamteKapitalabfindungMitBwr
            return KonvertToString(SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, _szen));
            // End:Code.Document #[MB189] 
        }
        #endregion

        #region Abrufphase des Produktes
        // Code.Document #[MB190] von :BT_LebenBasis
        /// <summary>
        /// GarantierteKapitalabfindungAbrufphase
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string GarantierteKapitalabfindungAbrufphase(BT_Produkt _prod, int _zeile = 0)
        // End:Code.Document #[MB190]  val:143 unlocked
        {
            // Code.Document #[MB191] member :GarantierteKapitalabfindungAbrufphase
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // Same row mapping as the other payout-phase figures: row = _zeile + (duration in
            // years − payout-phase years). A duration of 20 with a 3-year payout phase maps row 1
            // to row 21.
            Int32 _offset = _hv.DauerInJahren().GetValueOrDefault() - _hv.GetAbrufphaseJahre().GetValueOrDefault();

            // No scenario is passed, because the guaranteed lump sum does not depend on one.
            return KonvertToString(SucheBetragDecimal(_prod, _zeile + _offset, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5));
            // End:Code.Document #[MB191] 
        }

        // Code.Document #[MB192] von :BT_LebenBasis
        /// <summary>
        /// KapitalabfindungAusFondsguthabenAbrufphase
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <param name="_szenario"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string KapitalabfindungAusFondsguthabenAbrufphase(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szenario = null)
        // End:Code.Document #[MB192]  val:144 unlocked
        {
            // Code.Document #[MB193] member :KapitalabfindungAusFondsguthabenAbrufphase
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // Payout-phase rows are shifted by duration minus payout-phase years, so they line up
            // with the contract-year entries of the payment history.
            Int32 _offset = _hv.DauerInJahren().GetValueOrDefault() - _hv.GetAbrufphaseJahre().GetValueOrDefault();

            return KonvertToString(SucheBetragDecimal(_prod, _zeile + _offset, BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenZBBeiIBU_121, _szenario));
            // End:Code.Document #[MB193] 
        }

        // Code.Document #[MB194] von :BT_LebenBasis
        /// <summary>
        /// KapitalabfindungAusUeberschuessenAbrufphase
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_zeile"></param>
        /// <param name="_szen"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string KapitalabfindungAusUeberschuessenAbrufphase(BT_Produkt _produkt, int _zeile = 0, BT_ST_Szenario? _szen = null)
        // End:Code.Document #[MB194]  val:145 unlocked
        {
            // Code.Document #[MB195] member :KapitalabfindungAusUeberschuessenAbrufphase

            BT_Elementarprodukt _hv = _produkt.GetHauptVersicherung();

            // Same shift as the other payout-phase figures. A missing duration or payout phase
            // counts as 0.
            Int32 _offset = _hv.DauerInJahren().GetValueOrDefault() - _hv.GetAbrufphaseJahre().GetValueOrDefault();

            Decimal? _wert = SucheBetragDecimal(_produkt, _zeile + _offset, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterUeberschussAus_136, _szen);

            // A missing surplus is shown as the literal text "fehlt" instead of going through
            // KonvertToString. This marker has no angle brackets, unlike the "<fehlt>" used for
            // the death benefit in the first year.
            if (!_wert.HasValue)
            {
                return "fehlt";
            }

            return KonvertToString(_wert);
            // End:Code.Document #[MB195] 
        }

        // Code.Document #[MB196] von :BT_LebenBasis
        /// <summary>
        /// KapitalzahlungAusBewertungsreservenAbrufphase
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <param name="_szen"></param>
        /// <returns>Kapitalzahlung als String. Formatierung abhängig am Locale</returns>
        public string KapitalzahlungAusBewertungsreservenAbrufphase(BT_Produkt _prod, int _zeile = 0, BT_ST_Szenario? _szen = null)
        // End:Code.Document #[MB196]  val:146 unlocked
        {
            // Code.Document #[MB197] member :KapitalzahlungAusBewertungsreservenAbrufphase

            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // Payout-phase row mapping: contract row = _zeile + duration − payout-phase years.
            Int32 _offset = _hv.DauerInJahren().GetValueOrDefault() - _hv.GetAbrufphaseJahre().GetValueOrDefault();

            return KonvertToString(SucheBetragDecimal(_prod, _zeile + _offset, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120, _szen));
            // End:Code.Document #[MB197] 
        }

        // Code.Document #[MB198] von :BT_LebenBasis
        /// <summary>
        /// GesamteKapitalabfindungAbrufphaseOhneBwr
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <param name="_szen"></param>
        /// <returns>Kapitalabfindung als String. Formatierung abhängig am Locale</returns>
        public string GesamteKapitalabfindungAbrufphaseOhneBwr(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen)
        // End:Code.Document #[MB198]  val:147 unlocked
        {
            // Code.Document #[MB199] member :GesamteKapitalabfindungAbrufphaseOhneBwr
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // Payout-phase row mapping as above. With a duration of 25 and a 10-year payout phase,
            // row 2 reads contract row 17.
            Int32 _offset = _hv.DauerInJahren().GetValueOrDefault() - _hv.GetAbrufphaseJahre().GetValueOrDefault();

            return KonvertToString(SucheBetragDecimal(_prod, _zeile + _offset, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6, _szen));
            // End:Code.Document #[MB199] 
        }

        // Code.Document #[MB200] von :BT_LebenBasis
        /// <summary>
        /// GesamteKapitalabfindungAbrufphaseMitBwr
        /// </summary>
        public string GesamteKapitalabfindungAbrufphaseMitBwr(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen = null)
        // End:Code.Document #[MB200]  val:148 unlocked
        {
            // Code.Document #[MB201] member :GesamteKapitalabfindungAbrufphaseMitBwr
            BT_Elementarprodukt _hv = _prod.GetHauptVersicherung();

            // Payout-phase row mapping as above. The value includes valuation reserves (key 137),
            // unlike the variant without them (key 6).
            Int32 _offset = _hv.DauerInJahren().GetValueOrDefault() - _hv.GetAbrufphaseJahre().GetValueOrDefault();

            return KonvertToString(SucheBetragDecimal(_prod, _zeile + _offset, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, _szen));

            // End:Code.Document #[MB201] 
        }
        #endregion

        #region Tod

        // Code.Document #[MB202] von :BT_LebenBasis
        /// <summary>
        /// UeberschussBeiTodImErstenJahr
        /// </summary>
        public string UeberschussBeiTodImErstenJahr(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen)
        // End:Code.Document #[MB202]  val:149 unlocked
        {
            // Code.Document #[MB203] member :UeberschussBeiTodImErstenJahr
            if (!_prod.GetHauptVersicherung().Beginn_DateTime.HasValue)
                return "<fehlt>";

            // The lookup date is exactly one year after contract start, which picks the entry for
            // death in the first year. It is only reached when a start date exists; otherwise the
            // "<fehlt>" marker is returned.
            return KonvertToString(SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.TodesfallleistungAus_146, _szen, _prod.GetHauptVersicherung().Beginn_DateTime.Value.AddYears(1)));
            // End:Code.Document #[MB203] 
        }

        // Code.Document #[MB204] von :BT_LebenBasis
        /// <summary>
        /// Überschuss bei Tod
        /// </summary>
        public string UeberschussBeiTod(BT_Produkt _produkt, BT_ST_Szenario? _szen)
        // End:Code.Document #[MB204]  val:150 unlocked
        {
            // Code.Document #[MB205] member :UeberschussBeiTod
            return KonvertToString(SucheBetragDecimal(_produkt, _produkt.GetHauptVersicherung().DauerInJahren().GetValueOrDefault(), BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussBeiTod_138, _szen));
            // End:Code.Document #[MB205] 
        }
        #endregion

        #region SonstigeLeistungen
        // Code.Document #[MB206] von :BT_LebenBasis
        /// <summary>
        /// BeitragsdepotZuBeginn (LebenEMot / NVG).
        /// </summary>
        public string BeitragsdepotZuBeginn(BT_Produkt _produkt, int _zeile)
        // End:Code.Document #[MB206]  val:151 unlocked
        {
            // Code.Document #[MB207] member :BeitragsdepotZuBeginn
            BT_Elementarprodukt _hv = _produkt.GetHauptVersicherung();

            // The reference date is the contract-start day and month in year begin + _zeile − 1,
            // so row 1 is the start date itself. A start of 1 Apr with row 3 gives 1 Apr two years
            // later. Beginn_DateTime must be set; .Value is read without a check. The figure is
            // formatted with two decimals.
            return KonvertToString(SucheBetragDecimalOs(_produkt, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsdepotZuBeginnDes_172, new DateTime(_hv.Beginn_DateTime.Value.Year + _zeile - 1, _hv.Beginn_DateTime.Value.Month, _hv.Beginn_DateTime.Value.Day)), 2);
            // End:Code.Document #[MB207] 
        }

        // Code.Document #[MB208] von :BT_LebenBasis
        /// <summary>
        /// Beitragsdepot am Ende des jeweiligen Jahres (NVG)
        /// </summary>
        public string BeitragsdepotAmEnde(BT_Produkt _produkt, int _zeile)
        // End:Code.Document #[MB208]  val:152 unlocked
        {
            // Code.Document #[MB209] member :BeitragsdepotAmEnde
            BT_Elementarprodukt _hv = _produkt.GetHauptVersicherung();
            // The reference date is 31 Dec of year begin + _zeile − 1, the end of the calendar
            // year in which contract year _zeile starts. A 2-digit format is used. Beginn_DateTime
            // must be set.
            return KonvertToString(SucheBetragDecimalOs(_produkt, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsdepotAmEndeDes_173, new DateTime(_hv.Beginn_DateTime.Value.Year + _zeile - 1, 12, 31)), 2);
            // End:Code.Document #[MB209] 
        }

        // Code.Document #[MB210] von :BT_LebenBasis
        /// <summary>
        /// Zinserträge des Beitragsdepot im jeweiligen Jahr (NVG)
        /// </summary>
        public string BeitragsdepotZinsertraege(BT_Produkt _produkt, int _zeile)
        // End:Code.Document #[MB210]  val:153 unlocked
        {
            // Code.Document #[MB211] member :BeitragsdepotZinsertraege
            BT_Elementarprodukt _hv = _produkt.GetHauptVersicherung();

            // Interest income is read as of 31 Dec of contract year _zeile's start year, the same
            // date as the year-end deposit figure. This requires Beginn_DateTime.
            return KonvertToString(SucheBetragDecimalOs(_produkt, _zeile,  BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsdepotZinsertraege_174, new DateTime(_hv.Beginn_DateTime.Value.Year + _zeile - 1, 12, 31)), 2);
            // End:Code.Document #[MB211] 
        }
        #endregion

        #region Garantierte und gesamte Todesfallleistung
        // Code.Document #[MB212] von :BT_LebenBasis
        /// <summary>
        /// GarantierteTodesfallleistung
        /// </summary>
        public string GarantierteTodesfallleistung(BT_Elementarprodukt _ep, int _zeile, DateTime? _termin)
        // End:Code.Document #[MB212]  val:154 unlocked
        {
            // Code.Document #[MB213] member :GarantierteTodesfallleistung
            String info = BT_RentenbeginnInfo.CreateSchluessel(_ep);

            // The payment history is only used when no payout-start key exists or when the key is
            // the full-year variant. Every other key takes the guaranteed death benefit from the
            // sums-insured/benefit values (VSOL), so _zeile and _termin are ignored in that case.
            if (info==null|| info== BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
            {
                // Row and optional date are passed on to the per-product lookup, so a date can
                // pick an entry within the row.
                return KonvertToString(SucheBetragElementarprodukt(_ep, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11, _termin));
            }
            // Any non-full-year payout-start key falls back to the VSOL value, which is one figure
            // and not per row.
            return GarantierteTodesfallleistungAusVsol(_ep);
            // End:Code.Document #[MB213] 
        }

        /// <summary>
        /// Product-level overload. The scenario is always null here, and the date is optional.
        /// </summary>
        public string GarantierteTodesfallleistung(BT_Produkt _prod, int _zeile, DateTime? _termin = default(DateTime?))
        {
            // Null is passed as the scenario, so the lookup runs without a scenario filter.
            return KonvertToString(SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteTodesfallleistung_11, null, _termin));
        }

        ///<summary>
        /// Garantierte Todesfallleistung aus den VSOL besorgen.
        ///</summary>
        public string GarantierteTodesfallleistungAusVsol(BT_Elementarprodukt _ep)
        {
            // Reads the guaranteed death benefit directly from the sums-insured/benefit values of
            // the elementary product, not from the per-year payment history.
            return KonvertToString(_ep.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung));
        }

        ///<summary>
        /// Gesamte Todesfallleistung aus den VSOL besorgen.
        ///</summary>
        public string GesamteTodesfallleistungAusVsol(BT_Elementarprodukt _ep)
        {
            // Like the guaranteed variant, this reads the total death benefit from the VSOL values
            // and does not depend on any row.
            return KonvertToString(_ep.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteTodesfallleistung));
        }

        // Code.Document #[MB214] von :BT_LebenBasis
        ///<summary>
        /// Überschussanteile bei Tod
        ///</summary>
        public string TodesfallleistungAusUeberschuss(BT_Produkt _produkt, int _zeile, BT_ST_Szenario? _szenario = null)
        // End:Code.Document #[MB214]  val:155 unlocked
        {
            // Code.Document #[MB215] member :TodesfallleistungAusUeberschuss
            return KonvertToString(SucheBetragDecimal(_produkt, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterUeberschussAus_136, _szenario));
            // End:Code.Document #[MB215] 
        }
        #endregion
    }
}
