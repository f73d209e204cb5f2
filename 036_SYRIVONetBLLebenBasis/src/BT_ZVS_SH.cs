/*
 * Validates, creates, edits and removes the SH rider ("SchnellHilfe") on a life product for an
 * insured person. Static helpers check whether SH may be added, add it to the product's
 * Elementarprodukt list as a capital rider, set its benefit kind, preset value and end age, and
 * delete it again. Each benefit entry of the rider is tied to a calculation preset in the
 * product's VorgabeBerechnung list through the entry's ObjektID. That ID is created by
 * SetVorgabeBerechnung and later used by LoescheSH to find the preset to remove. An instance looks
 * up the SH riders of VP and MVP once, in the constructor. Its correction methods then clamp the
 * preset value into the min/max sums and align the rider's duration with the person's pension
 * rider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Instance state is per product: the SH riders of VP and MVP and their sum bounds. VP, MVP,
    /// Lebenprodukt and AktuellerBenutzer are inherited from BT_LebenPruefung.
    /// </summary>
    public class BT_ZVS_SH : BT_LebenPruefung
    {
        /// <summary>
        /// Used as the key looked up in the allowed-riders list and as the Bezeichnung of every SH
        /// rider created or reshaped here.
        /// </summary>
        public const string Tarifbezeichnung = "SH";
        /// <summary>
        /// Joined with Tarifbezeichnung and the person suffix to form the field label in correction
        /// messages.
        /// </summary>
        public const string Feldtext = "SchnellHilfe-Zusatzversicherung";

        #region Felder

        //MinWert= Mindestversicherungssumme / MaxWert = Maximalversicherungssumme
        public decimal? MinWertVP { get; set; }
        /// <summary>
        /// Filled in the constructor from MaxSummeSH. It therefore depends on the rights of the
        /// current user, not on the product.
        /// </summary>
        public decimal? MaxWertVP { get; set; }
        //MinProzent= Mindestprozentwert / MaxProzent = Maximalprozentwert
        public decimal? MinProzentwertVP { get; set; }
        public decimal? MaxProzentwertVP { get; set; }
        //MinWert= Mindestversicherungssumme / MaxWert = Maximalversicherungssumme
        public decimal? MinWertMVP { get; set; }
        /// <summary>
        /// Set in the constructor even when there is no MVP. It only matters when SHMVP exists.
        /// </summary>
        public decimal? MaxWertMVP { get; set; }
        //MinProzent= Mindestprozentwert / MaxProzent = Maximalprozentwert
        public decimal? MinProzentwertMVP { get; set; }
        public decimal? MaxProzentwertMVP { get; set; }

        /// <summary>
        /// SH rider of VP found by GetSchnellHilfeSH. It is null when VP has none, and the
        /// correction methods then do nothing.
        /// </summary>
        public BT_ArbeitskraftAbsicherung SHVP { get; set; }
        /// <summary>
        /// Stays null when the product has no MVP, because the constructor skips the lookup.
        /// </summary>
        public BT_ArbeitskraftAbsicherung SHMVP { get; set; }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_tarifBegrenzungen"></param>
        /// <param name="_aktuellerBenutzer"></param>
        /// <param name="_partnerListe"></param>
        /// <param name="_modul"></param>
        public BT_ZVS_SH(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Global.Version.Modul _modul) : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            //VP
            SHVP = Lebenprodukt.GetSchnellHilfeSH(VP);
            // Without an MVP the rider lookup is skipped, so the MVP correction methods later
            // return false.
            if (MVP != null)
                SHMVP = Lebenprodukt.GetSchnellHilfeSH(MVP);
            // VP and MVP get the same bounds. Without the L_SHbis60000 right they are 5000..30000;
            // with it they are 5000..60000.
            MinWertVP = MinSummeSH();
            MaxWertVP = MaxSummeSH(AktuellerBenutzer);
            MinWertMVP = MinSummeSH();
            MaxWertMVP = MaxSummeSH(AktuellerBenutzer);
        }

        #endregion

        #region zvs SH

        /// <summary>
        /// Gibt die minimale Versicherungssumme für ein Schnellhilfe-Zusatzversicherung zurück.
        /// </summary>
        /// <returns></returns>
        public static decimal MinSummeSH()
        {
            // Fixed lower bound, independent of user and product. KorrekturVorgabeWertProPerson
            // uses it as the fallback when no preset value is set.
            return 5000;
        }

        /// <summary>
        /// Gibt die maximale Versicherungssumme für ein Schnellhilfe-Zusatzversicherung abhängig vom angemeldeten Benutzer zurück.
        /// </summary>
        /// <param name="_aktuellerBenutzer"></param>
        /// <returns></returns>
        public static decimal MaxSummeSH(IBT_Benutzer _aktuellerBenutzer)
        {
            // A null user gets the lower cap of 30000. Only a user holding L_SHbis60000 reaches
            // 60000.
            if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_SHbis60000))
                return 60000;
            return 30000;
        }

        #endregion

        #region SHErlaubt

        /// <summary>
        /// Prüft, ob die ZVS SH (SchnellHilfe) für das Lebenprodukt, die ZVS Person verfügt.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <param name="_zvsErlaubt"></param>
        /// <param name="_alleBuzAuspraegungen"></param>
        /// <param name="_meldungen"></param>
        /// <param name="_istBUkompass"></param>
        /// <param name="_aktuellerBenutzer"></param>
        /// <returns></returns>
        public static bool SHErlaubt(BT_Produkt _lebenProdukt, BT_Person _person, List<BT_AuswahlEintrag<string>> _zvsErlaubt, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen, List<IBT_Meldung> _meldungen, bool _istBUkompass, bool _aktuellerBenutzer)
        {
            // For BUkompass the rider is refused silently: no message is added.
            if (_istBUkompass)
            {
                return false;
            }

            // Two reasons lead to the same tariff message. Either the allowed list lacks an "SH"
            // entry with a non-empty Wert, or the product has neither a BuzR for the person nor an
            // HV Arbeitskraftabsicherung.
            if (!_zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == Tarifbezeichnung && !string.IsNullOrEmpty(_eintrag.Wert)) || (!_lebenProdukt.HatBuzR(_alleBuzAuspraegungen, _person) && !_lebenProdukt.HatHvArbeitskraftAbsicherung()))
            {
                _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.L_2600, Resources.HinweisSHNichtErlaubtTarif));
                return false;
            }

            // When the bool parameter _aktuellerBenutzer is true, the check ends with false and no
            // message.
            if (_aktuellerBenutzer)
            {
                return false;
            }

            // An empty occupation passes this step. Only the two listed pupil/student occupations
            // are rejected.
            string _beruf = _person.GetBeruf();
            if (!string.IsNullOrEmpty(_beruf))
            {
                if (_beruf == BT_PersonBeruf.BerufSchueler || _beruf == BT_PersonBeruf.BerufStudentSchuelerBu)
                {
                    _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.L_2600, Resources.HinweisSHBeruf));
                    return false;
                }
            }

            // If no benefit-scope info can be built (null), this check passes. Only the
            // Erwerbsunfaehigkeit scope blocks SH.
            var _leisInfo = BT_BULeistungsumfangInfo.Create(_lebenProdukt, _person);
            if (_leisInfo != null && _leisInfo.Schluessel == BT_BULeistungsumfangInfo.Erwerbsunfaehigkeit.Schluessel)
            {
                _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.L_2600, Resources.HinweisSHNichtErlaubtEUZ));
                return false;
            }

            // This message text is inline rather than a resource, unlike the other refusals in
            // this method.
            var _meldung = "Bei Vereinbarung der 25/75 %-Klausel kann kein SH eingeschlossen werden.";

            // A main rider carrying the 25/75 % clause excludes SH. A product without such a rider
            // passes.
            var _hv = _lebenProdukt.GetArbeitskraftAbsicherungHV();
            if (_hv != null && _hv.Hat2575ProzentKlausel())
            {
                _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.L_2600, _meldung));
                return false;
            }
            // Each failed check adds at most one message and returns at once, so earlier checks
            // decide which message the caller sees. The list is appended to, never cleared.
            return true;
        }

        /// <summary>
        /// Prüft, ob die ZVS SH (SchnellHilfe) für ein HV-Rentenprodukt erlaubt ist.
        /// </summary>
        /// <param name="_zvsErlaubt"></param>
        /// <param name="_meldungen"></param>
        /// <returns></returns>
        public static bool SHErlaubtFuerHV(List<BT_AuswahlEintrag<string>> _zvsErlaubt, List<IBT_Meldung> _meldungen)
        {
            // Same tariff-list condition as the first part of SHErlaubt, without the product and
            // person checks that follow there.
            bool _erlaubtFuerHV = _zvsErlaubt.Any(
                                    _eintrag => _eintrag.Schluessel == Tarifbezeichnung 
                                        && !string.IsNullOrEmpty(_eintrag.Wert));

            if (!_erlaubtFuerHV)
            {
                _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler, 
                    BT_ST_Meldung.L_2600, 
                    Resources.HinweisSHNichtErlaubtTarif));
            }

            // The message is added only on refusal. The caller gets the same bool it would test.
            return _erlaubtFuerHV;
        }

        /// <summary>
        /// Erstellt das SH-Produkt und fügt es dem Tarif hinzu.
        /// </summary>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        /// <param name="_alleAuspraegungen"></param>
        public static void ErzeugeSH(BT_Produkt _lebenProdukt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen)
        {
            // Makes the call idempotent. If the person already has any DreadDisease_DD rider,
            // nothing is added or changed.
            var _sHEPs = _lebenProdukt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person);
            if (_sHEPs != null && _sHEPs.Count() > 0)
                return;

            // The new rider has no benefit entries yet. SetLeistung or SetVorgabewertSH add the
            // Sofortleistung entry and its preset later. Its surplus use is taken from the
            // existing waiver or pension rider, see GetUeberschussverwendungFuerSH.
            var _ep = new BT_ArbeitskraftAbsicherung
            {
                Art = BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital,
                Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD,
                VersichertePerson = new BT_VersichertePerson { PartnerID = _person.PartnerID },
                IstHauptversicherung = false,
                Produktgruppe = BT_ST_Produktgruppe.L_7,
                Bezeichnung = Tarifbezeichnung,
                UeberschussverwendungVorLeistung = GetUeberschussverwendungFuerSH(_lebenProdukt, _person),
                Beginn_DateTime = _lebenProdukt.Beginn_DateTime
            };

            _lebenProdukt.Elementarprodukt.Add(_ep);

            // A premium waiver is only set up for a BU-selbstständig product that is not Sgu, has
            // a payment mode other than L_Keine, and has no waiver for the person yet. Otherwise
            // the rider alone is added.
            if (!_lebenProdukt.IstBUSelbstaendig() || _lebenProdukt.IstSgu() || _lebenProdukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.L_Keine ||
                _lebenProdukt.GetBeitragsbefreiung(_person) != null)
            {
                return;
            }

            // After SetBTeilchen the waiver is looked up again. If one now exists, its surplus use
            // is set to Beitragsverrechnung_08 regardless of what SetBTeilchen chose.
            BT_BUVersicherungsSchutzInfo.SetBTeilchen(_lebenProdukt, _person, _alleAuspraegungen, false);
            var _beitragsbefreiung = _lebenProdukt.GetBeitragsbefreiung(_person);
            if (_beitragsbefreiung != null)
            {
                _beitragsbefreiung.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
            }
        }

        /// <summary>
        /// Priority order: the premium waiver's surplus use, then that of the first pension rider
        /// (R, Ra or Rd), then Beitragsverrechnung_08 when the person has neither.
        /// </summary>
        public static BT_EnumUeberschussverwendungBasis GetUeberschussverwendungFuerSH(BT_Produkt _produkt, BT_Person _person)
        {
            var _retVal = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
            var _bb = _produkt.GetBeitragsbefreiung(_person);
            if (_bb != null)
            {
                _retVal = _bb.UeberschussverwendungVorLeistung;
            }
            else
            {
                var _buz = _produkt.GetBuzRenteROderRaOderRd(_person);
                if(_buz != null)
                {
                    _retVal = _buz.UeberschussverwendungVorLeistung;
                }
            }
            return _retVal;    
        }

        /// <summary>
        /// Löscht die ZVS SH.
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        public static void LoescheSH(BT_Produkt _produkt, BT_Person _person)
        {
            // Missing product or person makes the call a no-op rather than an exception.
            if (_produkt == null)
            {
                return;
            }

            if (_person == null)
            {
                return;
            }

            //SH auslesen
            var _SH = _produkt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person);
            // A null rider list means no SH exists for the person, so nothing is removed.
            if (_SH == null)
            {
                return;
            }

            // The ObjektIDs are gathered before the riders leave the product, so their linked
            // presets can still be found afterwards.
            var _alleObjektIDs = new List<string>();

            foreach (var _sh in _SH)
            {
                // Entries with a blank ObjektID are skipped; SetVorgabeBerechnung gives every
                // entry it links to a preset a non-blank ID.
                var _objektIDs = _sh.VersicherungssummeOderLeistung.Where(_objekt => !string.IsNullOrWhiteSpace(_objekt.ObjektID)).ToList();
                foreach (var _objektID in _objektIDs)
                {
                    _alleObjektIDs.Add(_objektID.ObjektID);
                }

                _produkt.Elementarprodukt.Remove(_sh);
            }

            foreach (var vorgabeID in _alleObjektIDs)
            {
                // Only the first preset per ID is removed. SetVorgabeBerechnung adds a preset only
                // when none with that ID exists, so presets made there are unique per ID.
                var _vorgabeZuObjektID = _produkt.VorgabeBerechnung.FirstOrDefault(_vorgabe => _vorgabe.ReferenzAufObjektID == vorgabeID);
                if (_vorgabeZuObjektID != null)
                {
                    _produkt.VorgabeBerechnung.Remove(_vorgabeZuObjektID);
                }
            }
        }


        /// <summary>
        /// Erzeugt eine Liste mit allen ArtID aus dem Enum _ST_Versicherungssummeoderleistung, welche für die
        /// Zusatzversicherung SH zulässig sind. (lt. BiPRO 007.2.0.0 ist zu einem NVG von
        /// Beginn_DateTime gleich "SHBLeistungsartNvB_DateTime" nur eine Sofortleistung zulässig.
        /// <br />
        ///	
        /// Lt. SST darf als Leistungsart nur die Sofortleistung gewählt werden.
        /// </summary>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            // Offers one choice only. Its key is the Sofortleistung Wert as a string, the same
            // text SetLeistung compares against and GetLeistung returns.
            List<BT_AuswahlEintrag<string>> _eintraege = new List<BT_AuswahlEintrag<string>>();
            _eintraege.Add(new BT_AuswahlEintrag<string>(BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString(), "Kapital"));
            return _eintraege;
        }

        /// <summary>
        /// Builds a new list on each access, so callers may change it freely. A choice of 0 lies
        /// below MinSummeSH and would be raised to 5000 by KorrekturVorgabeWertProPerson.
        /// </summary>
        public static List<BT_AuswahlEintrag<decimal?>> ListeVorgabeWert
        {
            get
            {
                return new List<BT_AuswahlEintrag<decimal?>>()
                {
                    new BT_AuswahlEintrag<decimal?>(0m, "0"),
                    new BT_AuswahlEintrag<decimal?>(5000m, "5.000"),
                    new BT_AuswahlEintrag<decimal?>(15000m, "15.000"),
                    new BT_AuswahlEintrag<decimal?>(30000m, "30.000")
                };
            }
        }

        #endregion

        #region SetLeistung

        /// <summary>
        /// Setzt die BT_ArbeitskraftAbsicherung.VersicherungssummeOderLeistung.ArtID des Param SH auf die gewählte Param Text (SchnellHilfeSHText)
        /// </summary>
        /// <param name="_text"></param>
        /// <param name="_sh"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        public static void SetLeistung(string _text, BT_ArbeitskraftAbsicherung _sh, BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // A null rider or empty text leaves the product untouched, including its presets.
            if (_sh == null || string.IsNullOrEmpty(_text))
                return;

            // A rider without entries first gets a Sofortleistung entry with payment mode L_Keine,
            // so the lookup below finds something.
            if (_sh.VersicherungssummeOderLeistung.Count == 0)
            {
                _sh.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                {
                    ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung,
                    Auszahlungsweise = BT_ST_Zahlungsweise.L_Keine
                });
            }

            // Only Sofortleistung or GarantierteRente entries are handled. If the rider has
            // entries of other kinds only, no preset is touched.
            var _versSumme = _sh.VersicherungssummeOderLeistung.FirstOrDefault(_vSumme => _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung || _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            if (_versSumme == null)
                return;

            //SchnellHilfeZVS -> Sofortleistung
            if (_text == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString())
            {
                // Switching from GarantierteRente resets the payment mode and clears the value, so
                // an old pension amount does not carry over as a capital sum.
                if (_versSumme.ArtID != BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung)
                {
                    _versSumme.ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung;
                    _versSumme.Auszahlungsweise = BT_ST_Zahlungsweise.L_Keine;
                    _versSumme.Wert = null;
                }

                // Reshapes the rider as a capital SH even if it was set up otherwise, and
                // recomputes its surplus use.
                _sh.Art = BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital;
                _sh.Bezeichnung = Tarifbezeichnung;
                _sh.UeberschussverwendungVorLeistung = GetUeberschussverwendungFuerSH(_lebenProdukt, _person);

                // SH and SHB may not coexist for a person (see PruefeSHBSHRURUB), so choosing the
                // capital benefit drops the person's SHB rider.
                var _shb = _lebenProdukt.GetSchnellHilfeRenteSHB(_person);
                if (_shb != null)
                    _lebenProdukt.Elementarprodukt.Remove(_shb);
            }

            // Runs for any non-empty text, not only Sofortleistung. It keeps the preset's ArtID in
            // step with whatever kind the entry now has.
            SetVorgabeBerechnung(_versSumme, _lebenProdukt);
        }


        /// <summary>
        /// Gibt die BT_ArbeitskraftAbsicherung.VersicherungssummeOderLeistung.ArtID des Param SH als Text (SchnellHilfeSHText) zurück.
        /// </summary>
        /// <param name="_sh"></param>
        /// <returns></returns>
        public static string GetLeistung(BT_ArbeitskraftAbsicherung _sh)
        {
            // Null or empty benefit entries give null, meaning no benefit kind is chosen.
            if (_sh == null || _sh.VersicherungssummeOderLeistung == null || _sh.VersicherungssummeOderLeistung.Count == 0)
                return null;

            //SchnellHilfeZVS -> Sofortleistung
            if (_sh.VersicherungssummeOderLeistung.Any(_versSumme => _versSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung))
                return BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString();

            //SchnellHilfe2-ZVS -> GarantierteRente
            if (_sh.VersicherungssummeOderLeistung.Any(_versSumme => _versSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente))
                return BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente.Wert.ToString();
            return null;
        }

        #endregion

        #region VorgabeWertSH

        /// <summary>
        /// Setzt die BT_ArbeitskraftAbsicherung.VersicherungssummeOderLeistung.Wert des Param SH auf den Wert Param _wert (SchnellHilfeVorgabeWert)
        /// </summary>
        /// <param name="_wert"></param>
        /// <param name="_sh"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_buzen"></param>
        public static void SetVorgabewertSH(decimal? _wert, BT_ArbeitskraftAbsicherung _sh, BT_Produkt _lebenProdukt, List<BT_ArbeitskraftAbsicherung> _buzen)
        {
            // A null rider makes the call a no-op.
            if (_sh == null)
                return;

            // As in SetLeistung, a rider without entries first gets a Sofortleistung entry with
            // payment mode L_Keine.
            if (_sh.VersicherungssummeOderLeistung.Count == 0)
            {
                _sh.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                {
                    ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung,
                    Auszahlungsweise = BT_ST_Zahlungsweise.L_Keine
                });
            }

            if (_sh.VersicherungssummeOderLeistung.Count == 0)
                return;

            // Of several entries, the first Sofortleistung or GarantierteRente one receives the
            // value. Without such an entry nothing is written.
            var _versSumme = _sh.VersicherungssummeOderLeistung.FirstOrDefault(_vSumme => _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung || _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            if (_versSumme == null)
                return;

            //SchnellHilfe2-ZVS -> GarantierteRente
            if (_versSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente)
            {
                // For a risk life product the unit comes from the first Rente rider in _buzen. If
                // _buzen is null, the unit stays as it was.
                if (_lebenProdukt.IstRisikoLebensversicherung())
                {
                    if (_buzen != null)
                    {
                        // A rider list without a pension entry copies nothing. The unit and
                        // currency copied from the pension are then overwritten by the fixed
                        // currency set below.
                        var _buzSumme = _buzen.FirstOrDefault(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)?.VersicherungssummeOderLeistung.FirstOrDefault(_vSumme => _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);

                        if (_buzSumme != null)
                        {
                            _versSumme.Werteinheit = _buzSumme.Werteinheit;
                            _versSumme.Waehrung = _buzSumme.Waehrung;
                        }
                    }
                }
                else
                {
                    // A GarantierteRente entry on other products gets unit L_1, while a
                    // Sofortleistung entry gets L_3 below.
                    _versSumme.Werteinheit = BT_ST_Werteinheit.L_1;
                }
            }
            else
            {
                _versSumme.Werteinheit = BT_ST_Werteinheit.L_3;
            }
            // The currency is set to L_41 for every entry kind, after any value copied from the
            // pension rider.
            _versSumme.Waehrung = BT_ST_Waehrungsschluessel.L_41;
            // The value is stored unchecked, null included. Range limits are enforced only by
            // KorrekturVorgabeWertProPerson.
            _versSumme.Wert = _wert;

            // Makes sure the entry has an ObjektID and a matching preset, so LoescheSH can remove
            // both later.
            SetVorgabeBerechnung(_versSumme, _lebenProdukt);
        }

        private static void SetVorgabeBerechnung(BT_VersicherungssummeOderLeistung _vsol, BT_Produkt _lebenProdukt)
        {
            // The GUID is created only once. Later calls keep the ID and so find the same preset
            // instead of adding another.
            if (string.IsNullOrWhiteSpace(_vsol.ObjektID))
                _vsol.ObjektID = Guid.NewGuid().ToString();

            // An existing preset is reused, which keeps at most one preset per ObjektID.
            var _vorgabe = _lebenProdukt.VorgabeBerechnung.FirstOrDefault(_eintrag => _eintrag.ReferenzAufObjektID == _vsol.ObjektID);
            if (_vorgabe == null)
            {
                _vorgabe = new BT_VorgabeBerechnung
                {
                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
                    ReferenzAufObjektID = _vsol.ObjektID
                };

                _lebenProdukt.VorgabeBerechnung.Add(_vorgabe);
            }

            // Sofortleistung maps to GarantierteAblaufleistung and GarantierteRente to
            // GarantierteRente. Any other kind leaves the preset's ArtID unchanged.
            if (_vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung)
            {
                _vorgabe.ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung;
            }
            else if (_vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente)
            {
                _vorgabe.ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente;
            }
        }

        /// <summary>
        /// Gibt die BT_ArbeitskraftAbsicherung.VersicherungssummeOderLeistung.Wert des Param SH als BT_SchnellHilfeVorgabeWert zurück.
        /// </summary>
        /// <param name="_sh"></param>
        /// <returns></returns>
        public static decimal? GetVorgabewertSH(BT_ArbeitskraftAbsicherung _sh)
        {
            // Null here (no rider, no entries, or no value) makes KorrekturVorgabeWertProPerson
            // fill in the minimum sum.
            if (_sh == null || _sh.VersicherungssummeOderLeistung == null || _sh.VersicherungssummeOderLeistung.Count == 0)
                return null;

            var _versSumme = _sh.VersicherungssummeOderLeistung.FirstOrDefault(_vSumme => _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung || _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);

            if (_versSumme == null)
                return null;

            // Reads the same entry that SetVorgabewertSH writes: the first Sofortleistung or
            // GarantierteRente one.
            return _versSumme.Wert;
        }

        #endregion

        #region Endalter

        /// <summary>
        /// Setzt den Endalterwert des Param SH auf den übergebenen Param Wert.
        /// </summary>
        /// <param name="_wert"></param>
        /// <param name="_person"></param>
        /// <param name="_produkt"></param>
        /// <param name="_sh"></param>
        /// <param name="_aktualisiereEndalterEP"></param>
        public static void SetEndalter(int? _wert, BT_Person _person, BT_Produkt _produkt, BT_ArbeitskraftAbsicherung _sh, AktualisiereEndalterEP _aktualisiereEndalterEP)
        {
            // Without benefit entries neither the end age nor any duration is updated. The
            // delegate is not called either.
            if (_sh == null || _sh.VersicherungssummeOderLeistung == null || _sh.VersicherungssummeOderLeistung.Count == 0)
                return;

            //Endalter setzen
            _aktualisiereEndalterEP(_wert, _produkt, _sh);

            var _versSumme = _sh.VersicherungssummeOderLeistung.FirstOrDefault(_vSumme => _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung || _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            if (_versSumme == null)
                return;

            // Entries with a payment mode other than L_Keine take the rider's years and months.
            // Capital entries (L_Keine) lose any Dauer they had.
            if (_versSumme.Auszahlungsweise != BT_ST_Zahlungsweise.L_Keine)
            {
                if (_versSumme.Dauer == null)
                    _versSumme.Dauer = new BT_Dauer();

                // If the rider has no Dauer, a newly created entry Dauer stays empty and an
                // existing one keeps its old values.
                if (_sh.Dauer != null)
                {
                    _versSumme.Dauer.LaufzeitJahre = _sh.Dauer.LaufzeitJahre;
                    _versSumme.Dauer.LaufzeitMonate = _sh.Dauer.LaufzeitMonate;
                }
            }
            else
            {
                _versSumme.Dauer = null;
            }

        }

        #endregion

        #region Instanzenmethoden

        /// <summary>
        /// Korrigiert einen gegebenen Vorgabewert zutr. BT_SchnellHilfeVorgabeWert bzw. zutr. einen gegebenen Prozentwert zu SummeJahresBeitrag bezogen auf eine VP.
        /// </summary>
        /// <param name="_meldung"></param>
        /// <returns></returns>
        public bool KorrigiereSHVorgabewertBzwProzentwertVP(out IBT_Meldung _meldung)
        {
            // Returns true only when a value was changed, with _meldung holding the hint;
            // otherwise _meldung is null.
            IBT_Meldung _returnMeldung = null;
            if (KorrekturVorgabeWertProPerson(VP, out _meldung, SHVP, MinWertVP, MaxWertVP, Lebenprodukt))
            {

                return true;
            }

            _meldung = _returnMeldung;
            return false;
        }

        /// <summary>
        /// Korrigiert einen gegebenen Vorgabewert zutr. BT_SchnellHilfeVorgabeWert bzw. zutr. einen gegebenen Prozentwert zu SummeJahresBeitrag bezogen auf eine MVP.
        /// </summary>
        /// <param name="_meldung"></param>
        /// <returns></returns>
        public bool KorrigiereSHVorgabewertBzwProzentwertMVP(out IBT_Meldung _meldung)
        {
            // With no MVP the per-person check returns false, so this returns false with a null
            // message.
            IBT_Meldung _returnMeldung = null;
            if (KorrekturVorgabeWertProPerson(MVP, out _meldung, SHMVP, MinWertMVP, MaxWertMVP, Lebenprodukt))
            {
                return true;
            }

            _meldung = _returnMeldung;
            return false;
        }

        /// <summary>
        /// Prüft, ob der Vorgabewert bzw. Prozentwert in den gültigen Grenzen liegt
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_meldung"></param>
        /// <param name="_ep"></param>
        /// <param name="_minWert"></param>
        /// <param name="_maxWert"></param>
        /// <param name="_lebenprodukt"></param>
        /// <returns></returns>
        private bool KorrekturVorgabeWertProPerson(BT_Person _person, out IBT_Meldung _meldung, BT_ArbeitskraftAbsicherung _ep, decimal? _minWert, decimal? _maxWert, BT_Produkt _lebenprodukt)
        {
            // A missing person or rider yields false and a null message, so callers need not check
            // either beforehand.
            if (_person == null)
            {
                _meldung = null;
                return false;
            }

            var _returnMeldung = false;

            if (_ep != null)
            {
                var _zuPerson = PersonZusatz(_person);
                // Builds the label shown in the hint, for example "SchnellHilfe-Zusatzversicherung
                // SH" followed by the person suffix from PersonZusatz.
                var _feldtext = Feldtext + " " + Tarifbezeichnung + _zuPerson;
                var _vorgabewert = GetVorgabewertSH(_ep);

                // All scope values are used to gather every rider of the person. SetVorgabewertSH
                // needs this list to copy the unit from a pension rider.
                var _alleAuspraegungen = BT_BULeistungsumfangInfo.AlleAuspraegungen(_lebenprodukt).ToList();

                // A missing value is filled with the minimum. For example, with bounds 5000..30000
                // an unset value becomes 5000.
                if (!_vorgabewert.HasValue)
                {
                    SetVorgabewertSH(_minWert, _ep, _lebenprodukt, _lebenprodukt.GetArbeitskraftAbsicherungen(_alleAuspraegungen, _person));
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(string.Format(Resources.HinweisKorrekturEUR, _feldtext, _minWert));
                    return true;
                }

                // Lifted comparisons on nullables are false when either side is null, so a null
                // bound disables that side. For example, 2000 is raised to 5000.
                if (_vorgabewert < _minWert && _vorgabewert.HasValue && _minWert.HasValue)
                {
                    SetVorgabewertSH(_minWert, _ep, _lebenprodukt, _lebenprodukt.GetArbeitskraftAbsicherungen(_alleAuspraegungen, _person));
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(string.Format(Resources.HinweisKorrekturEUR, _feldtext, _minWert));
                    return true;
                }

                // Only one correction happens per call. With bounds 5000..30000, 45000 becomes
                // 30000; with the 60000 right it stays. 15000 passes unchanged and the method
                // returns false.
                if (_vorgabewert > _maxWert && _vorgabewert.HasValue && _maxWert.HasValue)
                {
                    SetVorgabewertSH(_maxWert, _ep, _lebenprodukt, _lebenprodukt.GetArbeitskraftAbsicherungen(_alleAuspraegungen, _person));
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(string.Format(Resources.HinweisKorrekturEUR, _feldtext, _maxWert));
                    return true;
                }
            }
            _meldung = null;
            return _returnMeldung;
        }

        /// <summary>
        /// Callback type for SetEndalter, so end-age handling for the rider is supplied by the
        /// caller.
        /// </summary>
        public delegate void AktualisiereEndalterEP(int? _endalter, BT_Produkt _lebenProdukt, BT_Elementarprodukt _ep);

        #endregion

        #region MinEndalterSH,MaxEndalterSH

        /// <summary>
        /// Gibt den minimalen SH Endalter anhand des Param HV.ProduktbausteinVorgesehenesEndeDatum zurück.
        /// </summary>
        /// <param name="_hv"></param>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static int? MinEndalterSH(BT_Elementarprodukt _hv, BT_Person _person)
        {
            // Throws explicitly when the main rider has no begin date, because the person's age is
            // computed at that date.
            if (_hv.Beginn_DateTime == null)
            {
                throw new System.NullReferenceException("MinEndalterSH benötigt ein gültiges Beginndatum der hv");
            }

            //SchnellEndalter berechnen
            int? _schnellendalter = 14;
            var _personendalter = _person.Lebensalter(_hv.Beginn_DateTime.Value);
            if (_schnellendalter < _personendalter + 1)
            {
                _schnellendalter = _personendalter + 1;
            }

            return _schnellendalter;
        }

        /// <summary>
        /// Gibt den maximalen SH Endalter anhand des Param ZV.VpLaufDaten.MVP.HV.ProduktbausteinVorgesehenesEndeDatum zurück.
        /// </summary>
        /// <param name="_aktuellerBenutzer"></param>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static int? MaxEndalterSH(IBT_Benutzer _aktuellerBenutzer, BT_Produkt _produkt, BT_Person _person)
        {
            // Throws when the product has no main rider or the main rider has no expiry date.
            var _hv = _produkt.GetHauptVersicherung();
            if (_hv == null)
            {
                throw new System.NullReferenceException("MaxEndalterSH benötigt eine gültige hv");
            }

            if (_hv.Ablauf_DateTime == null)
            {
                throw new System.NullReferenceException("MaxEndalterSH benötigt ein gültiges Ablaufdatum der hv");
            }

            // The cap starts at 67, or 70 with the L_BAFinGrenzen right. It is then lowered to the
            // person's age at main-rider expiry when that age is smaller.
            int? _schnellendalter = 67;
            if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAFinGrenzen))
            {
                _schnellendalter = 70;
            }
            var _personendalter = _person.Lebensalter(_hv.Ablauf_DateTime.Value);
            if (_personendalter < _schnellendalter)
            {
                _schnellendalter = _personendalter;
            }

            // A pension rider (R, Ra or Rd) lowers the cap further. For example, cap 67, age 65 at
            // main expiry and 60 at pension expiry gives 60. A pension rider without expiry
            // throws.
            var _buz = _produkt.GetBuzRenteROderRaOderRd(_person);

            if (_buz != null)
            {
                if (_buz.Ablauf_DateTime == null)
                {
                    throw new System.NullReferenceException("MaxEndalterSH benötigt ein gültiges Ablaufdatum der BUZ");
                }
                _personendalter = _person.Lebensalter(_buz.Ablauf_DateTime.Value);
                if (_personendalter < _schnellendalter)
                {
                    _schnellendalter = _personendalter;
                }
            }

            return _schnellendalter;
        }

        #endregion

        #region Statische Methoden

        /// <summary>
        /// Prüft das Produkt nach der Tarifkombination SH und/ oder SHB(R)  mit der Kombination UB(R).
        /// </summary>
        /// <returns></returns>
        public static IBT_Meldung PruefeSHBSHRURUB(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Null product, person or main rider yields null, the same result as "no conflict".
            if (_lebenProdukt == null)
            {
                return null;
            }

            if (_person == null)
            {
                return null;
            }

            var _hv = _lebenProdukt.GetHauptVersicherung();
            if (_hv == null)
            {
                return null;
            }

            bool _gibtEsSHVonPerson = (_lebenProdukt.GetSchnellHilfeSH(_person) != null);
            bool _gibtEsSHBVonPerson = (_lebenProdukt.GetSchnellHilfeRenteSHB(_person) != null);
            bool _gibtEsSHRVonPerson = (_lebenProdukt.GetSchnellHilfeRenteSHR(_person) != null);

            // SH together with SHB or SHR is rejected for every main tariff. Only the first
            // conflict found is returned.
            if (_gibtEsSHVonPerson && (_gibtEsSHBVonPerson || _gibtEsSHRVonPerson))
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.L_0, BT_ST_Meldung.L_0, "Ungültige ZVS-Tarifkombination. SH und SHB/SHR dürfen nicht gleichzeitig abgeschlossen werden!");
            }

            // The accident-rider rules apply only when the main rider is SBU and not SGU. There,
            // SH and SHB/SHR each conflict with UB or UR.
            if (_hv.IstSbu() && !_hv.IstSgu())
            {
                bool _gibtEsUnfallbeitragsbefreiungVonPerson = (_lebenProdukt.GetUnfallbeitragsbefreiungUB(_person) != null);
                bool _gibtEsUnfallrenteVonPerson = (_lebenProdukt.GetUnfallrenteUR(_person) != null);

                if (_gibtEsSHVonPerson && (_gibtEsUnfallbeitragsbefreiungVonPerson || _gibtEsUnfallrenteVonPerson))
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.L_0, BT_ST_Meldung.L_0, "Beim Tarif SBU dürfen SH und UB bzw. UR nicht gleichzeitig eingeschlossen werden.");
                }

                if ((_gibtEsSHBVonPerson || _gibtEsSHRVonPerson) && (_gibtEsUnfallbeitragsbefreiungVonPerson || _gibtEsUnfallrenteVonPerson))
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.L_0, BT_ST_Meldung.L_0, "Beim Tarif SBU dürfen SHB bzw. SHR und UB bzw. UR nicht gleichzeitig eingeschlossen werden.");
                }
            }

            return null;
        }

        #endregion

        #region KorrigiereDauerSHGegenUeberBuzRenteVP,KorrigiereDauerSHGegenUeberBuzRenteMVP

        /// <summary>
        /// Korrigiert die Dauer der SH gegen über allen vorhandenen Rentenarten einer VP.
        /// </summary>
        /// <param name="_meldung"></param>
        /// <returns></returns>
        public bool KorrigiereDauerSHGegenUeberBuzRenteVP(out IBT_Meldung _meldung)
        {
            // Returns true with the hint when VP's SH duration was adjusted; otherwise false with
            // a null message.
            IBT_Meldung _returnMeldung = null;
            if (KorrigiereDauerSHGegenUeberBuzRenteProPerson(out _meldung, VP, SHVP))
            {

                return true;
            }

            _meldung = _returnMeldung;
            return false;
        }

        /// <summary>
        /// Korrigiert die Dauer der SH gegen über allen vorhandenen Rentenarten einer MVP.
        /// </summary>
        /// <param name="_meldung"></param>
        /// <returns></returns>
        public bool KorrigiereDauerSHGegenUeberBuzRenteMVP(out IBT_Meldung _meldung)
        {
            // Same as the VP variant for MVP. A missing MVP or MVP rider gives false.
            IBT_Meldung _returnMeldung = null;
            if (KorrigiereDauerSHGegenUeberBuzRenteProPerson(out _meldung, MVP, SHMVP))
            {
                return true;
            }

            _meldung = _returnMeldung;
            return false;
        }

        /// <summary>
        /// Korrigiert die Dauer der Arbeitskaftabsicherung(SH) gegen über allen vorhandenen Rentenarten.
        /// </summary>
        /// <param name="_meldung"></param>
        /// <param name="_person"></param>
        /// <param name="_shVonPerson"></param>
        /// <returns></returns>
        public bool KorrigiereDauerSHGegenUeberBuzRenteProPerson(out IBT_Meldung _meldung, BT_Person _person, BT_ArbeitskraftAbsicherung _shVonPerson)
        {
            // Checks the pension riders in the order plain BUZ Rente, Ra, Rd. The first one that
            // forces a correction ends the call, so later riders are not compared.
            IBT_Meldung _returnMeldung = null;

            if (_person == null)
            {
                _meldung = null;
                return false;
            }

            if (_shVonPerson == null)
            {
                _meldung = null;
                return false;
            }

            var _buz = Lebenprodukt.GetBuzRente(_person);
            if (_buz != null && KorrigiereDauerSHGegenUeberBuzRente(_buz, out _meldung, _shVonPerson))
            {
                return true;
            }

            var _buzR = Lebenprodukt.GetBuzRenteRa(_person);
            if (_buzR != null && KorrigiereDauerSHGegenUeberBuzRente(_buzR, out _meldung, _shVonPerson))
            {
                return true;
            }

            var _rd = Lebenprodukt.GetBuzRenteRd(_person);
            if (_rd != null && KorrigiereDauerSHGegenUeberBuzRente(_rd, out _meldung, _shVonPerson))
            {
                return true;
            }

            _meldung = _returnMeldung;
            return false;
        }

        /// <summary>
        /// Korrigiert die Dauer der EP SH gegen über den ars Rente oder Dienstunfähigkeit gegeben BT_ArbeitskraftAbsicherung(EP).
        /// <para />
        /// <para />
        /// Ist die Leistungsdauer(Jahre/Monate) der BUZ bzw. RISIKO-BUZ kürzer als die Leistungsdauer der EP SH enthaltenen SH, wird die Leistungsdauer(Jahre/Monate) der EP SH
        /// gegenüber der BUZ/ RISIKO -BUZ angepasst
        /// (aufgenommen gemaess SST_LV_20120229_STR_0430_STR_0550_Dread-Desease_final.docx).
        /// </summary>
        /// <param name="_buzRente"></param>
        /// <param name="_meldung"></param>
        /// <param name="_sh"></param>
        /// <returns></returns>
        public bool KorrigiereDauerSHGegenUeberBuzRente(BT_ArbeitskraftAbsicherung _buzRente, out IBT_Meldung _meldung, BT_ArbeitskraftAbsicherung _sh)
        {
            // Without a product or pension rider there is nothing to compare, so false with a null
            // message.
            if (Lebenprodukt == null)
            {
                _meldung = null;
                return false;
            }

            if (_buzRente == null)
            {
                _meldung = null;
                return false;
            }

            if (_sh != null)
            {
                var _dauerSHinJahren = _sh.DauerInJahren();
                var _dauerSHinMonaten = _sh.DauerInMonate();
                var _dauerinJahrenBuzRente = _buzRente.DauerInJahren();
                var _dauerinMonateBuzRente = _buzRente.DauerInMonate();

                // A longer SH is cut back; for example SH 20 years against a 15-year pension
                // becomes 15. A null duration on either side makes this comparison false.
                if (_dauerSHinJahren > _dauerinJahrenBuzRente)
                {
                    _meldung = KorrigiereDauerSH(_buzRente, _sh, _dauerinJahrenBuzRente, _dauerinMonateBuzRente);
                    return true;
                }

                // Differing month values also trigger the adjustment. The SH then takes the
                // pension rider's years and months even when its years were not longer.
                if (_dauerSHinMonaten != _dauerinMonateBuzRente)
                {
                    _meldung = KorrigiereDauerSH(_buzRente, _sh, _dauerinJahrenBuzRente, _dauerinMonateBuzRente);
                    return true;
                }

                _meldung = null;
                return false;
            }
            _meldung = null;
            return false;
        }

        /// <summary>
        /// Adjusts the SH to the pension rider's years, months and begin date via KorrigiereDauer,
        /// then returns a hint message for the caller.
        /// </summary>
        private static IBT_Meldung KorrigiereDauerSH(BT_ArbeitskraftAbsicherung _buzRente, BT_ArbeitskraftAbsicherung shVP, int? dauerInJahrenBuzRente, int? dauerInMonateBuzRente)
        {
            BT_VersicherungsdauerHV.KorrigiereDauer(shVP, dauerInJahrenBuzRente, dauerInMonateBuzRente, _buzRente.Beginn_DateTime, true);
            return BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen("Dauer SH wurde an die Dauer der Buz-Rente angepasst.");
        }
        #endregion
    }
}
