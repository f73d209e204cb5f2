/*
 * Works out the lowest and highest allowed preset value (premium, sum insured, pension or premium
 * sum) for a life product, checks the product's current preset against these bounds and can clamp
 * it back into range. The constructor runs Init once. Init asks BT_VorgabeArtInfo which kind of
 * preset applies, reads the bounds from TarifBegrenzungen, adjusts them to the product's traits
 * and stores them in MinWert and MaxWert. PruefeVorgabewert and KorrigiereVorgabewert both gate on
 * IstVorgabewertErlaubt, read the current value through the static GetVorgabeWert and compare it
 * with the stored bounds; the correction writes back through SetVorgabeWert. Because the bounds
 * are computed only at construction, a product changed afterwards needs a new instance to get
 * fresh bounds.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert;



namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Prüft und korrigiert den Vorgabewert im LV
    /// </summary>
    public class BT_Vorgabewert : BT_LebenPruefung
    {
        #region Felder



        /// <summary>
        /// Field name inserted into the hint texts built from HinweisVorgabewert and
        /// FehlerNichtErlaubtBei.
        /// </summary>
        private const string Feldtext = "Vorgabewert";
        /// <summary>
        /// Raw reason text; the GrundTextFuerMaxBegrenzung getter adds the "Grund: " prefix when
        /// reading it back.
        /// </summary>
        private string m_grundTextFuerMaxBegrenzung;

        /// <summary>
        /// Maximalwert für den Vorgabewert
        /// 
        /// </summary>
        public static readonly decimal Maxwertabsolut = 99999999;
        #endregion Felder


        #region Eigenschaften

        /// <summary>
        /// Set by Init from the tariff limits and may stay null; a lifted comparison against null
        /// is false, so a null minimum never triggers a check or a correction.
        /// </summary>
        public decimal? MinWert { get; set; }

        /// <summary>
        /// Init replaces a null maximum with Maxwertabsolut, so after construction this holds a
        /// value unless a caller sets it to null.
        /// </summary>
        public decimal? MaxWert { get; set; }

        public string GrundTextFuerMaxBegrenzung
        {
            get
            {
                // A null, empty or whitespace-only reason counts as absent, and the getter then
                // returns null instead of a bare prefix.
                if (!string.IsNullOrWhiteSpace(m_grundTextFuerMaxBegrenzung))
                {
                    return "Grund: " + m_grundTextFuerMaxBegrenzung;
                }

                return null;
            }
            set
            {
                m_grundTextFuerMaxBegrenzung = value;
            }
        }

        /// <summary>
        /// Built from the FehlerMaxWert resource with the preset-kind text, MaxWert and "EUR"; the
        /// reason is added on its own line in parentheses.
        /// </summary>
        public string MaxFehlertext
        {
            get
            {
                string returnString = null;
                if (MaxWert != null)
                {
                    string vartext = BT_VorgabeArtInfo.VorgabeArtText(Lebenprodukt);
                    
                    if (vartext != null)
                    {
                        returnString = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMaxWert, vartext, MaxWert, "EUR");
                        
                    }
                }
                // The reason is appended even when no maximum text was built; with returnString
                // null and reason "X" the result is a line break followed by "(Grund: X)", because
                // null formats as an empty string.
                if (!string.IsNullOrWhiteSpace(GrundTextFuerMaxBegrenzung))
                {
                    returnString = string.Format("{0}{1}({2})", returnString, Environment.NewLine,
                        GrundTextFuerMaxBegrenzung);
                }
                return returnString;
            }
        }

        /// <summary>
        /// Unlike MaxFehlertext it carries no reason part; it is null when MinWert is null or the
        /// preset-kind text is null.
        /// </summary>
        public string MinFehlertext
        {
            get
            {
                string returnString = null; 
                if (MinWert != null)
                {
                    string vartext = BT_VorgabeArtInfo.VorgabeArtText(Lebenprodukt);
                    if (vartext != null)
                    {
                        returnString = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerMinWert, vartext, MinWert, "EUR");
                    }
                }
                return returnString;
            }
        }

        #endregion Eigenschaften

        #region Konstruktoren




        /// <summary>
        /// The base class stores the product, limits, user, partner list and module; Init must run
        /// here because the bounds are not recomputed later.
        /// </summary>
        public BT_Vorgabewert(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            Init();

        }

        /// <summary>
        /// Returns the fixed amount 5000 on every read.
        /// </summary>
        public static decimal VorbelegungRisikoLV
        {
            get { return 5000m; }
        }

        /// <summary>
        /// Gibt einen Beitrag in LTZW z.B. monatlichen Beitrag
        /// </summary>
        /// <param name="_beitrag">Monatlicher Beitrag</param>
        /// <param name="_zahlungsweise">Zahlungsweise</param>
        /// <returns>Betrag in LTZW</returns>
        private static decimal? MtlBeitrag2BeitragLtZw(decimal? _beitrag, BT_ST_Zahlungsweise? _zahlungsweise)
        {
            // Converts by multiplying by 12 and dividing by the integer from IntZahlweise; with
            // 100 and an IntZahlweise of 4 the result is 100 * 12 / 4 = 300. A null amount, a null
            // payment mode and single payment (Einmalig_6) return the input unchanged.
            if (_beitrag.HasValue && _zahlungsweise.HasValue && _zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                // A zero from IntZahlweise would make the division throw, so that case also
                // returns the input unchanged.
                if (BT_DatenAllgemein.IntZahlweise(_zahlungsweise) != 0)
                    return  _beitrag.Value * 12 / BT_DatenAllgemein.IntZahlweise(_zahlungsweise);
            }
            return _beitrag;
        }

        /// <summary>
        /// Beitrag immer LTZW anpassen bei Lebens- und Arbeitskraftabsicherungen (im Gegensatz zu Renten), aber auch bei DAX und Fondsgebundenen
        /// </summary>
        /// <returns></returns>
        private bool BeitragLtZwAnpassen()
        {
            // Without a main insurance no conversion is wanted. The result only decides whether
            // Init converts the minimum premium; Init converts the maximum in every case.
            if(LebenHv==null)
                return false;

            // Fund-linked main insurances count, except when the main insurance is a
            // BT_ArbeitskraftAbsicherung.
            if (LebenHv.IstFondsgebunden() && !(LebenHv is BT_ArbeitskraftAbsicherung))
                return true;

            if (LebenHv.IstDaxRente())
                return true;

            return false;
        }



        /// <summary>
        /// Gibt einen Rentenbtrag in LTZW z.B monatliche Rente
        /// </summary>
        /// <param name="_rente">monatliche oder jährliche Rente, je nachdem, was übergeben wird</param>
        /// <param name="_auszahlweise">jährlich oder monatlich Auszahlung</param>
        /// <returns>Betrag in LTZW</returns>
        private static decimal? Jahresrente2RenteLtZw(decimal? _rente, BT_ST_Zahlungsweise? _auszahlweise)
        {
            // Divides the annual amount by the integer from IntZahlweise; 12000 with an
            // IntZahlweise of 12 gives 1000. Null inputs, single payment and a zero divisor return
            // the input unchanged.
            if (_rente.HasValue && _auszahlweise.HasValue && _auszahlweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                if (BT_DatenAllgemein.IntZahlweise(_auszahlweise) != 0)
                    return _rente.Value / BT_DatenAllgemein.IntZahlweise(_auszahlweise);
            }
            return _rente;
        }

        #endregion Konstruktoren

        /// <summary>
        /// Initialisieren von dem Vorgabewert im LV
        /// Setzen der Werte in MinWert und MaxWert
        /// </summary>
        private void Init()
        {
            // Both bounds start as null so that an unknown preset kind, or a lookup that finds
            // nothing, ends with MinWert null and MaxWert at Maxwertabsolut.
            decimal? minWert = null;
            decimal? maxWert = null;
            BT_VorgabeArtInfo vorgabeartInfo = BT_VorgabeArtInfo.Create(Lebenprodukt);
            if (vorgabeartInfo != null)
            {
                if (vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag
                    || vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Nettobeitrag
                    || vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Fondsbeitrag)
                {
                        // Both bounds come back through the out parameters and replace the null
                        // starting values.
                        TarifBegrenzungen.SucheBeitraege(Lebenprodukt, out minWert, out maxWert);

                        if (BeitragLtZwAnpassen())
                        {
                            minWert = MtlBeitrag2BeitragLtZw(minWert, Lebenprodukt.GewuenschteZahlungsweise);
                        }

                        // The maximum is converted to the requested payment mode whether or not
                        // BeitragLtZwAnpassen holds.
                        maxWert = MtlBeitrag2BeitragLtZw(maxWert, Lebenprodukt.GewuenschteZahlungsweise);

                        // Only single-premium contracts that are not immediately starting pensions
                        // get the raised maximums. The two following checks are independent, so
                        // the second can overwrite a value the first has set.
                        if (LebenHv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 && !LebenHv.IstSofortbeginnendeRente()) // Bei einmalig dürften noch etwas mehr Beitrag rein                      
                        {
                            // With Endalter 60 the maximum becomes 100000; with Endalter 62 or a
                            // null Endalter the tariff maximum stays.
                            if (IstKonventionell() || IstKonzeptOderDax())
                            {
                                //34z) Anhebung MAXWERT des Beitrages auf 100.000,- EUR bei Abschlusslebensalter von höchstens 62

                                if (LebenHv.Endalter < 62 && LebenHv.Endalter != null)
                                    maxWert = 100000m;
                            }
                            // The two branches split on the guarantee stage: GesamtZuschuss with
                            // stage 95 takes this branch, which uses the age rule; stage 90 or
                            // lower takes the next branch.
                            if ((LebenHv.IstNFR() || LebenHv.IstNFRP()) && LebenHv.HatGarantierteErlebensfallleistung()
                                && (LebenHv.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.GarantierteErlebensfallleistung
                                    || (LebenHv.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.GesamtZuschuss && LebenHv.Beitragsgarantiestufe > 90)))//NFR NFRP FPA
                            {
                                //34z) Anhebung MAXWERT des Beitrages auf 100.000,- EUR bei Abschlusslebensalter von höchstens 62

                                if (LebenHv.Endalter < 62 && LebenHv.Endalter != null)
                                    maxWert = 100000m;
                            }
                            else if ((LebenHv.IstNFR() || LebenHv.IstNFRP()) && LebenHv.HatGarantierteErlebensfallleistung()
                                     && (LebenHv.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.GarantierteVersorgung
                                         || (LebenHv.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.GesamtZuschuss && LebenHv.Beitragsgarantiestufe <= 90)))//NFR NFRP FPA
                            {
                                // Sets the maximum regardless of Endalter and replaces any value
                                // set before, including the 100000 from the block above.
                                maxWert = 1000000m;
                            }   
                        }
                }
                else if (vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GesamteRente
                         || vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GarantierteRente
                         || vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Versicherungssumme
                         || vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GesamteAblaufleistung
                         || vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung)
                {
                        // Covers all pension, sum-insured and maturity-benefit presets; their
                        // bounds come from a lookup separate from the premium lookup.
                        TarifBegrenzungen.SucheVersicherungssummeOderLeistung(Lebenprodukt, out minWert, out maxWert);

                        // When the user has this right and the main insurance has all the listed
                        // traits, the minimum is forced to 300, whether the tariff minimum was
                        // lower or higher.
                        if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_NRxx01_MinSum300)
                            && LebenHv != null
                            && !Lebenprodukt.IstNbl()
                            && LebenHv.IstKonventionell()
                            && LebenHv.HatBeitragsRueckgewaehr()
                            && LebenHv.HatRentengarantiezeit()
                            && !LebenHv.IstSofortbeginnend()
                            && !LebenHv.IstKonzeptTarif()
                            && !LebenHv.HatVerteilteKosten()
                            && !LebenHv.HatPflegeoption())
                        {
                            minWert = 300;
                        }

                        // Pension presets are looked up as annual amounts and then divided down to
                        // the payout interval below.
                        if (vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GesamteRente ||
                            vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.GarantierteRente)
                        {
                            // For a standalone BU product the maximum comes from the
                            // occupation-based limit, or from MaxMtlBuRente when that is null; the
                            // tariff maximum is discarded.
                            if (LebenHv != null && Lebenprodukt.IstBUSelbstaendig())
                            {

                                decimal? maxApml = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(VP, LebenHv.IstComfortBU()) 
                                    ?? BT_BuzRenteEurVorgabe.MaxMtlBuRente(VP,Lebenprodukt.GetArbeitskraftAbsicherungHV(),AktuellerBenutzer);

                                // A monthly 2000 becomes 24000; if both sources return null the
                                // maximum stays null and later falls back to Maxwertabsolut.
                                maxWert = maxApml * 12; // in Euro/Jahr umwandeln
                            }

                            // An annual minimum of 1200 with an IntZahlweise of 12 becomes 100; a
                            // null Auszahlungsweise leaves both bounds annual.
                            minWert = Jahresrente2RenteLtZw(minWert, vorgabeartInfo.Auszahlungsweise);
                            maxWert = Jahresrente2RenteLtZw(maxWert, vorgabeartInfo.Auszahlungsweise);
                        }

                        // For a sum-insured preset where the insured person's LaufzeitJahre is
                        // below 18, the maximum is capped at 250000 and then passed through the
                        // payout-interval conversion.
                        if (vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Versicherungssumme)
                        {
                            //15552
                            //Für ältere Risikoneuinis Maximum von 250.000 Euro  --> Ausnahme
                            var person = VP.GetEintrittsalterPerson(LebenHv);
                            if (person != null && person.LaufzeitJahre < 18)
                            {
                                decimal deckelwert = 250000m; // 250.000 Euro bei RiNis Maximum

                                if (maxWert.HasValue)
                                {
                                    // Math.Min keeps a tariff maximum that is already below the
                                    // cap; a tariff maximum of 400000 becomes 250000.
                                    maxWert = Math.Min(maxWert.Value, deckelwert);
                                    maxWert = Jahresrente2RenteLtZw(maxWert, vorgabeartInfo.Auszahlungsweise);

                                }

                               
                            }
                        }
                }
                else if (vorgabeartInfo.VorgabeArt == BT_EnumVorgabeBerechnungErweitert.Beitragssumme)
                {
                        // Premium-sum bounds are used exactly as the lookup returns them, with no
                        // conversion or override.
                        TarifBegrenzungen.SucheBeitragsSumme(Lebenprodukt, out minWert, out maxWert);
                }
            }
            // Z) Wenn keine min / max-Grenze vorliegt muss + wird
            // 99999999€ als max-Grenze gesetzt - Fix für Fehleranzeige beim
            // 2. Produkt und Erssatzkontrolle mit Absicherung von Zeitrente.
            // Fehlermeldungen: MinWert darf nicht leer sein und
            // MaxWert darf nicht leer sein.
            MinWert = minWert;
            // MinWert keeps a null; MaxWert always gets a number here.
            MaxWert = maxWert ?? Maxwertabsolut;

        }

        /// <summary>
        /// Herausfinden, ob es sich bei dem Vorgabewert um einen Konze-Tarif oder einen DAX-Tarif handelt.
        /// </summary>
        /// <returns>whether of not the given value is a konzept- or dax-Tarif vorgabewert</returns>
        private bool IstKonzeptOderDax()
        {
            // Returns false when there is no main insurance, so callers need not check it first.
            return LebenHv != null && (LebenHv.IstKonzeptTarif() || LebenHv.IstDaxRente());
        }

        /// <summary>
        /// True only for a conventional main insurance of one of the listed tariffs; NPKR and NPFR
        /// products count only when the main insurance has distributed costs.
        /// </summary>
        private bool IstKonventionell()
        {

            if (LebenHv == null || Lebenprodukt == null)
                return false;

            if (LebenHv.IstKonventionell())
            {
                if (     LebenHv.IstNR() || LebenHv.IstNRP() || LebenHv.IstNCR() || (Lebenprodukt.IstNPKR() && LebenHv.HatVerteilteKosten())  || (Lebenprodukt.IstNPFR() && LebenHv.HatVerteilteKosten()) )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Prüft die Muß-Grenzen
        /// (alle Fehler)
        /// Brutto -> beitrag
        /// NEtto -> Beitrag
        /// Fondsbeitrag -> Beitrag
        /// GesamteRente -> JahresRente
        /// GarantierteRente -> JahresRente
        /// Versicherungssumme -> Gesamt VS
        /// Gesamteablaufleistung -> JahresRente
        /// Garantierteablaufleistung -> Jahresrente
        /// Beitragssumme -> Gesamtbeitrag
        /// 
        /// </summary>
        /// <returns></returns>
        public IBT_Meldung PruefeVorgabewert()
        {
            // Returns null when the preset is not allowed or lies within the bounds; the checks
            // run in the order missing value, below minimum, above maximum, and the first one that
            // fails decides the message.
            if (IstVorgabewertErlaubt())
            {
                //Aktuelles Vorgabewert holen also von welchen Produkt man den Vorgabewert wegholt (Beitrag, VS, Rente)
                decimal? vorgabeWert = GetVorgabeWert(Lebenprodukt, false);

                // A missing preset is reported before any comparison, because a lifted comparison
                // with null would let it pass.
                if (vorgabeWert == null)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(
                        "Vorgabewert ist nicht bestückt.");
                }

                // With a null MinWert the comparison is false, so only the maximum can reject the
                // value.
                if (vorgabeWert < MinWert)
                {
                    return
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(MinFehlertext);
                }

                if (vorgabeWert > MaxWert)
                {
                    return
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(MaxFehlertext);
                }
            }
            return null;
        }

        /// <summary>
        /// Setzen den Vorgabewert (MinWert oder MaxWert im Fall nicht im Wertebereich)
        /// </summary>
        /// <param name="_meldung">Meldung z.B. Fehlermeldung: Vorgabe nicht ansetzbar, Hinweis: Vorgabe wird gekill etc.</param>
        /// <returns>Wahr, wenn Vorgabewert korrigiert werden musste, xfalsch, wenn es alles in Ordnung ist</returns>
        public bool KorrigiereVorgabewert(out IBT_Meldung _meldung)
        {
            // Stays null; every path that corrects nothing hands it out through the out parameter.
            IBT_Meldung meldung = null;

            if (IstVorgabewertErlaubt())
            {
                //Aktuelles Vorgabewert holen also von welchen Produkt man den Vorgabewert wegholt (Beitrag, VS, Rente)
                decimal? vorgabeWert = GetVorgabeWert(Lebenprodukt, false);

                // A missing preset is filled with the minimum; if the minimum is also null,
                // nothing matches and the method returns false without changing the product.
                if (vorgabeWert == null && MinWert != null)
                {
                    SetVorgabeWert(MinWert, Lebenprodukt);
                    _meldung =
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(string.Format(
                            SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisVorgabewert, Feldtext, MinWert));
                    return true;
                }
                else if (vorgabeWert < MinWert && vorgabeWert != null && MinWert != null)
                {
                    if (MinWert != null)
                    {
                        string meldungstext = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisVorgabewert, Feldtext, MinWert);
                        // The value is written before the hint is built, so the product already
                        // holds the minimum when the method returns true.
                        SetVorgabeWert(MinWert, Lebenprodukt);
                        _meldung =
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungstext);
                        return true;
                    }
                }
                else if (vorgabeWert > MaxWert && MaxWert != null && vorgabeWert != null)
                {
                    if (MaxWert != null)
                    {
                        // SetVorgabeWert also caps at Maxwertabsolut, so the stored value can be
                        // lower than MaxWert when MaxWert was set above that cap.
                        SetVorgabeWert(MaxWert, Lebenprodukt);
                   

                        string meldungstext = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisVorgabewert, Feldtext, MaxWert);

                        _meldung =
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(
                                meldungstext);

                        return true;
                    }
                }
            }

            // Reached when the preset is not allowed or already lies within range; the result is
            // false with a null message.
            _meldung = meldung;
            return false;
        }

        /// <summary>
        /// Gibt Wahr, wenn der Vorgabewert erlaubt ist. Xfalsch bei Beitragsdepot und Basisrente
        /// </summary>
        /// <returns></returns>
        public bool IstVorgabewertErlaubt()
        {
            // Same check with the message discarded.
            IBT_Meldung meldung;
            return IstVorgabewertErlaubt(out meldung);
        }

        public bool IstVorgabewertErlaubt(out IBT_Meldung _meldung)
        {
            // Only a missing product produces a message; the other denials return false with a
            // null message.
            if (Lebenprodukt == null)
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(
                            SYRIVO.Net.BL.LebenBasis.Properties.Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein eines Lebenproduktes"));
                return false;
            }
            // Products with a premium deposit never get a preset check or correction.
            if (Lebenprodukt.HatBeitragsdepot())
            {
                _meldung = null;
                return false;
            }

            BT_VorgabeArtInfo vorgabeArtInfo = BT_VorgabeArtInfo.Create(Lebenprodukt);
            // A basic pension whose preset kind has the same key as the BU pension preset is
            // excluded.
            if (Lebenprodukt.IstBasisRente() && vorgabeArtInfo != null && vorgabeArtInfo.Schluessel == BT_VorgabeArtInfo.BURente.Schluessel)
            {
                _meldung = null;
                return false;
            }

            _meldung = null;
            return true;

        }
        #region Static



        /// <summary>
        /// Vorgabewert setzen: VorgabeWert 
        /// BULV BURV bekommt bis jetzt nur Gesamter Verkaufsbeitrag eingetragen
        /// WERT MUSS VORHANDEN (min /max) eingegeben werden
        /// Für 20000 eintrag keine Rechnung
        /// </summary>
        /// <param name="_vorgabeWert"></param>
        /// <param name="_lebenProdukt"></param>
        public static void SetVorgabeWert(decimal? _vorgabeWert, BT_Produkt _lebenProdukt)
        {
            // A null product is reported by throwing NullReferenceException directly, not by
            // returning.
            if (_lebenProdukt == null)
                throw new NullReferenceException("Das Setzen eines Vorgabewertes benötigt ein gültiges LebenProdukt");


            // The sum-or-benefit object matching the preset wins; the premium list is written only
            // when no such object exists.
            BT_VersicherungssummeOderLeistung versoderLeistung = _lebenProdukt.GetVersicherungssummeOderLeistungEntsprechendVorgabe(_lebenProdukt.GetHauptVersicherung());



            if (versoderLeistung != null)
            {
                if (_vorgabeWert.HasValue)
                {
                    // Values above the absolute maximum are capped; 120000000 is stored as
                    // 99999999.
                    if (_vorgabeWert > Maxwertabsolut)
                        _vorgabeWert = Maxwertabsolut;
                }

                // A null preset is written as null, which clears the value while still setting
                // currency and unit.
                versoderLeistung.Wert = _vorgabeWert;
                versoderLeistung.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                // LV aDB nicht notwendig
                versoderLeistung.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            }
            else
            {
                if (_vorgabeWert.HasValue)
                {
                    if (_vorgabeWert > Maxwertabsolut)
                        _vorgabeWert = Maxwertabsolut;
                }
                List<BT_Beitrag> beitragsliste = _lebenProdukt.GetBeitraegeEntsprechendVorgabe();
                if (beitragsliste != null)
                {
                    // Every premium in the matching list gets the same amount and the euro
                    // currency.
                    foreach (BT_Beitrag vorgabeBeitrag in beitragsliste)
                    {
                        vorgabeBeitrag.Betrag = _vorgabeWert;
                        vorgabeBeitrag.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    }
                }
            }

        }
        /// <summary>
        /// Holt den Vorgabewert bei Lebens- oder Rentenprodukten
        /// Lebens-> Beitrag: Vorgabe z.B. Bruttobeitrag 200 (siehe VermittlerG)
        /// Rente-> VS: Vorgabe z.b. Versicherungssumme 300
        /// liefert erstmal den ersten...
        /// </summary>
        /// <param name="_lebenProdukt">ist das Produkt</param>

        /// <param name="_bAVAgBeitragAbziehen">AG Beitrag muss abgezogen werden</param>
        /// <returns></returns>
        public static decimal? GetVorgabeWert(BT_Produkt _lebenProdukt, bool _bAVAgBeitragAbziehen = false)
        {
            // The read order matches the write order of SetVorgabeWert: sum-or-benefit first, then
            // premiums.
            if (_lebenProdukt == null)
                return null;

            BT_VersicherungssummeOderLeistung versoderLeistung = _lebenProdukt.GetVersicherungssummeOderLeistungEntsprechendVorgabe(_lebenProdukt.GetHauptVersicherung());

            // An existing sum-or-benefit object with a null value does not stop the search; the
            // premium list is tried next.
            if (versoderLeistung != null && versoderLeistung.Wert != null)
                return versoderLeistung.Wert;


            List<BT_Beitrag> beitragsliste = _lebenProdukt.GetBeitraegeEntsprechendVorgabe();
            decimal? vorgabeWert = null;
            if (beitragsliste != null)
            {
                // The first premium with an amount wins and later entries are ignored.
                foreach (BT_Beitrag vorgabeBeitrag in beitragsliste)
                {
                    if (vorgabeBeitrag.Betrag != null)
                    {
                        vorgabeWert = vorgabeBeitrag.Betrag;
                        break;
                    }
                }
            }
            // The employer premium is deducted only when the caller asks for it, the product has
            // BAV data, the preset key is the gross premium key and BAV says BeitraegeAbzgl. A
            // preset of 200 with an employer premium of 50 gives 150; a null employer premium
            // counts as 0.
            if (_lebenProdukt.BAV != null && vorgabeWert != null && _bAVAgBeitragAbziehen)
            {
                BT_VorgabeArtInfo vorgabeartInfo = BT_VorgabeArtInfo.Create(_lebenProdukt);
                if (vorgabeartInfo != null && vorgabeartInfo.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                {
                    if (_lebenProdukt.BAV.VorgabeAgBeitrag == BT_ST_AgBeitrag.BeitraegeAbzgl)
                    {
                        decimal ag = _lebenProdukt.GetAgBeitrag() ?? 0;
                        return vorgabeWert - ag;
                    }
                }
            }

            if (vorgabeWert != null)
                return vorgabeWert;

            return null;

        }

        #endregion Static
    }

}
