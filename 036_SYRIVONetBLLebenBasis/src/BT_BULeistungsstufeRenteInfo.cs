/*
 * Offers, writes and reads back the benefit level of the first Rente-type coverage, keyed by
 * "keine", "garantiert" or "abgekuerzt". Liste builds the allowed options for a product and adds
 * to or replaces the messages in the caller's list. FuelleBiPro writes a chosen key into that
 * coverage: "garantiert" is stored as a progressive increase and the name "Rd", "abgekuerzt" as a
 * deviating benefit duration and the name "Ra". Create reads these markers back into a key.
 * GetBuzEndalterLeistungsstufe and SetBuzEndalterLeistungsstufe convert between an end age and the
 * years of that deviating duration. Every method looks the coverage up again from the product, so
 * they share no state besides the product itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Standardinformationen für BU-Leistungsstufen
    /// </summary>
    public class BT_BULeistungsstufeRenteInfo : BT_InfoBasis
    {
        /// <summary>
        /// Konstruktor (Privat)
        /// </summary>
        /// <param name="_text">Anzuzeigender Text</param>
        BT_BULeistungsstufeRenteInfo(string _text)
            : base(_text) {}

        ///<summary>
        /// Rente ohne Zusatzoption
        ///</summary>
        public const string Keine = "keine";

        ///<summary>
        /// Rente Ra
        ///</summary>
        public const string Garantiert = "garantiert";

        ///<summary>
        /// Rente Rd
        ///</summary>
        public const string Abgekuerzt = "abgekuerzt";

        /// <summary>
        /// Liste der Standardinformationen für BU-Leistungsstufen
        /// </summary>
        /// <param name="_produkt">Das Produkt</param>
        /// <param name="_person">Die Person</param>
        /// <param name="_berufKriterien">Berufskriterien</param>
        /// <param name="_karenzZeit">Die Karenzzeit</param>
        /// <param name="_alleBuzAuspraegungen">Der Bereich Ausprägung</param>
        /// <param name="_zvsErlaubt">Die aktuell erlaubten ZVS Zusatzoptionen</param>
        /// <param name="_meldungen">Die Meldungen</param>
        /// <param name="_istBUKompass">true, wenn BUKompass aktiv ist</param>
        /// <param name="_aktuellerBenutzer">Der aktuelle Benutzer</param>
        /// <returns>Liste</returns>
        public static List<BT_AuswahlEintrag<string>> Liste(
            BT_Produkt _produkt,
            BT_Person _person,
            BT_Berufkriterien _berufKriterien,
            int? _karenzZeit,
            List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen,
            List<BT_AuswahlEintrag<string>> _zvsErlaubt,
            List<IBT_Meldung> _meldungen, 
            bool _istBUKompass,
            IBT_Benutzer _aktuellerBenutzer)
        {
            // Built anew on each call; the Remove for Basisrente gets this same instance back, so
            // it finds it.
            var _leistungsstufeRenteOhne = new BT_AuswahlEintrag<string>(Keine, "Keine");
            var _leistungsstufeRenteGarantiert = new BT_AuswahlEintrag<string>(Garantiert, "Garantierte Rentensteigerung");
            var _leistungsstufeRenteAbgekuerzt = new BT_AuswahlEintrag<string>(Abgekuerzt, "Gegenüber Versicherungsdauer verlängerte Leistungsdauer");

            var _meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            // A missing main insurance returns null rather than an empty list.
            BT_Elementarprodukt _hv = _produkt.GetHauptVersicherung();
            
            if (_hv == null)
                return null;
            
            var _leistungsstufenRente = new List<BT_AuswahlEintrag<string>>();
            // garantierte Rentensteigerung bei Pension
            bool istPensionMitGarantierteRentensteigerungBolz = _produkt.IstPensionszusage() && _produkt.HatBolz() && _hv.HatGarantierteRentensteigerung();
            if (!istPensionMitGarantierteRentensteigerungBolz)
                {
                    _leistungsstufenRente.Add(_leistungsstufeRenteOhne);
                }

            // A positive waiting period adds a hint and returns early with at most "Keine", so
            // neither the Rd nor the Ra check runs; null or 0 continues.
            if (_karenzZeit != null && _karenzZeit > 0)
            {
                _meldungen.Add(
                    _meldungsFactory.GetBT_Meldung(
                        BT_ST_Meldungsart.Ausrufezeichen,
                        BT_ST_Meldung.NichtVollstaendig,
                        Properties.Resources.HinweisEinschraenkungKarenzzeit));

                return _leistungsstufenRente;
            }

            // Decides whether the guaranteed option is offered; it also receives the message list.
            var _garantierteRentensteigerungErlaubt = BT_ZVS_BuzRd.BuzRdErlaubt(
                        _produkt, 
                        _person, _alleBuzAuspraegungen, 
                        _zvsErlaubt, 
                        _meldungen,
                        _istBUKompass);

            if (_garantierteRentensteigerungErlaubt)
            {
                _leistungsstufenRente.Add(_leistungsstufeRenteGarantiert);
            }

            // For Basisrente the guaranteed option is taken out again unless the current
            // occupation clause is the Komfort one; a null clause info keeps it.
            if (_produkt.IstBasisRente())
            {
                // Spezialregelung für Basisrente
                var _berufsklauselInfoAktuell = BT_BULeistungsumfangInfo.Create(_produkt, _person);

                if (_berufsklauselInfoAktuell != null &&
                    BT_BULeistungsumfangInfo.Komfort.Schluessel != _berufsklauselInfoAktuell.Schluessel)
                {
                    _leistungsstufenRente.Remove(_leistungsstufeRenteGarantiert);
                }
            }

            // Runs whatever the Rd result was, so both options can be offered together.
            var _abgekuerzteLeistungsdauerErlaubt = BT_ZVS_BuzRa.BuzRaErlaubt(
                  _produkt,
                  _person,
                  _alleBuzAuspraegungen,
                  _zvsErlaubt,
                  _meldungen,
                  _aktuellerBenutzer);

            if (_abgekuerzteLeistungsdauerErlaubt)
            {
                _leistungsstufenRente.Add(_leistungsstufeRenteAbgekuerzt);
            }

            // In the pension case an empty list would leave no choice, so a blank placeholder
            // entry is added and every gathered message is replaced by a single one.
            if (istPensionMitGarantierteRentensteigerungBolz == true && _leistungsstufenRente.Count == 0)
            {
                _leistungsstufenRente.Add(new BT_AuswahlEintrag<string>());
                _meldungen.Clear();
                _meldungen.Add(_meldungsFactory.GetBT_Meldung(
                    BT_ST_Meldungsart.Ausrufezeichen,
                    null,
                    "Die garantierte Rentensteigerung der HV und der BUZ müssen übereinstimmen. In der gewählten Konstellation ist aber kein Rd erlaubt. Bitte entfernen Sie zum Einschluss einer BUZ die garantierte Rentensteigerung der HV."));
            }
            else if (!_garantierteRentensteigerungErlaubt && !_abgekuerzteLeistungsdauerErlaubt && _meldungen.Count > 0)
            { 
                // Only when some message was gathered are they all replaced by one summary; with
                // no messages nothing is added.
                _meldungen.Clear();
                _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Ausrufezeichen, BT_ST_Meldung.ErreichtNicht, "Ra und Rd können nicht abgeschlossen werden."));
            }

            // Can hold just "Keine", or nothing at all, without any message being added.
            return _leistungsstufenRente;
        }

        /// <summary>
        /// Leistungsstufe (Ra/Rd) der Daten-Repräsentation hinzufügen
        /// </summary>
        /// <param name="_wert">Wert der Combobox</param>
        /// <param name="_lebenProdukt">Produkt</param>
        /// <param name="_person">Die Person</param>
        /// <param name="_auspraegung">Der Bereich Ausprägung</param>
        public static void FuelleBiPro(string _wert, BT_Produkt _lebenProdukt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
        {
            // The person is not checked here; it is passed on to the coverage lookup.
            if(_lebenProdukt == null || _auspraegung == null)
                return;

            // Only the first Rente-type coverage is changed, the same one Create reads.
            var _buz = _lebenProdukt.GetArbeitskraftAbsicherungen(_auspraegung, _person)
                .FirstOrDefault(_eintrag => _eintrag.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

            if (_buz == null)
                return;

            // The null-conditional makes this null when the coverage has no entry list at all.
            var _vsol = _buz.VersicherungssummeOderLeistung?.FirstOrDefault(_eintrag =>
                                                                         _eintrag.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente &&
                                                                         _eintrag.Werteinheit == BT_ST_Werteinheit.Auszahlung &&
                                                                         _eintrag.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
            // A new entry is only made for a non-empty key, and it is added to the coverage only
            // if its list exists.
            if (_vsol == null && _wert != null && !String.IsNullOrEmpty(_wert))
            {
                _vsol = NeuesVsoLObjekt;
                if (_buz.VersicherungssummeOderLeistung != null)
                    _buz.VersicherungssummeOderLeistung.Add(_vsol);
            }

            // Any key other than the two constants, including null and "keine", takes the default
            // branch.
            switch (_wert)
            {
                case Garantiert:
                    // Without an entry the name and durations stay as they were.
                    if (_vsol == null)
                        return;

                    // Seeds a yearly progressive increase with value 1 when no progressive
                    // increase exists yet.
                    if (!_vsol.GarantierteErhoehung.Any(_eintrag => _eintrag.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01))
                        _vsol.GarantierteErhoehung.Add(new BT_Dynamik
                        {
                            ArtID = BT_EnumDynamikBasis.ProgressiveDynamik_01,
                            Frequenz = BT_EnumFrequenzBasis.jaehrlich,
                            Wert = 1
                        });

                    // A progressive increase exists at this point.
                    BT_Dynamik _dynamik = _vsol.GarantierteErhoehung.FirstOrDefault(_eintrag => _eintrag.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01);

                    // An existing progressive entry with a null value is also set to 1, because
                    // Create only counts entries with a value.
                    if (_dynamik.Wert == null)
                        _dynamik.Wert = 1;

                    // Clearing the deviating duration is what lets Create return Garantiert, since
                    // it checks for that duration being null.
                    if (_vsol.Dauer != null)
                        _vsol.Dauer.LaufzeitJahre = null;

                    _buz.AbweichendeLeistungsdauer = null;
                    _buz.Bezeichnung = "Rd";
                    break;

                case Abgekuerzt:
                    // The deviating duration is created before the end age is set, and the name is
                    // set before the entry check, so both hold even when no entry exists.
                    if (_buz.AbweichendeLeistungsdauer == null)
                        _buz.AbweichendeLeistungsdauer = new BT_Dauer();

                    // Recomputes the duration for end age 67; if the birth date or start date is
                    // missing it leaves the years null, and Create then reads this as Keine.
                    SetBuzEndalterLeistungsstufe(67, _lebenProdukt, _person, _auspraegung);
                    _buz.Bezeichnung = "Ra";

                    if (_vsol == null)
                        return;
                    // Clears the entry's own duration.
                    _vsol.Dauer = null;

                    // Removing every progressive increase stops Create from reading the coverage
                    // as Garantiert.
                    _buz.VersicherungssummeOderLeistung.Where(x => x.GarantierteErhoehung != null).ToList().ForEach(x => x.GarantierteErhoehung.RemoveAll(y => y.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01));
                    break;

                default:
                    // Strips the progressive increases and the term years from every entry, then
                    // removes the deviating duration, so Create returns Keine.
                    _buz.VersicherungssummeOderLeistung.Where(x => x.GarantierteErhoehung != null).ToList().ForEach(x => x.GarantierteErhoehung.RemoveAll(y => y.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01));
                    _buz.VersicherungssummeOderLeistung.Where(x => x.Dauer != null).ToList().ForEach(x => x.Dauer.LaufzeitJahre = null);
                    _buz.AbweichendeLeistungsdauer = null;
                    _buz.Bezeichnung = "R";
                    break;
            }
        }

        /// <summary>
        /// Erfragt die Leistungsstufe (Ra/Rd)
        /// </summary>
        /// <param name="_produkt">Produkt</param>
        /// <param name="_person">Die Person</param>
        /// <param name="_auspraegung">Der Bereich Ausprägung</param>
        /// <returns>Die ausgewählte Leistungsstufe (Ra/Rd). Falls _lebenProdukt null ist, wird null geliefert.</returns>
        public static string Create(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
        {
            // A null product or characteristic list returns null, not Keine.
            if(_produkt == null || _auspraegung == null)
                return null;

            var _buz = _produkt.GetArbeitskraftAbsicherungen(_auspraegung, _person).FirstOrDefault(_eintrag => _eintrag.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

            if (_buz == null)
                return null;
            
            if (_buz.VersicherungssummeOderLeistung != null && _buz.VersicherungssummeOderLeistung.Count > 0)
            {
                // Matches a guaranteed-rent entry with a progressive increase that has a value, as
                // FuelleBiPro writes for Garantiert.
                var _vsol = _buz.VersicherungssummeOderLeistung
                    .FirstOrDefault(_eintrag => _eintrag.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente &&
                                             _eintrag.GarantierteErhoehung.Any(_dynamik => _dynamik.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01 &&
                                                                                        _dynamik.Wert != null));

                // Checked first, but only without a deviating duration, so a coverage that has one
                // is never read as Garantiert.
                if (_buz.AbweichendeLeistungsdauer == null && _vsol != null)
                {
                    return Garantiert;
                }

                if (_buz.AbweichendeLeistungsdauer != null)
                {
                    // Only null years fall back to Keine; years set to 0, as
                    // SetBuzEndalterLeistungsstufe does for a null end age, still read as
                    // Abgekuerzt.
                    if (_buz.AbweichendeLeistungsdauer.LaufzeitJahre != null)
                    {
                        return Abgekuerzt;
                    }
                }
            }

            // Also returned when the coverage has no entries.
            return Keine;
        }

        /// <summary>
        /// Erfragt das Leistungsende der Rentenleistung (wenn Abgekürzt) der BU
        /// </summary>
        /// <param name="_produkt">Produkt</param>
        /// <param name="_person">Die Person</param>
        /// <param name="_auspraegung">Der Bereich Ausprägung</param>
        /// <returns>Leistungsende der Rentenleistung (wenn Abgekürzt) der BU. Falls _lebenProdukt null ist, wird null geliefert.</returns>
        public static int? GetBuzEndalterLeistungsstufe(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
        {
            // Unlike Create, a null person returns null too.
            if (_produkt == null || _person == null || _auspraegung == null)
                return null;

            var _buz = _produkt.GetArbeitskraftAbsicherungen(_auspraegung, _person)
                .FirstOrDefault(_eintrag => _eintrag.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

            // Without a deviating duration there is no end age to report.
            if (_buz == null || _buz.AbweichendeLeistungsdauer == null)
                return null;

            if (!_person.Geburtsdatum_DateTime.HasValue || !_produkt.Beginn_DateTime.HasValue)
                return null;

            // End date is the product start plus the duration's years, then its months; the age at
            // that date is the result.
            DateTime endDatum = _produkt.Beginn_DateTime.Value;

            if (_buz.AbweichendeLeistungsdauer.LaufzeitJahre != null)
                endDatum = endDatum.AddYears((int)_buz.AbweichendeLeistungsdauer.LaufzeitJahre);

            if (_buz.AbweichendeLeistungsdauer.LaufzeitMonate != null)
                endDatum = endDatum.AddMonths((int)_buz.AbweichendeLeistungsdauer.LaufzeitMonate);

            return BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, endDatum);
        }

        /// <summary>
        /// Setzt die die Leistungsstufe (Ra/Rd/R) der BU
        /// </summary>
        /// <param name="_endalter"> die Leistungsstufe (Ra/Rd/R), falls im Produkt ungesetzt, darf es auf null gesetzt werden</param>
        /// <param name="_produkt">Produkt</param>
        /// <param name="_person">Die Person</param>
        /// <param name="_auspraegung">Der Bereich Ausprägung</param>
        public static void SetBuzEndalterLeistungsstufe(int? _endalter, BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegung)
        {
            if (_produkt == null || _person == null || _auspraegung == null)
                return;

            var _buz = _produkt.GetArbeitskraftAbsicherungen(_auspraegung, _person).FirstOrDefault(_eintrag => _eintrag.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

            if (_buz == null)
                return;

            // A null end age sets the years of an existing duration to 0 and keeps the duration;
            // none is created.
            if (_endalter == null)
            {
                if(_buz.AbweichendeLeistungsdauer != null)
                    _buz.AbweichendeLeistungsdauer.LaufzeitJahre = 0;
                return;
            }

            // Created before the date check, so missing dates leave an empty duration behind.
            if (_buz.AbweichendeLeistungsdauer == null)
                _buz.AbweichendeLeistungsdauer = new BT_Dauer();

            if (_person.Geburtsdatum_DateTime == null || _produkt.Beginn_DateTime == null)
                return;

            var _endDatum = _produkt.Beginn_DateTime.Value;
            // The product's months are copied into the deviating duration and added to the start;
            // otherwise its months are cleared.
            if (_produkt.Dauer != null && _produkt.Dauer.LaufzeitMonate != null)
            {
                _buz.AbweichendeLeistungsdauer.LaufzeitMonate = (int)_produkt.Dauer.LaufzeitMonate;
                _endDatum = _endDatum.AddMonths((int)_buz.AbweichendeLeistungsdauer.LaufzeitMonate);
            }
            else
            {
                _buz.AbweichendeLeistungsdauer.LaufzeitMonate = null;
            }
            int _alterZumEndtermin = BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, _endDatum);
            // Years are the target end age minus the age at that date; e.g. age 45 there with end
            // age 67 gives 22, which GetBuzEndalterLeistungsstufe then adds back. If the age there
            // is above the target, e.g. 70 against 67, the years come out as -3.
            _buz.AbweichendeLeistungsdauer.LaufzeitJahre = (int)_endalter - _alterZumEndtermin;
        }

        /// <summary>
        /// Returns a fresh entry on every access, built with the same three criteria FuelleBiPro
        /// searches by, so a later call finds it.
        /// </summary>
        private static BT_VersicherungssummeOderLeistung NeuesVsoLObjekt
        {
            get
            {
                return new BT_VersicherungssummeOderLeistung
                {
                    ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente ,
                    Werteinheit = BT_ST_Werteinheit.Auszahlung ,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
                };
            }
        }
    }
}
