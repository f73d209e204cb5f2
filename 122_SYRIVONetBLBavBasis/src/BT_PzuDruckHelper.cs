/*
 * Builds the figures printed for a direct pension commitment (Pensionszusage) from a tariff
 * request. The constructor validates the request and caches the BAV product, its main insurance,
 * the insured person and the employer; every later member reads only these cached objects.
 * Properties derive, for age, invalidity and survivor benefits, the promised amount, the previous
 * reinsurance benefit, the new reinsurance benefit, and from those the gap and coverage
 * percentage. List methods expand these values year by year for charts and for tax and commercial
 * balance-sheet rows, and BerechneZusammenfassung condenses the tax-balance rows. Only the
 * constructor assigns the cached fields, so properties recompute on each read and may be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.BavBasis.Bewertung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;

namespace SYRIVO.Net.BL.BavBasis
{
    public class BT_PzuDruckHelper
    {
        /// <summary>
        /// Kept so WerteBilmogRenteEntgeltumwandlung can fetch the net-income analysis data of the
        /// same request.
        /// </summary>
        private SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA Taa {get; set;}
        private SYRIVO.Net.DM.Bipro.Leben.BT_Produkt Produkt { get; set; }
        /// <summary>
        /// Main insurance of the product; its product attributes and type choose many branches
        /// below, and its duration in years indexes the course lookups.
        /// </summary>
        private SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt Hv { get; set; }
        private SYRIVO.Net.DM.Bipro.Partner.BT_Person Vp { get; set; }
        /// <summary>
        /// May stay null when the insured person has no employer that is a legal entity; only
        /// SteuersatzAg reads it and then returns null.
        /// </summary>
        private SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson Arbeitgeber { get; set; }

        /// <summary>
        /// Built on the same request; supplies the course lookups (SucheBetragDecimal), spouse or
        /// partner data and bonus or guaranteed pension amounts used throughout.
        /// </summary>
        private BT_LebenBasis LebenBasis { get; set; }

        /// <summary>
        /// Checks run in a fixed order, and each failure throws a plain Exception with a German
        /// message, so a constructed helper always has a BAV product with a Pensionszusage
        /// commitment, a main insurance and an insured natural person.
        /// </summary>
        public BT_PzuDruckHelper(SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA taa)
        {
            if (taa == null) { throw new System.Exception("Es wurden keine Daten übergeben"); }

            Taa = taa;
            LebenBasis = new BT_LebenBasis(taa);
            // Only the first sales product is searched; with no sales product Produkt stays null
            // and the next check throws.
            var v =  taa.Verkaufsprodukt.FirstOrDefault();
            if (v != null) { Produkt = v.Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>().FirstOrDefault(x => x.IstBav()); }
            if ((Produkt == null)) {throw new System.Exception("Die BAV-Daten fehlen");}
            // Any other implementation path, or a missing commitment, is rejected here, which lets
            // the members below read Zusage without null checks.
            if (Produkt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionszusage
                || Produkt.BAV.Zusage == null)
            {
                throw new System.Exception("Die Pensionszusage-Daten fehlen oder sie sind fehlerhaft");
            }

            //Hauptversicherung in der TAA holen
            Hv = Produkt.GetHauptVersicherung();
            if (Hv == null) { throw new System.Exception("Fehler in PzuDruckHelper: keine Hauptversicherung vorhanden"); }

            //versicherte Person holen
            Vp = taa.GetPartner(Hv.VersichertePerson.PartnerID) as BT_Person;
            // The "as" cast also yields null when the partner exists but is not a natural person,
            // so that case throws the same exception.
            if (Vp == null)
            {
                throw new System.Exception("Fehler in PzuDruckHelper: keine versicherte Person vorhanden");
            }

            // Takes the first legal entity among the employers listed for the insured person; null
            // when none exists.
            Arbeitgeber = taa.GetArbeitgeber(Vp.PartnerID).OfType<BT_JuristischePerson>().FirstOrDefault();
        }

        /// <summary>
        /// Read through Produkt on every access rather than stored, so it reflects the commitment's
        /// current state.
        /// </summary>
        public BT_Zusage Zusage { get { return Produkt.BAV.Zusage; } }
        /// <summary>
        /// These lookups pick the benefit of the requested type from the commitment or from its
        /// previous reinsurance and may return null; most members copy them into a local before
        /// branching.
        /// </summary>
        public BT_AltersVersorgung Altersversorgung { get { return Zusage.GetVersorgung<BT_AltersVersorgung>(); } }
        public BT_InvalidenVersorgung InvalidenVersorgung { get { return Zusage.GetVersorgung<BT_InvalidenVersorgung>(); } }
        public BT_WitwenVersorgung WitwenVersorgung { get { return Zusage.GetVersorgung<BT_WitwenVersorgung>(); } }
        public BT_WaisenVersorgung WaisenVersorgung { get { return Zusage.GetVersorgung<BT_WaisenVersorgung>(); } }
        public BT_AltersVersorgung BisherigeAltersversorgung { get { return Zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(); } }
        public BT_InvalidenVersorgung BisherigeInvalidenversorgung { get { return Zusage.GetBisherigeRueckdeckung<BT_InvalidenVersorgung>(); } }
        public BT_WitwenVersorgung BisherigeWitwenversorgung { get { return Zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>(); } }
        public BT_ST_Finanzierungsform? Finanzierungsart {get { return Produkt.BAV.Finanzierungsform; }}
        public System.DateTime? Zusagedatum {get { return Produkt.BAV.Zusagedatum_DateTime; }}
        public decimal? SteigerungLaufenderLeistungen { get { return Zusage.Leistungssteigerung; } }
        public BT_AltersleistungsBeginn Altersleistungsbeginn { get { return Zusage.AltersleistungsBeginn; } }
        /// <summary>
        /// Null when the commitment has no tariff optimisation; later branches compare this against
        /// Barwert6a and Barwert253.
        /// </summary>
        public BT_ST_TopArt? ArtDerRueckdeckung {get { var top = Zusage.TarifOptimierung; if (top != null) return top.ArtID; return null; }}
        public bool BilanzBestehendeRdv { get { return false; } }

        /// <summary>
        /// Null without an employer; BerechneZusammenfassung then falls back to a rate of 100.
        /// </summary>
        public decimal? SteuersatzAg
        {
            get
            {
                if (Arbeitgeber != null)
                    return Arbeitgeber.Steuersatz;
                return null;
            }
        }
        /// <summary>
        /// Taken from the before/after tax comparison; stays at its default when analysis data or
        /// either tax total is missing.
        /// </summary>
        public decimal? SteuerersparnisProzentAn
        {
            get
            {
                return WerteBilmogRenteEntgeltumwandlung().EntlastungProzent;
            }
        }

        /// <summary>
        /// True only when the insured person is a controlling shareholder-director;
        /// GetBarwertParameter then prefers the BarwertGgf parameter set.
        /// </summary>
        public bool IstBeherrschenderGgf()
        {
            if (Vp != null && Vp.IstBeherrschenderGgf())
                return true;
            return false;
        }

        /// <summary>
        /// Returns null when there is no commitment, or for Pan when the company present value, or
        /// for the commercial balance the present value, is missing. For Pan the base is copied, so the fluctuation values taken over from the
        /// controlling-shareholder or normal parameters do not change the stored commitment.
        /// </summary>
        public BT_BarwertParameter GetBarwertParameter(bool istHandelsbilanz)
        {
            var barwertParameter = new BT_BarwertParameter();
            if (Zusage == null)
                return null;
            var istGgf = IstBeherrschenderGgf();
            // Only for Barwert6a does the balance type choose the base: BarwertFirma for the tax
            // case, Barwert for the commercial case. The fluctuation fields are then overwritten
            // from BarwertGgf for a controlling shareholder, otherwise from Barwert, each only
            // when that source exists. Example: istHandelsbilanz false, controlling shareholder,
            // BarwertGgf present gives a clone of BarwertFirma with BarwertGgf's fluctuation.
            if (ArtDerRueckdeckung == BT_ST_TopArt.Barwert6a)
            {
                if (Zusage.BarwertFirma == null || (istHandelsbilanz && Zusage.Barwert == null))
                    return null;
                if (istHandelsbilanz)
                    barwertParameter = Zusage.Barwert.Clone() as BT_BarwertParameter;
                else
                    barwertParameter = Zusage.BarwertFirma.Clone() as BT_BarwertParameter;
                if (istGgf)
                {
                    if (Zusage.BarwertGgf != null)
                    {
                        barwertParameter.FluktuationNachHeubeck = Zusage.BarwertGgf.FluktuationNachHeubeck;
                        barwertParameter.Fluktuation = Zusage.BarwertGgf.Fluktuation;
                    }
                }
                else
                {
                    if (Zusage.Barwert != null)
                    {
                        barwertParameter.FluktuationNachHeubeck = Zusage.Barwert.FluktuationNachHeubeck;
                        barwertParameter.Fluktuation = Zusage.Barwert.Fluktuation;
                    }
                }
            }
            else
            {
                // For any other or missing optimisation type the stored set is returned as is and
                // istHandelsbilanz is ignored; the result is null when that set is missing.
                if (istGgf)
                    barwertParameter = Zusage.BarwertGgf;
                else
                    barwertParameter = Zusage.Barwert;
            }
            return barwertParameter;
        }
        
        /// <summary>
        /// Three-state flag: monthly payout means pension, lump sum means capital, and a missing
        /// age benefit or any other payout mode gives null; the callers below branch on all three
        /// values.
        /// </summary>
        public bool? AltersleistungAlsRente
        {
            get
            {
                var altersVers = Altersversorgung;
                switch (altersVers?.Auszahlungsweise)
                {
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        return true;
                    case BT_ST_Zahlungsweise.Einmalig_6:
                        return false;
                    default:
                        return null;
                }
            }
        }
        /// <summary>
        /// A monthly survivor benefit counts as pension only when the commitment is not valued by
        /// TOP present value. With TOP present value the break reaches the check below and the
        /// result is false. A lump sum is always false, and any other mode without TOP present
        /// value gives null.
        /// </summary>
        public bool? WitwenleistungAlsRente
        {
            get
            {
                var witwVers = WitwenVersorgung;
                switch (witwVers?.Auszahlungsweise)
                {
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        if (Zusage.IstTopBarwert() != true)
                            return true;
                        break;
                    case BT_ST_Zahlungsweise.Einmalig_6:
                        return false;
                }
                if (Zusage.IstTopBarwert() == true)
                {
                    return false;
                }
                return null;
            }
        }
        /// <summary>
        /// Scenario of the main insurance; every course lookup in this class passes it so that all
        /// amounts come from the same projection.
        /// </summary>
        public BT_ST_Szenario Szenario
        {
            get { return Hv.GetSzenario(); }
        }

        /// <summary>
        /// Returns the text "0" when the benefit or its amount is missing; negative amounts are
        /// clamped to zero before being formatted with two decimals.
        /// </summary>
        public string RzdLeistungAlter
        {
            get
            {
                if (Altersversorgung == null) { return "0"; }
                if (Altersversorgung.RuckzudeckendeLeistung == null) { return "0"; }
                return BT_AllgemeineFunktionen.KonvertToString(Math.Max(Altersversorgung.RuckzudeckendeLeistung.Value, 0), 2);
            }
        }

        public string RzdLeistungInvalide
        {
            get
            {
                if (InvalidenVersorgung == null) { return "0"; }
                if (InvalidenVersorgung.RuckzudeckendeLeistung == null) { return "0"; }
                return BT_AllgemeineFunktionen.KonvertToString(Math.Max(InvalidenVersorgung.RuckzudeckendeLeistung.Value, 0), 2);
            }
        }

        /// <summary>
        /// Unlike the two string variants above, this returns a number, still clamped at zero and 0
        /// when the survivor benefit or its amount is missing.
        /// </summary>
        public decimal RzdLeistungTodErstesJahr
        {
            get
            {
                var tod = 0.0m;
                var todBlm = WitwenVersorgung;
                if (todBlm != null)
                {
                    if (todBlm.RuckzudeckendeLeistung != null)
                        tod = todBlm.RuckzudeckendeLeistung.Value;
                }
                return Math.Max(tod, 0);
            }
        }
        /// <summary>
        /// Survivor amount still to be reinsured after pension start. A switch from an old lump sum
        /// to a new monthly pension, with a known spouse birth date, scales the promised amount by
        /// the funding degree and subtracts the pension bought by the old capital. Example:
        /// promised 1,000, funding degree 80, old capital pension 150 gives 1,000*80/100-150 = 650.
        /// </summary>
        public decimal RzdLeistungTodNachRentenbeginn
        {
            get
            {
                decimal deltaLeistung = 0;
                var ehegatte = LebenBasis.EhegatteBzwLebenspartner;
                var witwenBlm = WitwenVersorgung;
                var alteWitwenversorgung = BisherigeWitwenversorgung;
                if (alteWitwenversorgung != null &&
                    alteWitwenversorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && witwenBlm != null &&
                    witwenBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && ehegatte != null &&
                    ehegatte.Geburtsdatum_DateTime != null)
                {
                    // Pension that the previous survivor capital yields after pension start; it is
                    // subtracted from the scaled promised amount.
                    var kapitalRenteNachRentenbeginn = BT_BavBasis.GetWitwenrenteAusKapitalNachRentenbeginn(Produkt);
                    var zusagebetrag = ZusagebetragTodNachRentenbeginn;
                    // A missing funding degree counts as 100, that is full funding.
                    deltaLeistung = zusagebetrag*(witwenBlm.Ausfinanzierungsgrad ?? 100)/100 -
                                    kapitalRenteNachRentenbeginn;
                }
                else
                {
                    if (witwenBlm != null && witwenBlm.RuckzudeckendeLeistung != null)
                    {
                        // With an increase rule, the claim reachable by pension start minus the
                        // old amount is used; with only a percentage, the scaled promised amount
                        // minus the old amount; otherwise the stored amount to reinsure.
                        if (witwenBlm.Steigerung != null)
                        {
                            var alterLeistung = 0m;
                            if (alteWitwenversorgung != null)
                                alterLeistung = alteWitwenversorgung.Betrag ?? 0m;
                            deltaLeistung = (ErreichbarerAnspruchBisAltersleistungsbeginn(witwenBlm) ?? 0m) -
                                            alterLeistung;
                        }
                        else if ((witwenBlm.Prozentsatz ?? 0m) > 0m)
                        {
                            var alterLeistung = 0m;
                            if (alteWitwenversorgung != null)
                                alterLeistung = alteWitwenversorgung.Betrag ?? 0m;
                            var zusagebetrag = ZusagebetragTodNachRentenbeginn;
                            deltaLeistung = zusagebetrag*(witwenBlm.Ausfinanzierungsgrad ?? 100)/100 - alterLeistung;
                            // Rounded away from zero here; the final rounding below uses
                            // Math.Round's default midpoint rule (to even).
                            deltaLeistung = Math.Round(deltaLeistung, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            deltaLeistung = witwenBlm.RuckzudeckendeLeistung.Value;
                        }
                    }
                }
                // Negative deltas, where the old coverage already exceeds the promise, yield 0.
                return Math.Round(Math.Max(deltaLeistung, 0m), 2);
            }
        }
        /// <summary>
        /// A lump-sum payout, or any commitment valued by TOP present value, takes the capital age
        /// benefit; monthly payout takes the pension age benefit; a null benefit or any other mode
        /// gives 0.
        /// </summary>
        private decimal GetAltersleistung(BT_Versorgung versorgung)
        {
            if (versorgung != null)
            {
                if (versorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 || Zusage.IstTopBarwert() == true)
                {
                    return GetKapitalAltersleistung();
                }
                switch (versorgung.Auszahlungsweise)
                {
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        return GetRenteAltersleistung();
                }
            }
            return 0m;
        }
        public decimal NeueLeistungAlter
        {
            get
            {
                return GetAltersleistung(Altersversorgung);
            }
        }

        /// <summary>
        /// Someone already drawing an invalidity pension is valued like an age benefit; everyone
        /// else gets the guaranteed monthly disability pension plus the bonus pension of every
        /// disability element of the product.
        /// </summary>
        public decimal NeueLeistungInvalide
        {
            get
            {
                if (Vp.IstInvalidenrentner())
                {
                    return GetAltersleistung(InvalidenVersorgung);
                }
                decimal leistung;
                leistung = LebenBasis.GarantierteBURenteMtl(Produkt) ?? 0m;
                foreach (var ua in Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
                {
                    leistung += LebenBasis.Bonusrente(ua);
                }
                return leistung;
            }
        }

        /// <summary>
        /// Two candidates are prepared: the total death benefit of the first course year and the
        /// survivor pension computed for year offset 0. Pension display prefers the computed
        /// pension, capital display the course value, and an undecided display the computed pension
        /// when positive.
        /// </summary>
        public decimal NeueLeistungTodErstesJahr
        {
            get
            {
                decimal leistungAusGetHinterbliebenenleistung =
                  LebenBasis.SucheBetragDecimal(Produkt,1,BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12,Szenario) ?? 0m;
                decimal leistungNachBerechnug = BerechneNeueHinterbliebenenleistung(0);
                // When the main insurance has both the no-capitalisation and the
                // full-annuitisation attributes, the capital candidate becomes its gross premium
                // instead of the course value.
                if (Hv.Produktattribut.Contains(BT_ST_Produktattribut.keine_Kapitalisierung_in_der_Handelsbilanz) && Hv.Produktattribut.Contains(BT_ST_Produktattribut.Vollstaendige_Verrentung_des_BBK))
                {
                    leistungAusGetHinterbliebenenleistung = Hv.GetBruttobeitragWert(null) ?? 0m;
                }
                if (WitwenleistungAlsRente == true) // Witwenrente als Rente
                {
                    // With a risk insurance used as reinsurance, a positive computed pension is
                    // returned without adding the pension from capital.
                    if (leistungNachBerechnug > 0 && Hv.Produktattribut.Contains(BT_ST_Produktattribut.Risikoversicherung_als_RDV))
                    {
                        return leistungNachBerechnug;
                    }
                    // The pension bought from the capital of the first year is added only when the
                    // spouse or partner's birth date is known, because the conversion needs the
                    // age.
                    if (LebenBasis.EhegatteBzwLebenspartner?.Geburtsdatum_DateTime != null)
                    {
                        //WitwenrenteAusKapital
                        var witwenrenteAusKapital = BT_BavBasis.GetWitwenrenteAusKapitalErstesJahr(Produkt);
                        leistungNachBerechnug += witwenrenteAusKapital;
                    }
                    return leistungNachBerechnug;
                }
                if (WitwenleistungAlsRente == false) //Witwenrente als Kapital
                {
                    return leistungAusGetHinterbliebenenleistung;
                }
                if (leistungNachBerechnug > 0)
                {
                    return leistungNachBerechnug;
                }
                return leistungAusGetHinterbliebenenleistung;
            }
        }
        /// <summary>
        /// Someone already drawing a survivor pension is valued like an age benefit; otherwise the
        /// total monthly survivor pension at the end of the main insurance term is the starting
        /// value.
        /// </summary>
        public decimal NeueLeistungTodNachRentenbeginn
        {
            get
            {
                if (Vp.IstWitwenrentner())
                {
                    return GetAltersleistung(WitwenVersorgung);
                }
                var dauer = Hv.DauerInJahren() ?? 0;
                decimal? leistung;
                leistung = null;
                leistung = LebenBasis.SucheBetragDecimal(Produkt,dauer,BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheHinterbliebenenrente_116, Szenario);

                var risikoVers = Hv as BT_Rente;
                if (risikoVers != null)
                {
                    // For a pension risk insurance used as reinsurance without the
                    // no-capitalisation attribute, and when the level text parses as a number, the
                    // survivor pension is that percentage of the age pension. Example: age pension
                    // 1,234.50 at level 60 gives 1,234.50*60*0.01 = 740.70.
                    if (risikoVers.Produktattribut.Contains(BT_ST_Produktattribut.Risikoversicherung_als_RDV) && !risikoVers.Produktattribut.Contains(BT_ST_Produktattribut.keine_Kapitalisierung_in_der_Handelsbilanz) && decimal.TryParse(LebenBasis.Stufe(Produkt), out decimal stufe)) 
                    {
                        var altersleistung = GetRenteAltersleistung();
                        leistung = Math.Round(altersleistung*stufe*0.01m, 2, MidpointRounding.ToEven);
                    }
                }
                if (WitwenleistungAlsRente == true)
                {
                    // A positive pension with both benefits paid as pension is returned; with the
                    // age benefit as capital the course value switches to the pension including
                    // valuation reserves.
                    if (AltersleistungAlsRente == true && leistung > 0)
                    {
                        return leistung ?? 0m;
                    }
                    if (AltersleistungAlsRente == false)
                    {
                        leistung = LebenBasis.SucheBetragDecimal(Produkt, dauer, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134, Szenario) ?? 0m;
                    }
                }
                // Survivor benefit as capital has no pension after pension start, so the result is
                // 0 here.
                if (WitwenleistungAlsRente == false)
                {
                    return 0m;
                }
                // Null or non-positive amounts end as 0.
                if ((leistung ?? 0m) > 0)
                {
                    return leistung ?? 0m;
                }
                return 0m;
            }
        }
        /// <summary>
        /// Pensioners read the course at the year offset itself, everyone else one year later.
        /// Example: offset 0 reads index 0 for a pensioner and index 1 otherwise; a missing entry
        /// gives 0.
        /// </summary>
        private decimal BerechneNeueHinterbliebenenleistung(int deltaJahr)
        {
            var nextIndex = 0;
            if (Vp.HatStatusRentner())
                nextIndex = deltaJahr;
            else
                nextIndex = deltaJahr + 1;
            var leistung = LebenBasis.SucheBetragDecimal(Produkt,nextIndex,BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheHinterbliebenenrente_116, Szenario);
            if (leistung == null) { return 0.0m; }
            return leistung.Value;
        }

        /// <summary>
        /// Coverage percentage as (new + old) / promised * 100, and 0 when nothing is promised.
        /// Example: new 300, old 200, promised 1,000 gives 50.
        /// </summary>
        public decimal DeckungsgradAlter
        {
            get
            {
                var zusagebetragAlter = ZusageBetragAlter;
                if (zusagebetragAlter == 0m)
                {
                    return 0m;
                }
                var ergebnis = 100m;
                var summe = NeueLeistungAlter + AlteLeistungAlter;
                if (zusagebetragAlter != 0m) {ergebnis = summe / zusagebetragAlter * 100m;}
                return ergebnis;
            }
        }

        /// <summary>
        /// Same ratio for invalidity, built from ZusagebetragInvalide, NeueLeistungInvalide and
        /// AlteLeistungInvalide.
        /// </summary>
        public decimal DeckungsgradInvalide
        {
            get
            {
                var zusagebetragInvalide = ZusagebetragInvalide;
                if (zusagebetragInvalide == 0m)
                {
                    return 0m;
                }
                var ergebnis = 100m;
                var summe = NeueLeistungInvalide + AlteLeistungInvalide;
                if (zusagebetragInvalide != 0m) { ergebnis = summe / zusagebetragInvalide * 100m; }
                return ergebnis;
            }
        }
        /// <summary>
        /// Same ratio for death in the first year, built from the promised amount before pension
        /// start.
        /// </summary>
        public decimal DeckungsgradTodErstesJahr
        {
            get
            {
                var zusagebetragTodErstesJahr = ZusagebetragTodVorRentenbeginn;
                if (zusagebetragTodErstesJahr == 0m)
                {
                    return 0m;
                }
                var ergebnis = 100m;
                var summe = NeueLeistungTodErstesJahr + AlteLeistungTod;
                if (zusagebetragTodErstesJahr != 0m) { ergebnis = summe / zusagebetragTodErstesJahr * 100m; }
                return ergebnis;
            }
        }
        /// <summary>
        /// Same ratio for death after pension start; the promised amount may come from a percentage
        /// of the age benefit.
        /// </summary>
        public decimal DeckungsgradTodNachRentenbeginn
        {
            get
            {
                var zusagebetragTodNachErstesJahr = ZusagebetragTodNachRentenbeginn;
                if (zusagebetragTodNachErstesJahr == 0m)
                {
                    return 0m;
                }
                var ergebnis = 100m;
                var summe = NeueLeistungTodNachRentenbeginn + AlteLeistungTodNachRentenbeginn;
                if (zusagebetragTodNachErstesJahr != 0m) { ergebnis = summe / zusagebetragTodNachErstesJahr * 100m; }
                return ergebnis;
            }
        }

        /// <summary>
        /// A monthly age pension valued by TOP present value is expressed as the age present value,
        /// so it compares with capital amounts; otherwise the stored amount is used, and 0 without
        /// an age benefit.
        /// </summary>
        public decimal ZusageBetragAlter
        {
            get
            {
                decimal beitragAlter = 0m;
                var altersVers = Altersversorgung;
                if (altersVers != null)
                {
                    if (altersVers.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && Zusage.IstTopBarwert() == true)
                    {
                        beitragAlter = BarwertAlter;
                    }
                    else
                    {
                        beitragAlter = altersVers.Betrag ?? 0m;
                    }
                }
                return beitragAlter;
            }
        }

        /// <summary>
        /// Walks from the result matching the current optimisation type to its age entry and then
        /// to the first course entry; a missing level at any step yields 0.
        /// </summary>
        public decimal BarwertAlter
        {
            get
            {
                BT_BarwertErgebnis barwertErgebnis = Zusage.BarwertErgebnis.FirstOrDefault(x => x.BerechnungsArt == ArtDerRueckdeckung);
                if (barwertErgebnis != null)
                {
                    var barwert = barwertErgebnis.Barwert.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Alter);
                    if (barwert != null)
                    {
                        var verlaufsEintrag = barwert.Wert.FirstOrDefault();
                        if (verlaufsEintrag != null)
                            return verlaufsEintrag.Betrag ?? 0m;
                    }
                }
                return 0.0m;
            }
        }

        /// <summary>
        /// idx selects the course entry by year offset, null meaning the first; an index past the
        /// end yields 0 through ElementAtOrDefault.
        /// </summary>
        public decimal GetBarwertTod(int? idx = null)
        {
            BT_BarwertErgebnis barwertErgebnis = Zusage.BarwertErgebnis.FirstOrDefault(x => x.BerechnungsArt == ArtDerRueckdeckung);
            if (barwertErgebnis != null)
            {
                var barwert = barwertErgebnis.Barwert.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.Tod);
                if (barwert != null)
                {
                    var verlaufsEintrag = barwert.Wert.ElementAtOrDefault(idx ?? 0);
                    if (verlaufsEintrag != null)
                        return verlaufsEintrag.Betrag ?? 0m;
                }
            }
            return 0.0m;
        }

        /// <summary>
        /// Reachable claim of the invalidity benefit under the commitment; 0 when the shared
        /// calculation returns null.
        /// </summary>
        public decimal ZusagebetragInvalide
        {
            get { return BT_BavBasis.BerechneErreichbarerAnspruch(InvalidenVersorgung,Zusage) ?? 0m; }
        }
        /// <summary>
        /// A monthly survivor pension valued by TOP present value is expressed as the first death
        /// present value; otherwise the reachable claim is used, and 0 without a survivor benefit.
        /// </summary>
        public decimal ZusagebetragTodVorRentenbeginn
        {
            get
            {
                var ergebnis = 0.0m;
                var witwenVers = WitwenVersorgung;
                if (witwenVers != null)
                {
                    if (witwenVers.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && Zusage.IstTopBarwert() == true)
                    {
                        ergebnis = GetBarwertTod(null);
                    }
                    else
                    {
                        ergebnis = (BT_BavBasis.BerechneErreichbarerAnspruch(WitwenVersorgung,Zusage) ?? 0m);
                    }
                }
                return ergebnis;
            }
        }
        /// <summary>
        /// Same as before pension start, except that a survivor benefit defined as a percentage is
        /// derived from the age benefit instead of the reachable claim.
        /// </summary>
        public decimal ZusagebetragTodNachRentenbeginn
        {
            get
            {
                var ergebnis = 0.0m;
                var witwenVers = WitwenVersorgung;
                if (witwenVers != null)
                {
                    if (witwenVers.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 &&
                        Zusage.IstTopBarwert() == true)
                    {
                        ergebnis = GetBarwertTod(null);
                    }
                    else
                    {
                        if (witwenVers.Prozentsatz != null)
                        {
                            ergebnis = BerechneWitwenzusageAusProzentAltersleistung();
                        }
                        else
                        {
                            ergebnis = (BT_BavBasis.BerechneErreichbarerAnspruch(WitwenVersorgung,Zusage) ?? 0m);
                        }
                    }
                }
                return ergebnis;
            }
        }
        /// <summary>
        /// Precondition: WitwenVersorgung is not null, which the only caller ensures. Example: age
        /// amount 2,000 at 60 percent gives 2,000*60/100 = 1,200.00; without an age benefit the
        /// result is 0.
        /// </summary>
        private decimal BerechneWitwenzusageAusProzentAltersleistung()
        {
            var ergebnis = 0.0m;
            var altersVers = Altersversorgung;
            if (altersVers != null)
            {
                var altersleistung = altersVers.Betrag ?? 0m;
                var prozentsatz = WitwenVersorgung.Prozentsatz ?? 0m;
                ergebnis = (altersleistung * prozentsatz) / 100;
            } else
            {
                ergebnis = 0m;
            }
            return Math.Round(ergebnis, 2);
        }

        /// <summary>
        /// The old age benefit is taken unchanged when there is no current age benefit, when both
        /// use the same payout mode without TOP present value, or when the old benefit is a lump
        /// sum under TOP present value. An old lump sum against a new monthly pension becomes an
        /// annuitised capital. Under TOP present value, or an old pension against a new lump sum,
        /// the old monthly pension becomes capital. Any other case gives 0.
        /// </summary>
        public decimal AlteLeistungAlter
        {
            get
            {
                var altBlm = BisherigeAltersversorgung;
                if (altBlm != null)
                {
                    var aktBlm = Altersversorgung;
                    if (aktBlm == null ||
                        (((altBlm.Auszahlungsweise == aktBlm.Auszahlungsweise) &&
                          Zusage.IstTopBarwert() != true)
                         || (altBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6
                             && Zusage.IstTopBarwert() == true)))
                    {
                        return altBlm.Betrag ?? 0m;
                    }
                    if (altBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6
                        && aktBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                    {
                        return BT_BavBasis.GetAlterskapitalVerrentet(Zusage);
                    }
                    if (Zusage.IstTopBarwert() == true
                        || (altBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8
                            && aktBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6))
                    {
                        return GetKapitalAltersleistung(altBlm.Betrag ?? 0m);
                    }
                }
                return 0m;
            }
        }

        /// <summary>
        /// The previous invalidity amount is taken unchanged, with no payout-mode conversion.
        /// </summary>
        public decimal AlteLeistungInvalide
        {
            get
            {
                var altBlm = BisherigeInvalidenversorgung;
                if (altBlm != null)
                {
                    return altBlm.Betrag ?? 0m;
                }
                return 0m;
            }
        }

        /// <summary>
        /// Converts the old survivor benefit into the display form of the new one: old capital
        /// becomes the first-year pension, an old pension becomes capital at the spouse's age, and
        /// matching forms are taken unchanged. An undecided display takes the raw amount; other
        /// payout modes give 0.
        /// </summary>
        public decimal AlteLeistungTod
        {
            get
            {
                var alteLeistung = 0.0m;
                var altBlm = BisherigeWitwenversorgung;
                if (altBlm != null && WitwenleistungAlsRente == true &&
                    altBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    alteLeistung = BT_BavBasis.GetWitwenrenteAusKapitalErstesJahr(Produkt);
                else if (altBlm != null && WitwenleistungAlsRente == true &&
                         altBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                    alteLeistung = altBlm.Betrag ?? 0m;
                else if (altBlm != null && WitwenleistungAlsRente == false &&
                         altBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                    alteLeistung = GetKapitalTodErstesJahr(altBlm.Betrag ?? 0m);
                else if (altBlm != null && WitwenleistungAlsRente == false &&
                         altBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    alteLeistung = altBlm.Betrag ?? 0m;
                else if (altBlm != null && WitwenleistungAlsRente == null)
                    alteLeistung = altBlm.Betrag ?? 0m;
                return alteLeistung;
            }
        }

        /// <summary>
        /// Same conversion for after pension start, but an old monthly pension shown as capital
        /// throws NotImplementedException, and an undecided display gives 0 instead of the raw
        /// amount.
        /// </summary>
        public decimal AlteLeistungTodNachRentenbeginn
        {
            get
            {
                decimal alteLeistung = 0m;
                BT_WitwenVersorgung alteWitwVers = BisherigeWitwenversorgung;
                if (alteWitwVers != null && WitwenleistungAlsRente == true &&
                    alteWitwVers.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    alteLeistung = BT_BavBasis.GetWitwenrenteAusKapitalNachRentenbeginn(Produkt);
                else if (alteWitwVers != null && WitwenleistungAlsRente == true &&
                         alteWitwVers.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                    alteLeistung = alteWitwVers.Betrag ?? 0m;
                else if (alteWitwVers != null && WitwenleistungAlsRente == false &&
                         alteWitwVers.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                    throw new NotImplementedException("Bei Darstellung der Witwenrente als Kapital, kann die bisherige Witwenversorgung nicht als Kapital einberechnet werden.");
                else if (alteWitwVers != null && WitwenleistungAlsRente == false &&
                         alteWitwVers.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                    alteLeistung = alteWitwVers.Betrag ?? 0m;
                return alteLeistung;
            }
        }
        /// <summary>
        /// Promised minus old coverage, floored at zero. Example: promised 1,000 and old 1,200
        /// gives 0, not -200.
        /// </summary>
        public decimal LueckeLeistungAlter
        {
            get
            {
                var ergebnis = ZusageBetragAlter - AlteLeistungAlter;
                return Math.Max(ergebnis, 0m);
            }
        }
        public decimal LueckeLeistungInvalide
        {
            get
            {
                var ergebnis = ZusagebetragInvalide - AlteLeistungInvalide;
                return Math.Max(ergebnis, 0m);
            }
        }
        public decimal LueckeLeistungTod
        {
            get
            {
                var ergebnis = ZusagebetragTodVorRentenbeginn - AlteLeistungTod;
                return Math.Max(ergebnis, 0m);
            }
        }

        /// <summary>
        /// One entry per calendar year from product start year to end year, both included, so a
        /// product ending ten years after its start yields eleven entries. The old benefit counts
        /// every year; the new one only up to the end year of the disability cover. An empty list
        /// is returned when no invalidity amount is promised.
        /// </summary>
        public List<BT_GrafikwertPensionszusage> GetLeistungenInvalide()
        {
            var out1 = new List<BT_GrafikwertPensionszusage>();
            var zusageInvalide = ZusagebetragInvalide;
            if (zusageInvalide == 0m)
            {
                return out1;
            }

            var alt = AlteLeistungInvalide;
            var neu = NeueLeistungInvalide;
            // Both product dates must be set; Value throws otherwise.
            var beginn = Produkt.Beginn_DateTime.Value.Year;
            var ende = Produkt.Ablauf_DateTime.Value.Year;

            var rdvEnde = 0;
            // When the main insurance is itself the disability cover, its end is the product end;
            // otherwise the first disability-pension element that is neither accident-only nor
            // dread-disease decides. Without one rdvEnde stays 0, so the new benefit is never
            // added.
            if (Hv is BT_ArbeitskraftAbsicherung
                )
            {
                rdvEnde = ende;
            }
            else
            {
                var arbeitskraftabsicherung =
                    Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x =>
                        x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
                        && x.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU &&
                        x.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD);
                if (arbeitskraftabsicherung != null)
                {
                    if (arbeitskraftabsicherung.Ablauf_DateTime.HasValue)
                    {
                        rdvEnde = arbeitskraftabsicherung.Ablauf_DateTime.Value.Year;
                    }
                }
            }


            var rzdBlm = InvalidenVersorgung;
            BT_VersorgungFunktionen bilanzF = null;
            // Only with an increase rule is the promised amount recomputed per year; otherwise the
            // first value is repeated in every entry.
            if (rzdBlm.Steigerung != null)
            {
                bilanzF = new BT_VersorgungFunktionen(Zusage);
            }

            for (var jahr = beginn; jahr <= ende; jahr++)
            {
                if (rzdBlm.Steigerung != null && bilanzF != null)
                {
                    zusageInvalide = bilanzF.GetZusagebetragImJahr(rzdBlm, jahr) ?? 0m;
                }

                var leistung = alt;
                if (jahr <= rdvEnde)
                {
                    leistung += neu;
                }

                out1.Add(new BT_GrafikwertPensionszusage(jahr, zusageInvalide, leistung));
            }

            return out1;
        }

        /// <summary>
        /// Year range and the capital-or-pension form of each part come from GetGrafikdaten, and
        /// each year's entry is added by the matching summation helper. An empty list is returned
        /// when no death amount is promised before pension start.
        /// </summary>
        public List<BT_GrafikwertPensionszusage> GetLeistungenTod()
        {
            List<BT_GrafikwertPensionszusage> list = new List<BT_GrafikwertPensionszusage>();
            var zusageTod = ZusagebetragTodVorRentenbeginn;
            if (zusageTod == 0m)
            {
                return list;
            }

            BT_WitwenVersorgung rzdBlm = WitwenVersorgung;
            BT_VersorgungFunktionen bilanzF = null;
            if (rzdBlm.Steigerung != null)
            {
                bilanzF = new BT_VersorgungFunktionen(Zusage);
            }

            BT_GrafikdatenLeistungTod grafikDaten = GetGrafikdaten();

            for (var jahr = grafikDaten.BeginnJahr; jahr <= grafikDaten.EndeJahr; jahr++)
            {
                if (bilanzF != null)
                {
                    zusageTod = bilanzF.GetZusagebetragImJahr(rzdBlm, jahr) ?? 0m;
                }

                if (grafikDaten.DarstellungAlsKapital)
                {
                    // Summierung von Kapitalbeträgen
                    AddLeistungTodKapital(list, grafikDaten, jahr, zusageTod);
                }
                else
                {
                    // Summierung von Rentenbeträgen
                    AddLeistungTodRente(list, grafikDaten, jahr, zusageTod);
                }
            }

            return list;
        }

        /// <summary>
        /// Adds one year with all parts expressed as capital. The widow's age is her start age plus
        /// the year offset, for example 55 plus offset 3 gives 58. Monthly pensions are converted
        /// at that age, and a null age or gender is passed through as is.
        /// </summary>
        private void AddLeistungTodKapital(List<BT_GrafikwertPensionszusage> liste, BT_GrafikdatenLeistungTod data, int jahr, decimal zusageTod)
        {
            decimal ergebnisZusage;
            if (data.ZusageAlsKapital)
            {
                ergebnisZusage = zusageTod;
            }
            else
            {
                if (Zusage.IstTopBarwert() != true)
                {
                    int? alter = data.AlterWitwe + jahr - data.BeginnJahr;
                    BT_ST_Geschlecht? geschlecht = data.GeschlechtWitwe;
                    
                    ergebnisZusage = BT_KapitalRente.KapitalAusMtlRente(alter, geschlecht, zusageTod );
                }
                else
                {
                    // Under TOP present value, the death present value of the same year offset is
                    // used instead of a conversion.
                    ergebnisZusage = GetBarwertTod(jahr - data.BeginnJahr);
                }
            }

            var ergebnisLeistung = 0.0m;
            if (data.AlteTodLeistungAlsKapital)
            {
                ergebnisLeistung += data.AlteLeistungTod;
            }
            else
            {
                if (data.AlteLeistungTod > 0m)
                {
                    var alter = data.AlterWitwe + jahr - data.BeginnJahr;
                    var geschlecht = data.GeschlechtWitwe;
                    
                    decimal rentenbetrag = BT_KapitalRente.KapitalAusMtlRente(alter, geschlecht, data.AlteLeistungTod);
                    ergebnisLeistung += rentenbetrag;
                }
            }

            if (data.NeueTodLeistungAlsKapital)
            {
                // The course index is one past the year offset, matching
                // BerechneNeueHinterbliebenenleistung for non-pensioners.
                var z = LebenBasis.SucheBetragDecimal(Produkt,1 + jahr - data.BeginnJahr,BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12, Szenario);
                decimal leistungAusLebensversicherung = z ?? 0m;
                ergebnisLeistung += leistungAusLebensversicherung;
            } else
            {
                var entschaedigung = BerechneNeueHinterbliebenenleistung(jahr - data.BeginnJahr);
                var alter = data.AlterWitwe + jahr - data.BeginnJahr;
                var geschlecht = data.GeschlechtWitwe;
                
                decimal rentenbetrag = BT_KapitalRente.KapitalAusMtlRente(alter, geschlecht, entschaedigung);
                ergebnisLeistung += rentenbetrag;
            }
            liste.Add(new BT_GrafikwertPensionszusage(jahr, ergebnisZusage, ergebnisLeistung));
        }

        /// <summary>
        /// Adds one year with all parts expressed as monthly pension; the promised amount is used
        /// unchanged, and capital parts are turned into pensions.
        /// </summary>
        private void AddLeistungTodRente(List<BT_GrafikwertPensionszusage> liste, BT_GrafikdatenLeistungTod data, int jahr, decimal zusageTod)
        {
            decimal ergebnisLeistung = 0m;

            if (data.AlteTodLeistungAlsKapital)
            {
                // An old lump sum is replaced by the pension it yields in this calendar year.
                decimal rentenbetrag = BT_BavBasis.GetWitwenrenteAusJahr(Zusage,jahr);
                ergebnisLeistung += rentenbetrag;
            }
            else
            {
                ergebnisLeistung += data.AlteLeistungTod;
            }

            if (data.NeueTodLeistungAlsKapital)
            {
                var z = LebenBasis.SucheBetragDecimal(Produkt,1 + jahr - data.BeginnJahr,BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12,Szenario);
                decimal leistungAusLebensversicherung = z ?? 0m;
                // The new death capital is converted into a monthly pension at the widow's age in
                // this year.
                decimal neueLeistungRente = BT_KapitalRente.MtlRenteAusKapital( data.AlterWitwe + jahr - data.BeginnJahr, data.GeschlechtWitwe, leistungAusLebensversicherung );

                ergebnisLeistung += neueLeistungRente;
            }
            else
            {
                var teilergebnis = BerechneNeueHinterbliebenenleistung(jahr - data.BeginnJahr);
                ergebnisLeistung += teilergebnis;
            }

            liste.Add(new BT_GrafikwertPensionszusage(jahr, zusageTod, ergebnisLeistung));
        }

        /// <summary>
        /// Chooses how each part of the death chart is shown. A lump-sum survivor benefit, or a
        /// plan without tariff optimisation and without risk insurance as reinsurance, shows
        /// everything as capital. Present-value optimisations show capital but keep the promise as
        /// a pension, which AddLeistungTodKapital then converts.
        /// </summary>
        private BT_GrafikdatenLeistungTod GetGrafikdaten()
        {
            BT_GrafikdatenLeistungTod o_dat = new BT_GrafikdatenLeistungTod();

            o_dat.AlteLeistungTod = AlteLeistungTod;
            
            var rzdBlm = WitwenVersorgung;
            BT_WitwenVersorgung bisherigeWitwenVersorgung;
            if (rzdBlm != null && rzdBlm.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) // bei erstmaliger Darstellung der Versorgung als Gesamt-Kapital
            {
                o_dat.DarstellungAlsKapital = true;
                o_dat.ZusageAlsKapital = true;
            }
            else // bei Pensionsplänen
            {
                if (Zusage.TarifOptimierung == null)
                {
                    if (!Hv.Produktattribut.Contains(BT_ST_Produktattribut.Risikoversicherung_als_RDV))
                    {
                        o_dat.DarstellungAlsKapital = true;
                        o_dat.ZusageAlsKapital = true;
                    }
                }
                else if (ArtDerRueckdeckung == BT_ST_TopArt.Barwert253 || ArtDerRueckdeckung == BT_ST_TopArt.Barwert6a)
                {
                    o_dat.DarstellungAlsKapital = true;
                }
            }

            bisherigeWitwenVersorgung = BisherigeWitwenversorgung;
            if (bisherigeWitwenVersorgung != null && bisherigeWitwenVersorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                o_dat.AlteTodLeistungAlsKapital = true;
            }

            // The new death benefit counts as capital unless the main insurance is a risk
            // insurance used as reinsurance.
            if (!Hv.Produktattribut.Contains(BT_ST_Produktattribut.Risikoversicherung_als_RDV))
            {
                o_dat.NeueTodLeistungAlsKapital = true;
            }

            o_dat.BeginnJahr = Produkt.Beginn_DateTime.Value.Year;
            o_dat.EndeJahr = Produkt.Ablauf_DateTime.Value.Year;
            if (Altersleistungsbeginn != null)
            {
                if (Altersleistungsbeginn.Termin_DateTime.HasValue)
                {
                    // When the product runs more than a day past the age pension start, the last
                    // chart year is dropped.
                    if (Produkt.Ablauf_DateTime.Value.AddDays(-1) > Altersleistungsbeginn.Termin_DateTime.Value)
                        o_dat.EndeJahr--;
                }
            }

            var ehegatte = LebenBasis.EhegatteBzwLebenspartner;
            if (ehegatte != null)
            {
                if (ehegatte.Geburtsdatum_DateTime != null)
                {
                    // The widow's gender is set only for a survivor-pension commitment form or an
                    // organ person; otherwise it stays null for the conversions.
                    if (Produkt.BAV.WeitereZusageform == BT_ST_WeitereZusageform.Hinterbliebenenrente
                        || Vp.IstBavOrgan())
                        o_dat.GeschlechtWitwe = ehegatte.Geschlecht;
                    // Age is taken at product start; the chart helpers add the year offset to it.
                    o_dat.AlterWitwe = ehegatte.Geburtsdatum_DateTime.Value.Lebensalter(Produkt.Beginn_DateTime.Value);
                }
            }
            return o_dat;
        }

        /// <summary>
        /// Capital-forming or disability main insurances yield an annuitised capital; any other
        /// type reads the pension including valuation reserves at the end of the term.
        /// </summary>
        private decimal GetRenteAltersleistung()
        {
            decimal renteAltersleistung;
            if (Hv is BT_KapitalbildendeVersicherung || Hv is BT_ArbeitskraftAbsicherung)
            {
                renteAltersleistung = BT_BavBasis.GetAlterskapitalVerrentet(Zusage);
            }
            else
            {
                renteAltersleistung = LebenBasis.SucheBetragDecimal(Produkt,Hv.DauerInJahren() ?? 0,BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteMitBewertungsreserven_134, Szenario) ?? 0m;
            }
            return renteAltersleistung;
        }
        /// <summary>
        /// Fund-linked main insurances use the possible maturity benefit; others read the total
        /// capital settlement at the end of the term.
        /// </summary>
        private decimal GetKapitalAltersleistung()
        {
            var ergebnisBarwert = decimal.Zero;
            if (Hv.IstFondsgebunden())
            {
                ergebnisBarwert = LebenBasis.MoeglicheAblaufleistung(Produkt);
            } else
            {
                ergebnisBarwert = LebenBasis.SucheBetragDecimal(Produkt,Hv.DauerInJahren() ?? 0,BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137, Szenario) ?? 0m;
            }
            return ergebnisBarwert;
        }

        /// <summary>
        /// Converts a monthly pension to capital using the term years of the pension-start age;
        /// gender is passed only with a benefit commitment or an organ person, otherwise null.
        /// </summary>
        private decimal GetKapitalAltersleistung(decimal rente)
        {
            var ergebnisKapital = 0.0m;
            BT_ST_Geschlecht? geschlecht = null;
            if (Produkt.HatLeistungszusage() || Vp.IstBavOrgan())
            {
                geschlecht = Vp.Geschlecht;
            }

            ergebnisKapital = BT_KapitalRente.KapitalAusMtlRente(Zusage.AltersleistungsBeginn.Alter.LaufzeitJahre, geschlecht, rente);
            return ergebnisKapital;
        }

        /// <summary>
        /// Uses the spouse or partner's age at product start and the same gender rule as the age
        /// conversion.
        /// </summary>
        private decimal GetKapitalTodErstesJahr(decimal rente)
        {
            var ehegatteBzwLp = LebenBasis.EhegatteBzwLebenspartner;

            var alter = ehegatteBzwLp.Geburtsdatum_DateTime.Value.Lebensalter(Produkt.Beginn_DateTime.Value);
            BT_ST_Geschlecht? geschlecht = null;
            if (Produkt.HatLeistungszusage() || Vp.IstBavOrgan())
            {
                geschlecht = ehegatteBzwLp.Geschlecht;
            }

            var ergebnis = 0.0m;
            ergebnis = BT_KapitalRente.KapitalAusMtlRente(alter,geschlecht,rente);
            return ergebnis;

        }
        public decimal? ErreichbarerAnspruchBisAltersleistungsbeginn(BT_Versorgung versorgung)
        {
            return BT_BavBasis.BerechneErreichbarerAnspruch(versorgung,Zusage);
        }

        /// <summary>
        /// Returns the display label for lump sum or monthly payout, and null for a missing benefit
        /// or any other mode.
        /// </summary>
        public string ArtDerLeistung(BT_Versorgung versorgung)  // mtlRente: Altersversorgung, Invalienversorgung, Witwenversorgung
        {
            if (versorgung == null){ return null;}
            if (versorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6){return "Kapital";}
            if (versorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8) { return "Mtl. Rente";}
            return null;
        }
        /// <summary>
        /// Premiums are grouped per calendar year; each entry is rounded to tens in place before
        /// the list is returned, and an empty course gives an empty list.
        /// </summary>
        public List<BT_TerminWert> GetBeitraegeZurRueckdeckungsversicherung()
        {
            List<BT_TerminWert> list;
            if (Produkt.Verlauf.Any())
            {
                list = Produkt.BeitraegeAnno(BT_TerminWert.BT_Zeitraum.MonatImKalenderjahr);
            }
            else
            {
                list = new List<BT_TerminWert>();
            }

            foreach (BT_TerminWert term in list)
            {
                term.WertAufZehnerRunden();
            }

            return list;
        }

        /// <summary>
        /// Compares the net-income course without the product (empty ID) with the course for this
        /// product's ID, at index 1 when premiums run more than one year and otherwise index 0.
        /// Relief = tax before minus tax after, and percent = relief / conversion amount * 100.
        /// Example: tax 10,000 before and 9,200 after with a conversion of 2,000 gives 800 and 40
        /// percent.
        /// </summary>
        public BT_WerteBilmogRente WerteBilmogRenteEntgeltumwandlung()
        {
            int hb = 100;
            BT_AnalyseDaten analyse = Taa.GetAnalyseDaten();
            var out1 = new BT_WerteBilmogRente();
            if (analyse != null)
            {
                BT_NettoVerlauf bundlaufvor = analyse.GetNettoVerlauf(string.Empty);
                BT_NettoVerlauf bundlaufnach = analyse.GetNettoVerlauf(Produkt.ID);
                if (bundlaufvor != null && bundlaufnach != null)
                {
                    int idx = 0;
                    if (Produkt.GetBeitragszahlungsdauerInJahren() > 1)
                        idx = 1;

                    var verlaufvor = bundlaufvor.Verlaufseintrag.ElementAtOrDefault(idx);
                    if (verlaufvor != null)
                    {
                        out1.EinkommenVorUmwandlung = verlaufvor.GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen).Wert;
                        out1.SteuerVorUmwandlung = verlaufvor.GesamteSteuer();
                    }
                    var verlaufnach = bundlaufnach.Verlaufseintrag.ElementAtOrDefault(idx);
                    if (verlaufnach != null)
                    {
                        out1.EinkommenNachUmwandlung = verlaufnach.GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen).Wert;
                        out1.SteuerNachUmwandlung = verlaufnach.GesamteSteuer();
                        out1.Umwandlung = verlaufnach.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.Entgeltumwandlung);
                    }
                }
                if (out1.SteuerVorUmwandlung != null && out1.SteuerNachUmwandlung != null)
                {
                    out1.Entlastung = out1.SteuerVorUmwandlung.Value - out1.SteuerNachUmwandlung.Value;
                    if ((out1.Umwandlung ?? 0.0m) != 0.0m)
                    {
                        // Reached only with a non-zero conversion amount, so the division cannot
                        // be by zero; a zero amount sets the percentage to 0.
                        out1.EntlastungProzent = (out1.Entlastung / out1.Umwandlung) * hb;
                    }
                    else
                    {
                        out1.EntlastungProzent = 0.0m;
                    }
                }
            }
            return out1;

        }

        /// <summary>
        /// Lists one row per stored old asset value, with the old value rounded to tens next to the
        /// new reinsurance's asset and fair values on the same date. Rows then continue yearly from
        /// the last stored date while one year later is still before product end, carrying only new
        /// values; the continuation therefore depends on the last stored entry's date.
        /// </summary>
        public List<BT_ZeileAktivwert> GetAlteUndNeueAktivwerte()
        {
            var aktivWerte = new List<BT_ZeileAktivwert>();
            if (Zusage.HatBilanzBisherigeRueckdeckung())
            {
                var bilanzFunktionen = new BT_Bilanzfunktionen(Produkt);
                foreach (var altAktivWert in Zusage.BilanzBisherigeRueckdeckung.Aktivwert)
                {
                    var ergebnis = new BT_ZeileAktivwert();
                    ergebnis.Termin = altAktivWert.Termin_DateTime.Value;
                    bilanzFunktionen.Bilanztermin = ergebnis.Termin;
                    ergebnis.AlterAktivwert = altAktivWert.Betrag.RundeAufZehner() ?? 0.0m;
                    ergebnis.NeuerAktivwert = bilanzFunktionen.GetAktivwertNeueRdv();
                    ergebnis.NeuerZeitwert = bilanzFunktionen.GetZeitwertNeueRdv(ergebnis.NeuerAktivwert);
                    aktivWerte.Add(ergebnis);
                }

                if (Zusage.BilanzBisherigeRueckdeckung.Aktivwert.Any())
                {
                    while (bilanzFunktionen.Bilanztermin.AddYears(1) < Produkt.Ablauf_DateTime)
                    {
                        var ergebnis = new BT_ZeileAktivwert();
                        ergebnis.Termin = bilanzFunktionen.Bilanztermin.AddYears(1);
                        bilanzFunktionen.Bilanztermin = ergebnis.Termin;

                        ergebnis.NeuerAktivwert = bilanzFunktionen.GetAktivwertNeueRdv();
                        ergebnis.NeuerZeitwert = bilanzFunktionen.GetZeitwertNeueRdv(ergebnis.NeuerAktivwert);
                        aktivWerte.Add(ergebnis);
                    }
                }
            }
            return aktivWerte;
        }

        public List<BT_ZeileBilanzielleAuswirkungen> WerteFuerSteuerbilanz()
        {
            return WerteFuerBilanzielleAuswirkungen(true);
        }

        public List<BT_ZeileBilanzielleAuswirkungen> WerteFuerHandelsbilanz()
        {
            return WerteFuerBilanzielleAuswirkungen(false);
        }

        /// <summary>
        /// Rows start at the first premium date and advance one year per row until
        /// DarfZeileAusgegebenWerden stops them. The previous row's provision, asset, fair value
        /// and present value become the next row's prior-year values, so rows must be built in
        /// order. An empty list is returned without a balance date on the company present value or
        /// without premiums.
        /// </summary>
        private List<BT_ZeileBilanzielleAuswirkungen> WerteFuerBilanzielleAuswirkungen(bool steuerbilanz)
        {
            var ausgabe = new List<BT_ZeileBilanzielleAuswirkungen>();

            if (Zusage == null || Zusage.BarwertFirma == null || !Zusage.BarwertFirma.Bilanzstichtag_DateTime.HasValue)
            {
                return ausgabe;
            }
            var beitraege = GetBeitraegeZurRueckdeckungsversicherung();
            if (beitraege.Count == 0)
            {
                return ausgabe;
            }

            var barwertHandelsbilanz = Zusage.BarwertErgebnis.FirstOrDefault(x => x.BerechnungsArt == BT_ST_TopArt.Barwert253);
            var barwertSteuerbilanz = Zusage.BarwertErgebnis.FirstOrDefault(x => x.BerechnungsArt == BT_ST_TopArt.Barwert6a);

            BT_BarwertErgebnis barwert;
            if (steuerbilanz) { barwert = barwertHandelsbilanz; } else { barwert = barwertSteuerbilanz; }
            if (barwert != null)
            {
                var zusageWert = 0.0m;
                var sollBarwertVorjahr = 0.0m;
                var zeitwertVorjahr = 0.0m;
                var barwertVorjahr = 0.0m;
                var bilanzF = new BT_Bilanzfunktionen(Produkt){ Altersleistungsbeginn = Zusage.GetDatumAltersleistungsbeginn(), Altersversorgung = Altersversorgung, BarwertErgebnis = barwert };
                // -1 when the first premium date precedes the main insurance start, which shifts
                // Jahr so that the first row is numbered -1.
                var deltaLaufzeitZusage = (beitraege[0].Termin.Date < Hv.Beginn_DateTime.Value.Date ? -1 : 0);

                var mitBolz = Produkt.HatBolz();

                BT_Beitrag bisherigeBeitrag = null;
                // With a previous reinsurance, its premium is added to each row until one year
                // past its end. Unless the commitment year precedes the insurance start year or
                // the person is a pensioner, the starting asset value is the sum one year before
                // the first row.
                if (Zusage.HatBilanzBisherigeRueckdeckung())
                {
                    bisherigeBeitrag = Zusage.BilanzBisherigeRueckdeckung.Beitrag;
                    if (!Produkt.IstZusagejahrKleinerVersicherungsbeginnJahr() && !Vp.HatStatusRentner())
                    {
                        BT_Bilanzfunktionen bilanzFJahrvor = new BT_Bilanzfunktionen(Produkt){ Altersleistungsbeginn = Zusage.GetDatumAltersleistungsbeginn(), Altersversorgung = Altersversorgung, BarwertErgebnis = barwert };
                        bilanzFJahrvor.Bilanztermin = beitraege[0].Termin.Date.AddYears(-1);
                        bilanzFJahrvor.Zeile = -1;
                        zusageWert = bilanzFJahrvor.GetAktivwertSumme();
                    }
                }

                // There is no loop bound; the only exit is the break when
                // DarfZeileAusgegebenWerden returns false.
                for (var zeile = 0; ; zeile++)
                {
                    var bilanzInput = new BT_ZeileBilanzDaten(
                        Produkt, Zusage, Vp,
                        mitBolz,
                        SteuersatzAg ?? 0m,
                        SteuerersparnisProzentAn ?? 0m
                    );

                    bilanzF.Bilanztermin = beitraege[0].Termin.Date.AddYears(zeile);
                    if (!DarfZeileAusgegebenWerden(zeile,bilanzF))
                        break;
                    bilanzF.Zeile = zeile;
                    bilanzF.IstLetzteZeile = (zeile == bilanzF.AnzahlZeilenAktivwerte - 1);

                    var beitragRueckdeckung = 0.0m;
                    // Rows beyond the premium list carry a reinsurance premium of 0.
                    if (zeile < beitraege.Count)
                    {
                        beitragRueckdeckung = beitraege[zeile].Wert;
                    }

                    if (bisherigeBeitrag != null)
                    {
                        if (bisherigeBeitrag.Ablauf_DateTime.HasValue)
                        {
                            if (bilanzF.Bilanztermin < bisherigeBeitrag.Ablauf_DateTime.Value.AddYears(1))
                            {
                                beitragRueckdeckung += (bisherigeBeitrag.Betrag ?? 0m);
                            }
                        }
                    }

                    // Only when steuerbilanz is false is the first row's prior-year provision
                    // computed one year before the first premium date; otherwise it starts at 0,
                    // so the first increase equals the full provision.
                    if (zeile == 0 && !steuerbilanz)
                    {
                        BT_Bilanzfunktionen bilanzFJahrvor = new BT_Bilanzfunktionen(Produkt){ Altersleistungsbeginn = Zusage.GetDatumAltersleistungsbeginn(), Altersversorgung = Altersversorgung, BarwertErgebnis = barwert };
                        bilanzFJahrvor.Bilanztermin = beitraege[0].Termin.Date.AddYears(-1);
                        bilanzFJahrvor.Zeile = -1;
                        sollBarwertVorjahr = bilanzFJahrvor.GetRueckstellung() ?? 0m;
                        barwertVorjahr = sollBarwertVorjahr;
                    }


                    bilanzInput.Rueckstellung = bilanzF.GetRueckstellung() ?? 0m;
                    bilanzInput.RueckstellungZuwachs = bilanzInput.Rueckstellung - sollBarwertVorjahr;


                    bilanzInput.Barwert = bilanzInput.Rueckstellung;
                    bilanzInput.BarwertVorjahr = barwertVorjahr;

                    bilanzInput.Aktivwert = bilanzF.GetAktivwertSumme();
                    bilanzInput.AktivwertZuwachs = bilanzInput.Aktivwert - zusageWert;

                    bilanzInput.Zeitwert = bilanzF.GetZeitwertSumme();
                    bilanzInput.ZeitwertVorjahr = zeitwertVorjahr;

                    // The PSV contribution is always based on the Barwert253 result, whichever
                    // balance is being built.
                    bilanzInput.PsvBeitrag = bilanzF.GetPsvBeitrag(barwertHandelsbilanz) ?? 0m;
                    bilanzInput.Termin = bilanzF.Bilanztermin;

                    bilanzInput.BeitragRueckdeckungsvers = beitragRueckdeckung;
                    bilanzInput.LeistungImBilanzjahr = Produkt.GetLeistungImBilanzjahr(bilanzF.Bilanztermin, zeile + deltaLaufzeitZusage, Vp);

                    bilanzInput.Jahr = zeile + deltaLaufzeitZusage;
                    ausgabe.Add(new BT_ZeileBilanzielleAuswirkungen(bilanzInput));

                    zeitwertVorjahr = bilanzInput.Zeitwert;
                    zusageWert = bilanzInput.Aktivwert;
                    barwertVorjahr = bilanzInput.Barwert;
                    sollBarwertVorjahr = bilanzInput.Rueckstellung;
                }
            }
            return ausgabe;
        }

        /// <summary>
        /// Pensioners get 15 rows, indices 0 to 14. During pension payout, rows run until ten years
        /// after the age pension start. Otherwise a row is allowed while its date is before pension
        /// start plus one year or before product end plus one year. Altersleistungsbeginn must be
        /// set, as Value throws otherwise.
        /// </summary>
        private bool DarfZeileAusgegebenWerden(int zeile, BT_Bilanzfunktionen bilanzfkt)
        {
            if (Vp.HatStatusRentner())
            {
                if (zeile < 15)
                    return true;
                return false;
            }
            if (bilanzfkt.IstRentenauszahlung())
            {
                if (bilanzfkt.Bilanztermin >= bilanzfkt.Altersleistungsbeginn.Value.AddYears(10))
                {
                    return false;
                }
                return true;
            }
            if (bilanzfkt.Bilanztermin < bilanzfkt.Altersleistungsbeginn.Value.AddYears(1) ||
                bilanzfkt.Bilanztermin < Produkt.Ablauf_DateTime.Value.AddYears(1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Built from the tax-balance rows. The latest row on or before the pension start date, or
        /// the product end, supplies provision and asset value; the first row is the fallback when
        /// none qualifies.
        /// </summary>
        public BT_Zusammenfassung BerechneZusammenfassung()
        {
            var ausgabe = new BT_Zusammenfassung();
            var alleRuecklagen = WerteFuerSteuerbilanz();
            BT_ZeileBilanzielleAuswirkungen neustesWert = null;
            DateTime? vergleichsdatum = null;
            if (Zusage.AltersleistungsBeginn != null && Zusage.AltersleistungsBeginn.Termin_DateTime != null)
            {
                vergleichsdatum = Zusage.AltersleistungsBeginn.Termin_DateTime;
            }

            if (vergleichsdatum == null)
            {
                vergleichsdatum = Produkt.Ablauf_DateTime;
            }

            if (vergleichsdatum != null)
            {
                var filteredAlleRuecklagen =
                    alleRuecklagen.Where(x => x.Termin <= vergleichsdatum.Value);
                if (filteredAlleRuecklagen.Any())
                {
                    neustesWert = filteredAlleRuecklagen.MaxBy(x => { return x.Termin; });
                }
            }

            if (neustesWert == null)
            {
                neustesWert = alleRuecklagen.FirstOrDefault();
            }

            if (neustesWert != null)
            {
                ausgabe.Pensionsrueckstellung = neustesWert.Rueckstellung;
                ausgabe.Aktivwert = neustesWert.Aktivwert;
            }

            //Bei monatlicher Rentenzahlung ist der Barwert als Rueckstellung zu nehmen
            var altersVers = Altersversorgung;
            // For any payout other than a lump sum, the provision is replaced by the age pension
            // present value of the Barwert253 result.
            if (altersVers != null)
            {
                if (altersVers.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    ausgabe.Pensionsrueckstellung =
                        Zusage.GetAltersrentenbarwert(BT_ST_TopArt.Barwert253);
                }
            }

            // When the reference date does not fall on the day after the balance date, it is moved
            // one year later so the sums below include one more row; for example, a year-end
            // balance date with a mid-year pension start shifts the reference by a year.
            if (vergleichsdatum.HasValue && Zusage.BarwertFirma?.Bilanzstichtag_DateTime != null)
            {
                var termStichtag = (Zusage.BarwertFirma.Bilanzstichtag_DateTime.Value.Date + new TimeSpan(1, 0, 0, 0)).Date;
                if (vergleichsdatum.Value.Month != termStichtag.Month ||
                    vergleichsdatum.Value.Day != termStichtag.Day)
                {
                    vergleichsdatum = vergleichsdatum.Value.AddYears(1);
                }
            }

            foreach (var steuerbilanzInput in alleRuecklagen.Where(x =>
                vergleichsdatum.HasValue && x.Termin <= vergleichsdatum.Value))
            {
                ausgabe.AddBeitragssumme(steuerbilanzInput.BeitragRueckdeckungsvers);
                ausgabe.AddNebenkosten(steuerbilanzInput.Nebenkosten);
            }

            // Tax saving = total profit reduction * employer tax rate / 100, then rounded to tens;
            // without a rate the full reduction is used.
            ausgabe.SteuerSpar = (ausgabe.SummeGewinnminderung * (SteuersatzAg ?? 100.0m) / 100.0m).RundeAufZehner();

            // The capital settlement including valuation reserves at the end of the term is added
            // only when its text parses as a number.
            var st = Hv.DauerInJahren() ?? 0;
            if (decimal.TryParse(LebenBasis.GesamteKapitalabfindungMitBwr(Produkt,Hv.GetSzenario(),st), out decimal kapi))
                ausgabe.AddAblauf(kapi);
            return ausgabe;
        }

        /// <summary>
        /// True for a controlling shareholder with a benefit commitment. Otherwise it is true only
        /// for a lump-sum age benefit whose pension start lies before product end and whose latest
        /// tax-balance row falls after pension start but before product end.
        /// </summary>
        public Boolean HinweisKeinVersorgungsfallAnzeigen()
        {
            if (Produkt.HatLeistungszusage()){ if(IstBeherrschenderGgf()){return true;}}
            BT_AltersVersorgung av = Altersversorgung;
            DateTime? altersbeginnerreicht = null;
            if(Altersleistungsbeginn != null){ altersbeginnerreicht = Altersleistungsbeginn.Termin_DateTime;}
            if(av != null) if(av.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                if (altersbeginnerreicht != null)
                    if (Produkt.Ablauf_DateTime != null)
                        if(altersbeginnerreicht.Value.Date < Produkt.Ablauf_DateTime.Value.Date)
                        {
                            List<BT_ZeileBilanzielleAuswirkungen> loL = WerteFuerSteuerbilanz();
                            // Max over nullable dates returns null for an empty row list, which
                            // ends the check with false.
                            DateTime? gueltig = loL.Max(x => (DateTime?)x.Termin);
                            if (gueltig != null)
                                if (altersbeginnerreicht.Value.Date < gueltig.Value.Date)
                                    if (gueltig.Value.Date < Produkt.Ablauf_DateTime.Value.Date) {return true;}
                        }
            return false;
        }
    }
}
