/*
 * Checks and corrects the monthly BUZ pension entered on a life product for the persons VP and
 * MVP. Static helpers derive a monthly lower bound from the product type and an upper bound from
 * user rights, a student age cap and the occupation's limit. The Pruefe methods return an error
 * message when an entered value exceeds a limit, otherwise null. An instance computes each
 * person's bounds once in its constructor; the Korrigiere methods then clamp that person's value
 * into those bounds through SetBuzRenteVorgabewert and report a hint. Product changes made after
 * construction are not reflected in the stored bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_BuzRenteEurVorgabe : BT_LebenPruefung
    {
        #region Eigenschaften

        /// <summary>
        /// Combined with PersonZusatz to name the corrected field in the hint text.
        /// </summary>
        private const string Feldtext = "Höhe der BUZ-Rente monatlich";

        /// <summary>
        /// Bounds are fixed at construction. A max value is null when the person or that person's
        /// BUZ pension is missing, and the correction then never clamps downward.
        /// </summary>
        public Decimal? MinWertVP { get; set; }
        public Decimal? MaxWertVP { get; set; }
        public BT_ArbeitskraftAbsicherung BuzRenteVP { get; set; }
        public BT_ArbeitskraftAbsicherung BuzRenteMVP { get; set; }
        public Decimal? MinWertMVP { get; set; }
        public Decimal? MaxWertMVP { get; set; }

        #endregion

        #region Konstruktor

        public BT_BuzRenteEurVorgabe(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, SYRIVO.Net.Global.Version.Modul _modul) : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // MinMtlSumme ignores the person, so MinWertVP and MinWertMVP are always equal.
            MinWertVP = MinMtlSumme(Lebenprodukt, _aktuellerBenutzer);
            BuzRenteVP = Lebenprodukt.GetBuzRente(VP);
            MaxWertVP = MaxMtlBuRente(VP, BuzRenteVP, _aktuellerBenutzer);

            MinWertMVP = MinMtlSumme(Lebenprodukt, _aktuellerBenutzer);
            BuzRenteMVP = Lebenprodukt.GetBuzRente(MVP);
            MaxWertMVP = MaxMtlBuRente(MVP, BuzRenteMVP, _aktuellerBenutzer);
        }

        #endregion

        #region Statische Methoden 
        #region Max/MinSummejenachProdukt

        /// <summary>
        /// Picks an annual minimum and returns it per month. Later checks override earlier ones:
        /// default 300, NPFR 0, NPKR 12 with monthly payment or else 120, and Zulagenrente 120 over
        /// all others. Dividing by 12 gives 25, 0, 1 or 10 EUR per month.
        /// </summary>
        public static Decimal MinMtlSumme(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer)
        {
            Decimal mtlMinSumme = 300;

            if (_lebenProdukt.IstNPFR())
            {
                mtlMinSumme = 0;
            }

            if (_lebenProdukt.IstNPKR())
            {
                if (_lebenProdukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    mtlMinSumme = 12;
                }
                else
                {
                    mtlMinSumme = 120;
                }
            }
            if (_lebenProdukt.IstZulagenRente())
            {
                mtlMinSumme = 120;
            }
            return mtlMinSumme / 12;
        }

        /// <summary>
        /// Returns null without a person or BUZ. The start value is 5000. L_BAFinGrenzen raises it
        /// to 20000, but L_BUrenteUeber5000 is checked afterwards and sets 7750, so with both
        /// rights the cap is 7750. Example: no rights, an insured pupil with a 6-year value gives
        /// min(5000, 600) = 600. An occupation limit of 4800 a year (400 a month) then yields 400.
        /// </summary>
        public static Decimal? MaxMtlBuRente(BT_Person _person, BT_ArbeitskraftAbsicherung _aka, IBT_Benutzer _aktuellerBenutzer)
        {
            if (_person == null) return null;
            if (_aka == null) return null;
            Decimal? beruflicheBuzMaxRente = GetBuzMaxRenteAusBeruf(_person, _aka.IstKomfortvariante());

            Decimal mtlMaxSumme = 5000;
            if (_aktuellerBenutzer != null)
            {
                if (_aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAFinGrenzen))
                {
                    mtlMaxSumme = 20000;
                }
                if (_aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BUrenteUeber5000))
                {
                    mtlMaxSumme = 7750;
                }
            }
            // The student cap only applies when the person is the insured person of this BUZ.
            if (_aka.IstVersichertePerson(_person))
            {
                Decimal? maxSchueler = MaxMtlSummeSchueler(_person, _aka);
                if (maxSchueler != null)
                {
                    mtlMaxSumme = Math.Min(mtlMaxSumme, maxSchueler.Value);
                }
            }

            if (beruflicheBuzMaxRente != null)
            {
                return Math.Min((Decimal)beruflicheBuzMaxRente, mtlMaxSumme);

            }
            else
            {
                return mtlMaxSumme;
            }
        }

        /// <summary>
        /// Applies only to the school/student occupation group. It uses LaufzeitJahre of the
        /// duration from GetEintrittsalterPerson: 5 gives 300, 6 gives 600, more than 6 gives 1000.
        /// Below 5, or no duration, returns null, meaning no cap.
        /// </summary>
        public static Decimal? MaxMtlSummeSchueler(BT_Person _person, SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elprod)
        {
            if (_person.IstBerufSchuelerStudentSchuelerBu())
            {
                BT_Dauer dauer = BT_DMErweiterungen.GetEintrittsalterPerson(_person, _elprod);
                if (dauer != null)
                {
                    if (dauer.LaufzeitJahre == 5)
                    {
                        return 300;
                    }
                    else if (dauer.LaufzeitJahre == 6)
                    {
                        return 600;
                    }
                    else if (dauer.LaufzeitJahre > 6)
                    {
                        return 1000;
                    }
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Looks up the occupation's criteria and takes the comfort limit or the standard limit.
        /// The stored value is divided by 12, so 24000 becomes 2000. A missing person, a blank
        /// occupation, unknown criteria, or a limit of null or 0 all yield null, which callers
        /// treat as no occupational cap.
        /// </summary>
        public static Decimal? GetBuzMaxRenteAusBeruf(BT_Person _person, Boolean _komfort)
        {
            Decimal? berufMaxRente = null;
            if (_person == null) return berufMaxRente;

            String beruf = _person.GetBeruf();
            if (String.IsNullOrWhiteSpace(beruf) == false)
            {
                BT_Berufkriterien berufkriterien = BT_LebenBerufe.GetBerufkriterien(beruf);
                if (berufkriterien != null)
                {
                    Int32? buzcMaxRente = berufkriterien.BuzcMaxRente;
                    Int32? buzMaxRente = berufkriterien.BuzMaxRente;
                    if (_komfort == true)
                    {
                        berufMaxRente = buzcMaxRente == null || buzcMaxRente == 0 ? null : (buzcMaxRente == null ? null : (Decimal?)buzcMaxRente / 12);
                    }
                    else
                    {
                        berufMaxRente = buzMaxRente == null || buzMaxRente == 0 ? null : (buzMaxRente == null ? null : (Decimal?)buzMaxRente / 12);
                    }
                }
            }
            return berufMaxRente;
        }

        /// <summary>
        /// Only checks the entry whose ObjektID matches the guaranteed-pension calculation spec in
        /// the BUZ context and whose unit is EuroMonatlich. If either the value or the max is null,
        /// the lifted comparison is false and no message is returned.
        /// </summary>
        public static IBT_Meldung PruefeBuzRentenhoehe(BT_Produkt _lebenProdukt, BT_Person _vp, IBT_Benutzer _aktuellerBenutzer)
        {
            BT_ArbeitskraftAbsicherung buz = _lebenProdukt.GetBuzRenteROderRaOderRd(_vp);
            BT_VorgabeBerechnung vorgabeBerechnungBuz = _lebenProdukt.VorgabeBerechnung.FirstOrDefault(_x => _x.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente && _x.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung);            
            if (buz != null && vorgabeBerechnungBuz != null)
            {
                BT_VersicherungssummeOderLeistung vsol = buz.VersicherungssummeOderLeistung.FirstOrDefault(_x => _x.ObjektID == vorgabeBerechnungBuz.ReferenzAufObjektID && _x.Werteinheit == BT_ST_Werteinheit.EuroMonatlich);
                if (vsol != null)
                {

                    Decimal? maxWert = MaxMtlBuRente(_vp, buz, _aktuellerBenutzer);
                    if (vsol.Wert > maxWert)
                    {
                        // The message is worded per occupation, but maxWert may also come from
                        // user rights or the student cap.
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, String.Format("Die monatliche BU-Rente darf für diesen Beruf {0:N2} EUR nicht überschreiten.", maxWert));
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Returns null for contribution-waiver BUZ and for products without a guaranteed-pension
        /// spec in the BUZ context. Unlike PruefeBuzRentenhoehe, it takes the first entry with any
        /// ObjektID and throws if none exists. Percent values are capped at 999. Any other unit is
        /// checked against the occupation limit alone, without user rights or the student cap.
        /// </summary>
        public static IBT_Meldung PruefeBuzVorgabewert(BT_Produkt _lebenProdukt, BT_ArbeitskraftAbsicherung _buz, BT_Person _person)
        {
            Int32 max_prozent = 999;

            if (_buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung)
                return null;
            if (_lebenProdukt.VorgabeBerechnung.Where(x => x.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung && x.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente).Count() == 0)
                return null;

            BT_VersicherungssummeOderLeistung vsol = _buz.VersicherungssummeOderLeistung.FirstOrDefault(_x => _x.ObjektID != null);
            if (vsol == null)
                throw new Exception("Interner Fehler:\nFehler in SYRIVO.Net.BL.Leben.BT_Leben.PruefeBuzVorgabewert: Kein VsOL-Objekt mit Objekt-ID aus der VorgabeBerechnung in der BUZ.");

            if (vsol.Werteinheit == BT_ST_Werteinheit.Prozent_10)
            {
                if (vsol.Wert > max_prozent)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.M_Berater_Die_eingegeben_Buz_Vorgabe_darf_gewisse, "Der Maximale Prozentsatz der BUZ beträgt 999.");
                }
            }
            else
            {
                Boolean komfortvariante = _buz.IstKomfortvariante();
                Decimal? berufMaxRente = GetBuzMaxRenteAusBeruf(_person, komfortvariante);
                if (berufMaxRente != null)
                {
                    if (vsol.Wert > berufMaxRente)
                    {
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.M_Berater_Die_eingegeben_Buz_Vorgabe_darf_gewisse, String.Format("Die maximale BU-Rente für den angegebenen Beruf beträgt {0:N2} EUR.", berufMaxRente));
                    }
                }
            }
            return null;
        }
        #endregion
        #region Korrekturen
        /// <summary>
        /// Delegates to KorrekturProPerson with VP's stored BUZ and bounds. True means a value was
        /// rewritten and _meldung holds the hint.
        /// </summary>
        public bool KorrigiereBuzRenteVorgabewertVP(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;


            List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> alleAuspraegungen = BT_BULeistungsumfangInfo.AlleAuspraegungen(Lebenprodukt).ToList();
            BT_Person person = VP;

            if (KorrekturProPerson(person, alleAuspraegungen, out _meldung, BuzRenteVP, MinWertVP, MaxWertVP))
            {
                return true;
            }
            // meldung is never assigned, so a false result always leaves _meldung null.
            _meldung = meldung;

            return false;
        }
        /// <summary>
        /// Same flow as the VP variant, using MVP's stored BUZ and bounds.
        /// </summary>
        public bool KorrigiereBuzRenteVorgabewertMVP(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;


            List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> alleAuspraegungen = BT_BULeistungsumfangInfo.AlleAuspraegungen(Lebenprodukt).ToList();
            BT_Person person = MVP;

            if (KorrekturProPerson(person, alleAuspraegungen, out _meldung, BuzRenteMVP, MinWertMVP, MaxWertMVP))
            {
                return true;
            }
            _meldung = meldung;

            return false;
        }
        /// <summary>
        /// Returns false with no message when the person is missing or has no BUZ pension. With
        /// neither a currency entry nor a percent entry, it sets the minimum. A percent-only BUZ is
        /// left alone. A currency value below the minimum is raised, and one above the maximum is
        /// lowered. Example: min 25, max 5000, value 10 gives 25 plus a hint.
        /// </summary>
        private bool KorrekturProPerson(BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, out IBT_Meldung _meldung, BT_ArbeitskraftAbsicherung _buzRente, Decimal? _minWert, Decimal? _maxWert)
        {
            if (_person == null)
            {
                _meldung = null;
                return false;
            }

            if (_buzRente != null)
            {
                // The entry tested here needs the currency-key unit. SetBuzRenteVorgabewert,
                // however, writes into the first entry of each pension BUZ, which may be a
                // different entry.
                BT_VersicherungssummeOderLeistung vsolBuz = _buzRente.VersicherungssummeOderLeistung.FirstOrDefault(_x =>
                    _x.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && _x.ObjektID != null);

                bool hatProzentAngaben = _buzRente.VersicherungssummeOderLeistung.Any(_x => _x.Werteinheit == BT_ST_Werteinheit.Prozent_10
                                                                                                    && _x.ObjektID != null);

                String feldtext = Feldtext + " " + PersonZusatz(_person);
                if (vsolBuz == null && hatProzentAngaben == false)
                {
                    SetBuzRenteVorgabewert(_minWert, Lebenprodukt, _person, _alleAuspraegungen);
                    String meldungsText = string.Format(Properties.Resources.HinweisKorrekturEUR, feldtext, _minWert);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsText);
                    return true;
                }
                else if (vsolBuz != null)
                {
                    if (vsolBuz.Wert < _minWert)
                    {
                        SetBuzRenteVorgabewert(_minWert, Lebenprodukt, _person, _alleAuspraegungen);
                        String meldungsText = string.Format(Properties.Resources.HinweisKorrekturEUR, feldtext, _minWert);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsText);
                        return true;
                    }
                    else if (vsolBuz.Wert > _maxWert)
                    {
                        SetBuzRenteVorgabewert(_maxWert, Lebenprodukt, _person, _alleAuspraegungen);
                        String meldungsText = string.Format(Properties.Resources.HinweisKorrekturEUR, feldtext, _maxWert);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungsText);
                        return true;
                    }
                }
            }

            _meldung = null;
            return false;
        }

        #endregion

        #region Vorgabewert

        /// <summary>
        /// Writes the value into every pension-type BUZ of the person. A new EuroMonatlich/EUR
        /// entry is created only when the list is empty and the value is above zero. With an empty
        /// list and a null or zero value, only the payment mode changes.
        /// </summary>
        public static void SetBuzRenteVorgabewert(Decimal? _buzVorgabe, BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            if (_produkt == null) return;

            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hauptversicherung = _produkt.GetHauptVersicherung();
            List<BT_ArbeitskraftAbsicherung> buzListe = _produkt.GetArbeitskraftAbsicherungen(_alleBuzAuspraegungen, _person);
            if (buzListe == null || buzListe.Count == 0) return;

            foreach (BT_ArbeitskraftAbsicherung buz in buzListe.Where(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))
            {
                if (buz.VersicherungssummeOderLeistung.Count == 0)
                {
                    if ((_buzVorgabe ?? 0) > 0)
                    {
                        buz.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung { Werteinheit = BT_ST_Werteinheit.EuroMonatlich, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR });
                    }
                }
                // Payment mode and Zahlweise are copied from the main insurance on every call,
                // even when no value is written.
                buz.GewuenschteZahlungsweise = hauptversicherung.GewuenschteZahlungsweise;
                buz.SetZahlweise(hauptversicherung.GetZahlweise());

                BT_VersicherungssummeOderLeistung vsol = buz.VersicherungssummeOderLeistung.FirstOrDefault();
                if (vsol != null)
                {
                    vsol.Wert = _buzVorgabe;
                    // The payout mode is forced to monthly whenever a value is written, including
                    // when the value is null.
                    vsol.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                    // A new entry is created with unit and currency already set. A null value
                    // resets them; a non-null value on an existing entry keeps the unit that was
                    // already there.
                    if (vsol.Wert == null)
                    {
                        vsol.Werteinheit = BT_ST_Werteinheit.EuroMonatlich;
                        vsol.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first entry of the first pension-type BUZ, the same entry
        /// SetBuzRenteVorgabewert writes, so a set value reads back here. Returns null if there is
        /// no such BUZ or entry.
        /// </summary>
        public static Decimal? GetBuzRenteVorgabewert(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            BT_ArbeitskraftAbsicherung buzRente = _produkt.GetArbeitskraftAbsicherungen(_alleBuzAuspraegungen, _person).FirstOrDefault(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            if (buzRente == null || buzRente.VersicherungssummeOderLeistung == null)
                return null;

            BT_VersicherungssummeOderLeistung vsol = buzRente.VersicherungssummeOderLeistung.FirstOrDefault();
            if (vsol == null)
                return null;

            return vsol.Wert;
        }

        #endregion

    }
}
