/*
 * Decides whether a BUZ building block may be added to a life product for a given person, and
 * computes the limits on age, duration, pension and dynamics that apply to it. It also creates,
 * removes and corrects these blocks inside the product's Elementarprodukt list. Most members are
 * static and receive the product, person, user and partner list as parameters. The instance part
 * takes its state from the base class: the constructor presets entry-age bounds, and
 * KorrigiereBuzen runs the per-person corrections for VP and MVP. Job-based limits come from
 * BT_LebenBerufe and feed both BuzMaxEndalterB and the correction methods, which shorten a block
 * through KorrigiereDauerEtc. User-facing notes are IBT_Meldung objects built by the singleton
 * BT_MeldungsFactory; they come back either as out parameters or appended to a list the caller
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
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
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Extends BT_LebenPruefung with BUZ-specific rules. Instance members read Lebenprodukt, VP,
    /// MVP, TarifBegrenzungen and AktuellerBenutzer from the base class, which the base constructor
    /// sets up.
    /// </summary>
    public class BT_ZVS_Buz : BT_LebenPruefung
    {
        /// <summary>
        /// Der Wert der 1. VP kann nach Produkt und Benutzerrechten vorbelegt werden.
        /// Damit steht sie im Kachel-Sofortrechner immer zur Verfügung, ohne sich die Daten von der VP holen zu müssen.
        /// </summary>
        public int? MinEintrittsalterVP { get; set; }

        /// <summary>
        /// Der Wert der 1. VP kann nach Produkt und Benutzerrechten vorbelegt werden.
        /// Damit steht sie im Kachel-Sofortrechner immer zur Verfügung, ohne sich die Daten von der VP holen zu müssen.
        /// </summary>
        public int? MaxEintrittsalterVP { get; set; }

        /// <summary>
        /// Der Wert der 1. VP kann nach Produkt erzeugt werden.
        /// Damit steht er im Kachel-Sofortrechner immer zur Verfügung, ohne sich die Daten von der VP holen zu müssen.
        /// </summary>
        public int? MaxEndalterVP { get; set; }

        /// <summary>
        /// All arguments go straight to the base constructor, so VP and Lebenprodukt are already
        /// set when the body runs. MaxEndalterVP is not filled here and stays null unless set from
        /// outside.
        /// </summary>
        public BT_ZVS_Buz(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul) : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // When VP is null, both entry-age bounds stay null, so consumers must accept a missing
            // preset.
            if (VP != null)
            {
                // The minimum depends on the product and on VP's school/student status; the
                // maximum depends on the product and on the user's rights, not on the person.
                MinEintrittsalterVP = MindesteintrittsalterBuz(Lebenprodukt, VP);
                MaxEintrittsalterVP = HoechsteintrittsalterBuz(Lebenprodukt, AktuellerBenutzer);
            }
        }

        #region SELEKTION

        /// <summary>
        /// The checks run in a fixed order, so a schoolchild or student gets 5 even in a
        /// base-pension product. Otherwise a base pension gives 15, and every other case gives 14.
        /// BUZErlaubt compares the fictitious entry age against this value.
        /// </summary>
        public static int MindesteintrittsalterBuz(BT_Produkt _produkt, BT_Person _person)
        {
            if (_person.IstSchuelerStudent())
            {
                return 5;
            }
            if (_produkt.IstBasisRente())
            {
                return 15;
            }
            return 14;
        }

        /// <summary>
        /// Returns 99 only when both conditions hold: the product is a BAV product and the user has
        /// the Bav_ZeroGrenzen right. Every other combination gives 55. BUZErlaubt uses this bound,
        /// raising the entry age by one first when the insurance year is broken.
        /// </summary>
        public static int HoechsteintrittsalterBuz(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer)
        {
            // Zero-Produkte
            if (_lebenProdukt.IstBav() && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen))
            {
                return 99;
            }
            return 55;
        }

        /// <summary>
        /// The minimum main-insurance duration in years; BUZErlaubt rejects a main insurance whose
        /// DauerInJahren is below it.
        /// </summary>
        public static int MinDauerBuz()
        {
            return 1;
        }

        #endregion

        /// <summary>
        /// Endet mit [return]
        /// </summary>
        public static BT_ArbeitskraftAbsicherung ErzeugeBuz(BT_Produkt _lebenProdukt, BT_Person _person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung = null, BT_EnumUnfaehigkeitsZusatzArtBasis _art = null)
        {
            // Returns null without changing anything when there is no product. A null return
            // therefore means either "no product" or "a matching block already exists".
            if (_lebenProdukt == null)
            {
                return null;
            }

            // Wird kein ZVS erzeugt, da es bereits einen ZVS Baustein gibt
            if (_lebenProdukt.HatZvsArbeitskraftAbsicherung(_auspraegung, _person))
            {
                return null;
            }

            // Wir fügen zuerst die BU hinzu, für die Wunschzahlweise ist das Produkt ungeeignet
            BT_ArbeitskraftAbsicherung _buz = new BT_ArbeitskraftAbsicherung
            {
                IstHauptversicherung = false,
                VersichertePerson = new BT_VersichertePerson { PartnerID = _person.PartnerID },
                Art = _art,
                Auspraegung = _auspraegung ?? BT_BUVersicherungsSchutzInfo.StandardWertLeistungsUmfang,
                Produktgruppe = BT_ST_Produktgruppe.SchutzversicherungFuerArbeitskraft,
                GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Entfaellt,
                Beginn_DateTime = _lebenProdukt.Beginn_DateTime
            };
            // The new block is appended to the product's own list, and that same instance is
            // returned so the caller can go on configuring it. It has no duration or end age yet;
            // those are set by later steps.
            _lebenProdukt.Elementarprodukt.Add(_buz);

            return _buz;
        }

        /// <summary>
        /// Removes the person's non-main arbeitskraft blocks, except UnfallBU_UBU and
        /// DreadDisease_DD ones, together with the calculation presets (VorgabeBerechnung) that
        /// point at their benefit objects. Returns true only if at least one block was removed;
        /// null input returns false.
        /// </summary>
        public static bool LoescheBuz(BT_Produkt _produkt, BT_Person _person)
        {
            if (_produkt == null || _person == null)
            {
                return false;
            }

            // Stays false when no block matches, for example when the person has only accident or
            // dread-disease blocks.
            var _loescheBuz = false;

            // Bereits vorhandene BUs werden gelöscht, sofern _person der Person zuzuordnen ist
            var _vorhandeneBUs = _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(x => x.IstHauptversicherung == false && x.VersichertePerson != null && x.VersichertePerson.PartnerID.Equals(_person.PartnerID) && x.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU && x.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD).ToList();

            if (_vorhandeneBUs.Count > 0)
            {
                // Gathers the ObjektIDs of the removed blocks' benefits before the blocks leave
                // the product, because afterwards they can no longer be reached through it.
                var _listeNichtVorhandenerBuzIds = new List<string>();
                foreach (var _buz in _vorhandeneBUs)
                {
                    // Benefits with a blank ObjektID are skipped; a preset can only be matched by
                    // ID, so they would never be found anyway.
                    foreach (var _leistung in _buz.VersicherungssummeOderLeistung.Where(_objekt => !string.IsNullOrWhiteSpace(_objekt.ObjektID)))
                    {
                        _listeNichtVorhandenerBuzIds.Add(_leistung.ObjektID);
                    }
                    _produkt.Elementarprodukt.Remove(_buz);
                    _loescheBuz = true;
                }

                // nach dem Löschen der Leistung, muss auch das Vorgabe Berechnung zur Leistung gelöscht werden, denn...
                // sobald eine Vorgabe vorhanden ist, wird bei anders lautenten Leistung ohne sichtbaren Grund (für den Benutzer) ein Fehler geworfen!
                foreach (var _vorgabeID in _listeNichtVorhandenerBuzIds)
                {
                    // Only the first preset referencing each ID is removed. If two presets share a
                    // reference and the same ID appears once, the second one stays.
                    var _vorgabeBerechnung = _produkt.VorgabeBerechnung.FirstOrDefault(_vorgabe => _vorgabe.ReferenzAufObjektID == _vorgabeID);
                    if (_vorgabeBerechnung != null)
                    {
                        _produkt.VorgabeBerechnung.Remove(_vorgabeBerechnung);
                    }
                }
            }

            return _loescheBuz;
        }

        /// <summary>
        /// Looks up the job's end-age limit for the given BUZ variant. The result and a matching
        /// note are set together, so a non-null return always comes with a non-null _meldung. It
        /// returns null when the person or variant is null, no job is entered, the job has no
        /// criteria, or the variant is none of those listed below.
        /// </summary>
        public static int? MaxEndalterAusBerufeliste(BT_Person _person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung, out IBT_Meldung _meldung)
        {
            _meldung = null;
            if (_person == null)
            {
                return null;
            }
            if (_auspraegung == null)
            {
                return null;
            }
            // With no job entered, no criteria lookup is attempted and the method returns null.
            if (!string.IsNullOrWhiteSpace(_person.GetBeruf()))
            {
                var _berufsKriterien = BT_LebenBerufe.GetBerufkriterien(_person);
                if (_berufsKriterien != null)
                {
                    // KomfortBU and PremiumBU share the BuzcMaxEndalter column, BU_BU uses
                    // BuzMaxEndalter, and EM_EM and EU_EU share EuzMaxEndalter. Each branch
                    // formats the same resource text with the limit it returns.
                    if (_auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU || _auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU)
                    {
                        string _meldungstext = String.Format(Properties.Resources.FehlerMaxEndalterBeruf, _berufsKriterien.BuzcMaxEndalter);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(_meldungstext);
                        return _berufsKriterien.BuzcMaxEndalter;
                    }
                    if (_auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
                    {
                        string _meldungstext = String.Format(Properties.Resources.FehlerMaxEndalterBeruf, _berufsKriterien.BuzMaxEndalter);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(_meldungstext);
                        return _berufsKriterien.BuzMaxEndalter;
                    }
                    if (_auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM || _auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU)
                    {
                        string _meldungstext = String.Format(Properties.Resources.FehlerMaxEndalterBeruf,
                            _berufsKriterien.EuzMaxEndalter);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(_meldungstext);
                        return _berufsKriterien.EuzMaxEndalter;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Computes the highest end age allowed for the BUZ by starting from the product-wide limit
        /// and lowering it step by step through the job, payment duration, base-pension and
        /// capital-insurance rules. Each step that lowers the bound also replaces the note text, so
        /// the note describes the last rule that lowered it. Returns null with a null note when the
        /// product or main insurance is missing.
        /// </summary>
        public static int? BuzMaxEndalterB(BT_Produkt _lebenProdukt, BT_Person _person, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, out IBT_Meldung _meldungRueckgabe)
        {
            _meldungRueckgabe = null;
            if (_lebenProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt _hv = _lebenProdukt.GetHauptVersicherung();
            if (_hv == null)
            {
                return null;
            }

            // When the product has no BUZ yet, the job limit is looked up as for a plain BU_BU.
            BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _buzAuspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU;
            BT_ArbeitskraftAbsicherung _ersteBUZ = _lebenProdukt.GetErsteBuz();
            if (_ersteBUZ != null)
            {
                _buzAuspraegung = _ersteBUZ.Auspraegung;
            }

            string _meldungstext = null;
            int? _maxEndalter = null;
            int? _maxBuzEndalter = BT_VersichertBisAlterBuz.GetMaxBuzEndalter(_lebenProdukt, _aktuellerBenutzer);

            // _maxEndalter is still null at this point, so the product-wide limit becomes the
            // starting bound. The following steps either lower it or fill it while it is null.
            if (_maxEndalter == null || _maxBuzEndalter < _maxEndalter)
            {
                _maxEndalter = _maxBuzEndalter;
            }

            IBT_Meldung _berufMeldung = null;
            // The note from the job lookup is used only if the job limit actually becomes the
            // bound.
            int? _maxEndalterBeruf = MaxEndalterAusBerufeliste(_person, _buzAuspraegung, out _berufMeldung);

            // The >= means that when the job limit equals the current bound, the job rule still
            // takes over, and its note text replaces the empty text.
            if (_maxEndalterBeruf != null && (_maxEndalter == null || _maxEndalter >= _maxEndalterBeruf))
            {
                _maxEndalter = _maxEndalterBeruf;
                _meldungstext = _berufMeldung.Text;
            }

            // This step applies only when the main insurance has a begin date and a positive
            // payment duration in years. Example: the person is 30 at begin and pays for 25 years
            // and 6 months, so the age reached on that date is 55; if that is below the bound, it
            // becomes the bound.
            if (_hv.Beginn_DateTime != null)
            {
                var _beitragszahlung = _hv.GetBeitragszahlungsdauerInJahren();
                var _beitragszahlungM = _hv.GetBeitragszahlungsdauerLaufzeitMonate();
                if (_beitragszahlung > 0)
                {
                    DateTime _btBeginn = _hv.Beginn_DateTime.Value;
                    // Whole payment years are added first, then the extra months; a missing month
                    // value counts as zero.
                    DateTime _beginnBeitrag = _btBeginn.AddYears(_beitragszahlung.Value).AddMonths(_beitragszahlungM.HasValue ? _beitragszahlungM.Value : 0);
                    int? _beitragszahlungsalter = _person.Lebensalter(_beginnBeitrag);
                    if (_maxEndalter == null || _beitragszahlungsalter < _maxEndalter)
                    {
                        _maxEndalter = _beitragszahlungsalter;
                        _meldungstext = String.Format(Properties.Resources.FehlerMaxEndalterBuzZahldauer, _maxEndalter);
                    }
                }
            }

            // BEGINN BasisRente-Besonderheiten
            var _rente = _hv as BT_Rente;
            // Only main insurances of type BT_Rente enter this block. Products where
            // IstJuniorSchutzBriefEinVersorger holds use the provider's end age, and all others
            // use the end age minus the flexible call-off phase.
            if (_rente != null)
            {
                // Bei BR-Radi Endalter der Mitversicherten anzeigen als Höchstalter für die BUZ-B
                if (_hv.IstJuniorSchutzBriefEinVersorger())
                {
                    // This rule only acts when both the provider end age and the current bound are
                    // known. The text is replaced in both branches, so it always describes the
                    // provider case; the wording depends on whether the provider age lowered the
                    // bound.
                    var _endalterMitversicherterVersorger = _lebenProdukt.GetEndalterMitversicherterVersorger(_partnerListe);
                    if (_endalterMitversicherterVersorger != null && _maxEndalter != null)
                    {
                        if (_endalterMitversicherterVersorger < _maxEndalter)
                        {
                            _maxEndalter = _endalterMitversicherterVersorger;
                            _meldungstext = String.Format("Die Beitragsbefreiung des mitversicherten Versorgers darf nur bis Alter {0} (Ende Versorgungsphase) abgeschlossen werden.", _maxEndalter);
                        }
                        else
                        {
                            _meldungstext =
                                String.Format("Die Beitragsbefreiung des mitversicherten Versorgers darf nur bis Alter {0} abgeschlossen werden.", _maxEndalter);
                        }

                        // The job limit counts only when it is set, non-zero and below the current
                        // bound; a zero stored in the job data is treated as "no limit".
                        var _buzMaxEndalterAnhandBeruf = BT_LebenBerufe.GetBuzMaxEndalterAnhandBeruf(_person);
                        if (_buzMaxEndalterAnhandBeruf != null && _buzMaxEndalterAnhandBeruf != 0 && _buzMaxEndalterAnhandBeruf < _maxEndalter)
                        {
                            _maxEndalter = _buzMaxEndalterAnhandBeruf;
                            _meldungstext = String.Format("Die Beitragsbefreiung des mitversicherten Versorgers ist aufgrund des Berufs nur bis Alter {0} möglich.", _maxEndalter);
                        }
                    }
                }
                else
                {
                    // A missing flexible phase counts as 0, so the bound becomes the plain
                    // Endalter. Example: Endalter 67 and a flexible phase of 5 give 62. If either
                    // side of the comparison is null, nothing changes.
                    var _abrufphaseFlexibel = BT_FlexibleAbrufphase.GetFlexibleAbrufphase(_rente);
                    var _fa = _abrufphaseFlexibel != null ? _abrufphaseFlexibel.Value : 0;
                    var _buzEndalterAbrufphase = _rente.Endalter - _fa;
                    if (_buzEndalterAbrufphase < _maxEndalter)
                    {
                        _maxEndalter = _buzEndalterAbrufphase;
                        _meldungstext = String.Format(Properties.Resources.FehlerMaxEndalterBuzAbrufphase, _maxEndalter);
                    }
                }
            }
            // ENDE BasisRente-Besonderheiten

            var _kapitalbildendeVersicherung = _hv as BT_KapitalbildendeVersicherung;
            if (_kapitalbildendeVersicherung != null)
            {
                // Same rule as for pensions, applied to capital-forming insurance with its
                // flexible payout phase. Example: Endalter 65 and a phase of 3 lower the bound to
                // 62 if it was higher.
                var _auszahlphaseFlexibel = BT_FlexibleAuszahlphaseInfo.GetFlexibleAuszahlphase(_kapitalbildendeVersicherung);
                var _fa = _auszahlphaseFlexibel != null ? _auszahlphaseFlexibel.Value : 0;

                var _buzEndalterAuszahlphase = _kapitalbildendeVersicherung.Endalter - _fa;
                if (_buzEndalterAuszahlphase < _maxEndalter)
                {
                    _maxEndalter = _buzEndalterAuszahlphase;
                    _meldungstext = String.Format(Properties.Resources.FehlerMaxEndalterBuzAbrufphase, _maxEndalter);
                }
            }

            // When no rule has supplied a message text, the standard text is used.
            if (string.IsNullOrWhiteSpace(_meldungstext))
            {
                // When no rule set a text, the standard message is formatted with whatever bound
                // was reached, including a null one.
                _meldungstext = String.Format(Properties.Resources.FehlerMaxEndalter, _maxEndalter); // Serienangebot, Standard
            }

            // A message object is always returned. When no rule lowered the limit it carries the
            // standard text.
            _meldungRueckgabe = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(_meldungstext);

            // The value may be null when neither the product nor any rule produced a limit.
            return _maxEndalter;
        }

        /// <summary>
        /// Returns the job's maximum annual BUZ pension for the given variant. A stored 0 counts as
        /// "no limit" and gives null, as do a missing person, a blank job, missing criteria or a
        /// variant not listed.
        /// </summary>
        public static decimal? GetBuzMaxJahresRenteAusBeruf(BT_Person _person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _buzAuspraegung)
        {
            decimal? _maxrente = null;
            if (_person == null)
            {
                return _maxrente;
            }

            var _beruf = _person.GetBeruf();
            if (!String.IsNullOrWhiteSpace(_beruf))
            {
                BT_Berufkriterien _berufkriterien = BT_LebenBerufe.GetBerufkriterien(_beruf);
                if (_berufkriterien != null)
                {
                    // The Komfort/Premium column is read first and is used as is only for those
                    // variants; the other branches overwrite the temporary value with their own
                    // column before checking it for zero.
                    var _buzMaxRenteTemp = _berufkriterien.BuzcMaxRente;
                    if (_buzAuspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU || _buzAuspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU)
                    {
                        var _buzMaxRente = _buzMaxRenteTemp != 0 ? _buzMaxRenteTemp : null;
                        _maxrente = _buzMaxRente != null ? (decimal)_buzMaxRente : (decimal?)null;
                    }
                    else if (_buzAuspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
                    {
                        _buzMaxRenteTemp = _berufkriterien.BuzMaxRente;
                        var _buzMaxRente = _buzMaxRenteTemp != 0 ? _berufkriterien.BuzMaxRente : null;
                        _maxrente = _buzMaxRente != null ? (decimal)_buzMaxRente : (decimal?)null;
                    }
                    else if (_buzAuspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM || _buzAuspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU)
                    {
                        _buzMaxRenteTemp = _berufkriterien.EuzMaxRente;
                        var _buzMaxRente = _buzMaxRenteTemp != 0 ? _berufkriterien.EuzMaxRente : null;
                        _maxrente = _buzMaxRente != null ? (decimal)_buzMaxRente : (decimal?)null;
                    }
                }
            }

            return _maxrente;
        }

        /// <summary>
        /// Only the BuzcAblehnung flag of the job criteria is consulted. A null person, or a job
        /// without criteria, counts as allowed.
        /// </summary>
        public static bool BuzbzwBuzCErlaubt(BT_Person _person)
        {
            if (_person != null)
            {
                BT_Berufkriterien _bk = BT_LebenBerufe.GetBerufkriterien(_person);
                if (_bk != null)
                {
                    if (_bk.BuzcAblehnung == BT_BuzAblehnung.Ablehnen)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Endet mit return!
        /// </summary>
        public static bool KorrekturBuzBazBerufProPerson(out IBT_Meldung _meldung, BT_Person _person, BT_ArbeitskraftAbsicherung _buz, BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer)
        {
            // Shortens or replaces a BUZ whose end age exceeds the job limit. In base-pension
            // products, the special case of a job limit of 55 lets the limit rise to 62 or swaps
            // the tariff. Returns true with a note whenever something changed, including when the
            // block was removed. _lebenProdukt must not be null, because it is dereferenced
            // without a check.
            if (_person == null)
            {
                _meldung = null;
                return false;
            }
            if (_buz == null)
            {
                _meldung = null;
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();
            if (_hv == null)
            {
                _meldung = null;
                return false;
            }

            IBT_Meldung _berufMeldung = null;
            // Only a job limit below the block's current end age triggers a correction; a null job
            // limit or null Endalter makes the method return false.
            int? _maxEndalterBeruf = MaxEndalterAusBerufeliste(_person, _buz.Auspraegung, out _berufMeldung);

            if (_maxEndalterBeruf != null && _buz.Endalter > _maxEndalterBeruf)
            {
                // This generic text is used only outside base pensions; the base-pension branches
                // below build their own texts.
                var _meldungstext = _buz.Bezeichnung + ": " + String.Format(Properties.Resources.FehlerMaxEndalterBeruf,
                    _maxEndalterBeruf);

                if (_hv.IstBasisRente())
                {
                    var _maxEndalterHv = false;
                    var _maxEndalterBuz = false;
                    int? _maxEndalterNeu = null;

                    // 55 is the only job limit given special handling: the allowed end age for the
                    // main insurance becomes 62, and the block counts as too long only if its end
                    // age is above 62. Example: Endalter 65 sets both flags; Endalter 60 sets only
                    // the first and falls through to the normal correction down to 55.
                    if (_maxEndalterBeruf == 55)
                    {
                        _maxEndalterNeu = 62;
                        _maxEndalterHv = true;

                        if (_buz.Endalter > _maxEndalterNeu)
                        {
                            _maxEndalterBuz = true;
                        }
                    }

                    if (_buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente && _maxEndalterHv && _maxEndalterBuz)
                    {
                        // Only a pension block without a deviating benefit duration is considered
                        // for the tariff swap. With a deviating duration, control falls through to
                        // the plain correction further down.
                        if (_buz.AbweichendeLeistungsdauer == null)
                        {
                            var _liste = BT_BULeistungsumfangInfo.AlleAuspraegungen(_lebenProdukt);

                            List<BT_AuswahlEintrag<string>> _buzZvsOptionen = BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, _tarifBegrenzungen, BT_TarifBegrenzungen.BT_PersonEnum.VersichertePerson);
                            List<IBT_Meldung> _meldungsliste = new List<IBT_Meldung>();

                            // BuzRaErlaubt can add notes to _meldungsliste, but that list is local
                            // and is discarded; only the note built here reaches the caller.
                            if (BT_ZVS_BuzRa.BuzRaErlaubt(_lebenProdukt, _person, _liste.ToList(), _buzZvsOptionen, _meldungsliste, _aktuellerBenutzer))
                            {
                                // The block's end age is cut to the job limit (55), while the
                                // benefit-level end age is set to 62. This call must come after
                                // the tariff change because, according to the existing comment,
                                // the change clears that selection.
                                KorrigiereDauerEtc(_person, _buz, _hv, _maxEndalterBeruf);
                                _meldungstext = String.Format("Besonderheit BasisRente: Die BUZ-Rente nach Tarif 'R/Rd' kann aufgrund der Endalter-Begrenzung des Berufs '{0}' nicht angeboten werden und wurde durch den Tarif 'Ra' (abgekürzte Versicherungsdauer) ersetzt.", _person.Berufstaetigkeit.Beruf);
                                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(_meldungstext);
                                BT_BULeistungsstufeRenteInfo.SetBuzEndalterLeistungsstufe(_maxEndalterNeu, _lebenProdukt, _person, BT_BULeistungsumfangInfo.AlleAuspraegungen(_lebenProdukt).ToList()); // nachdem der Tarif geändert wird, verschwindet die Auswahl "Falls möglich..." und wird hiermit wieder gesetzt

                                return true;
                            }
                            else
                            {
                                _meldungstext = String.Format("Besonderheit BasisRente: {0} musste aufgrund von Endalterbegrenzungen gelöscht werden.", _buz.Bezeichnung);
                                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(_meldungstext);

                                // If the alternative tariff is not allowed, the block is taken out
                                // of the product entirely, and this still counts as a correction.
                                _lebenProdukt.Elementarprodukt.Remove(_buz);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // A premium-waiver block in the 55 case is cut to 62 instead of 55.
                        // Example: Endalter 67 becomes 62.
                        if (_buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung && _maxEndalterHv && _maxEndalterBuz)
                        {
                            _meldungstext =
                                _buz.Bezeichnung + ": " +
                                String.Format("Das Endalter von {0} darf höchstens {1} betragen.", _buz.Bezeichnung, _maxEndalterNeu);
                            _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(_meldungstext);

                            KorrigiereDauerEtc(_person, _buz, _hv, _maxEndalterNeu);
                            return true;
                        }
                    }

                    // Every other base-pension case is cut to the job limit. The message reports
                    // the new duration in years, read after the correction.
                    KorrigiereDauerEtc(_person, _buz, _hv, _maxEndalterBeruf);
                    _meldungstext = String.Format("Dauer der Zusatzversicherung {0} musste auf {1} Jahre korrigiert werden.", _buz.Bezeichnung, _buz.Dauer.LaufzeitJahre);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(_meldungstext);
                    return true;
                }

                KorrigiereDauerEtc(_person, _buz, _hv, _maxEndalterBeruf);
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(_meldungstext);
                return true;
            }

            _meldung = null;
            return false;
        }

        /// <summary>
        /// Brings a BUZ's duration into line with the main insurance. The payment-duration rule is
        /// checked first and returns on its own; the product-wide end-age rule is checked only
        /// after it. Single-premium blocks and persons without a birth date are left unchanged, and
        /// _lebenProdukt must not be null.
        /// </summary>
        public static bool KorrekturBuzDauerProPerson(out IBT_Meldung _meldung, BT_Person _person, BT_ArbeitskraftAbsicherung _buz, BT_Produkt _lebenProdukt)
        {
            if (_person == null)
            {
                _meldung = null;
                return false;
            }
            if (_buz == null)
            {
                _meldung = null;
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();
            if (_hv == null)
            {
                _meldung = null;
                return false;
            }
            if (_buz.IstEinmalbeitrag())
            {
                _meldung = null;
                return false;
            }

            if (_person.Geburtsdatum_DateTime != null)
            {
                // A null payment duration disables the first rule, because the comparison with
                // null is false.
                int? _beitragszahlung = _hv.GetBeitragszahlungsdauerInJahren();

                // Wenn die Laufzeit die Beitragszahlungsdauer übersteigt, App und/oder HV macht Richtigstellung
                if (_buz.DauerInJahren() > _beitragszahlung && _beitragszahlung != null)
                {
                    // The new end age is the person's age from Lebensalter plus the payment years.
                    // Example: age 35 and 25 payment years give an end age of 60.
                    var _bisBeitragszahlung = BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value) + _beitragszahlung.Value;
                    KorrigiereDauerEtc(_person, _buz, _hv, _bisBeitragszahlung);
                    var _meldungstext = String.Format("Dauer der Zusatzversicherung {0} an die Dauer der Hauptversicherung (Beitragszahlung) angepasst.", _buz.Bezeichnung);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(_meldungstext);
                    return true;
                }

                // This overload receives only the product, so no user rights are passed in here,
                // unlike in BuzMaxEndalterB.
                int _maxEndalter = BT_VersichertBisAlterBuz.GetMaxBuzEndalter(_lebenProdukt);
                if (_maxEndalter < _buz.Endalter)
                {
                    KorrigiereDauerEtc(_person, _buz, _hv, _maxEndalter);
                    var _meldungstext = String.Format("Dauer der Zusatzversicherung {0} musste auf {1} Jahre korrigiert werden.", _buz.Bezeichnung,
                        _buz.Dauer.LaufzeitJahre);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(_meldungstext);
                    return true;
                }
            }

            _meldung = null;
            return false;
        }

        /// <summary>
        /// Sets the block's end age and recomputes its duration from it. The years are the new end
        /// age minus the person's age at the block's begin. Example: limit 60 and age 32 at begin
        /// give 28 years. The main insurance's duration in months is passed along so that
        /// KorrigiereDauer can take it into account. A null age or limit gives null years.
        /// </summary>
        private static void KorrigiereDauerEtc(BT_Person _person, BT_ArbeitskraftAbsicherung _buz, BT_Elementarprodukt _hv, int? _buzMaxEndalter)
        {
            _buz.Endalter = _buzMaxEndalter;

            var _vpAlter = _person.Lebensalter(_buz.Beginn_DateTime);
            int? _laufzeitJahreBuz = _buzMaxEndalter - _vpAlter;

            var _laufzeitMonateHv = _hv.DauerInMonate();

            BT_VersicherungsdauerHV.KorrigiereDauer(_buz, _laufzeitJahreBuz, _laufzeitMonateHv, _buz.Beginn_DateTime, false);
        }

        /// <summary>
        /// Endet mit return!
        /// </summary>
        public bool KorrigiereBuzen(out List<IBT_Meldung> _meldungen)
        {
            // Runs both corrections on every BUZ of VP and then of MVP. For each block, the job
            // correction runs before the duration correction, so the duration check sees an end
            // age that may already have been lowered. A correction counts only if it also produced
            // a note. Returns true if any note was collected.
            _meldungen = new List<IBT_Meldung>();

            var _korrigiert = false;
            foreach (var _buz in Lebenprodukt.GetBUZen(VP))
            {
                IBT_Meldung _meldung = null;
                if (KorrekturBuzBazBerufProPerson(out _meldung, VP, _buz, Lebenprodukt, TarifBegrenzungen, AktuellerBenutzer) && _meldung != null)
                {
                    _meldungen.Add(_meldung);
                    _korrigiert = true;
                }

                IBT_Meldung _meldung_1 = null;
                if (KorrekturBuzDauerProPerson(out _meldung_1, VP, _buz, Lebenprodukt) && _meldung_1 != null)
                {
                    _meldungen.Add(_meldung_1);
                    _korrigiert = true;
                }
            }

            foreach (var _buz in Lebenprodukt.GetBUZen(MVP))
            {
                IBT_Meldung _meldung = null;
                if (KorrekturBuzBazBerufProPerson(out _meldung, MVP, _buz, Lebenprodukt, TarifBegrenzungen, AktuellerBenutzer) && _meldung != null)
                {
                    _meldungen.Add(_meldung);
                    _korrigiert = true;
                }

                IBT_Meldung _meldung_1 = null;
                if (KorrekturBuzDauerProPerson(out _meldung_1, MVP, _buz, Lebenprodukt) && _meldung_1 != null)
                {
                    _meldungen.Add(_meldung_1);
                    _korrigiert = true;
                }
            }

            return _korrigiert;
        }

        #region ANLAGE DER ÜBERSCHÜSSE BEI ZVS

        /// <summary>
        /// Gibt die neu erstellte Liste zurück.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> AnlageUeberschuesseBuz(BT_Produkt _lebenProdukt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, bool _istBuz, List<IBT_Meldung> _meldungen, IBT_Benutzer _benutzer)
        {
            // Builds the selectable options for how BUZ surplus is used, depending on the kind of
            // main insurance. Without a product or main insurance it returns an empty list, never
            // null. In the last branch, _meldungen must not be null.
            if (_lebenProdukt == null)
            {
                return new List<BT_AuswahlEintrag<string>>();
            }
            BT_Elementarprodukt _hv = _lebenProdukt.GetHauptVersicherung();
            if (_hv == null)
            {
                return new List<BT_AuswahlEintrag<string>>();
            }

            // With no user, the bonus-pension options stay allowed. The L_KeineBonusrente tariff
            // right removes them.
            bool _tarifBonusrente = false;
            if (_benutzer != null)
            {
                _tarifBonusrente = _benutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBonusrente);
            }

            // Normale Zusatzversicherungen
            var _rueckgabe = new List<BT_AuswahlEintrag<string>>();

            // Wenn HV Zulagenfähig Rente
            if (_hv.IstZulagenRente())
            {
                // Bonusrente/VA
                if (_hv.IstKonventionell() && _hv.HatInvestBonus())
                {
                    // For an allowance pension, InvestBonus is offered only for a conventional
                    // main insurance with an invest bonus. VerzinslicheAnsammlung is always
                    // offered there.
                    _rueckgabe.Add(BT_WeitereZvsBasis.InvestBonus);
                }
                _rueckgabe.Add(BT_WeitereZvsBasis.VerzinslicheAnsammlung);
                if (!_tarifBonusrente)
                {
                    _rueckgabe.Add(BT_WeitereZvsBasis.Bonusrente);
                }
            }
            // wenn HV ist_NurEinmalEinzahlung (NES)
            else if (_hv.IstNES())
            {
                // For an NES main insurance, exactly one option results, chosen in this order:
                // InvestBonus, then VerzinslicheAnsammlung, then Beitragsabzug.
                if (_hv.HatInvestBonus())
                {
                    _rueckgabe.Add(BT_WeitereZvsBasis.InvestBonus);
                }
                else if (_hv.HatVerzinslicheAnsammlung())
                {
                    _rueckgabe.Add(BT_WeitereZvsBasis.VerzinslicheAnsammlung);
                }
                else
                {
                    _rueckgabe.Add(BT_WeitereZvsBasis.Beitragsabzug);
                }
            }
            else
            {
                // From here on, each option is added independently, so up to four entries can
                // result.
                if (!_hv.IstFondsgebunden() && _hv.HatInvestBonus())
                {
                    _rueckgabe.Add(BT_WeitereZvsBasis.InvestBonus);
                }
                // Premium deduction is left out only when the chosen payment method is single
                // payment (Einmalig_6); a null payment method keeps it.
                if (_hv.GewuenschteZahlungsweise == null || _hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    _rueckgabe.Add(BT_WeitereZvsBasis.Beitragsabzug);
                }
                if (!_hv.HatBeitragsverrechnung())
                {
                    _rueckgabe.Add(BT_WeitereZvsBasis.VerzinslicheAnsammlung);
                }
                if (!_tarifBonusrente)
                {
                    // Schnell-Hilfe bzw. Unfall-Rente gibt es immer
                    bool _satz = _lebenProdukt.HatSchnellHilfeRente(_person);
                    bool _ur = _lebenProdukt.HatUR(_person);
                    bool _buzR = _lebenProdukt.HatBuzR(_alleAuspraegungen, _person);
                    bool _buzB = _lebenProdukt.HatBuzB(_alleAuspraegungen, _person);

                    // BonusrenteBeitragsabzug is offered when a SchnellHilfe pension or UR exists,
                    // or when a BuzB exists and either the caller is not asking for a BUZ or a
                    // BuzR also exists.
                    if (((!_istBuz || _buzR) && _buzB) || (_ur) || (_satz))
                    {
                        _rueckgabe.Add(BT_WeitereZvsBasis.BonusrenteBeitragsabzug);
                    }
                }

                // Four is the most this branch can add, so the note is appended as soon as any
                // option is missing. Example: a fund-linked main insurance has no InvestBonus
                // entry and yields at most three entries.
                if (_rueckgabe.Count < 4)
                {
                    _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben, Properties.Resources.EinschraenkungUeberschussZVSwegenHV));
                }
            }

            return _rueckgabe;
        }
        #endregion ANLAGE DER ÜBERSCHÜSSE BEI ZVS (Ende)

        #region SATZLOSIG INFO

        /// <summary>
        /// Computes the earliest age at which the first pension block can pay: the age at the
        /// block's begin, plus one, plus the waiting period in whole years. Returns null without a
        /// pension block, a birth date or a begin date. _lebenProdukt must not be null.
        /// </summary>
        public static int? GetBuzRenteBeginnMindestAlter(BT_Produkt _lebenProdukt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _buzAuspraegungen)
        {
            var _bu = _lebenProdukt.RentenElementarProdukt(_buzAuspraegungen, _person);
            var _buz = _bu != null ? _bu.FirstOrDefault() : null;

            if (_buz != null && _person.Geburtsdatum_DateTime != null && _buz.Beginn_DateTime != null)
            {
                // Starts at zero, so a block without Karenzzeit adds nothing.
                int ? _karenzzeitMonate = 0;

                if (_buz.Karenzzeit != null)
                {
                    var _karenzzeitJahreTemp = _buz.Karenzzeit.LaufzeitJahre;
                    if (_karenzzeitJahreTemp != null)
                    {
                        // LaufzeitJahre is taken as a count of whole years and added directly to
                        // the age.
                        _karenzzeitMonate = _buz.Karenzzeit.LaufzeitJahre;
                    }
                }

                if (_buz.Karenzzeit != null)
                {
                    var _karenzzeitMonateTemp = _buz.Karenzzeit.LaufzeitMonate;
                    if (_karenzzeitMonateTemp != null)
                    {
                        _karenzzeitMonateTemp = _buz.Karenzzeit.LaufzeitMonate;
                        const int _karenzzeitUmgerechnet = 12;
                        // When LaufzeitMonate is set, it replaces the year value with the whole
                        // years from integer division. Example: 18 months gives 1, and 6 months
                        // gives 0 even if LaufzeitJahre was 2.
                        var _karenzzeitMonateJahre = _karenzzeitMonateTemp / _karenzzeitUmgerechnet;
                        _karenzzeitMonate = _karenzzeitMonateJahre;
                    }
                }

                // Example: age 30 at the block's begin and a waiting period of 2 years give 31 + 2
                // = 33.
                int _alterAb = BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, _buz.Beginn_DateTime.Value) + 1;
                return _alterAb + _karenzzeitMonate;
            }

            return null;
        }

        /// <summary>
        /// Same calculation as GetBuzRenteBeginnMindestAlter, but for the first premium-waiver
        /// block instead of the first pension block.
        /// </summary>
        public static int? GetBuzBeitragsbefreiungBeginnMindestAlter(BT_Produkt _lebenProdukt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _buzAuspraegungen)
        {
            BT_List<BT_ArbeitskraftAbsicherung> _buinList = _lebenProdukt.BeitragsbefreiungElementarProdukt(_buzAuspraegungen, _person);
            var _buin = _buinList != null ? _buinList.FirstOrDefault() : null;

            // Gesetzliche BUI ist BZ
            // Karenzzeit von der gesetzlichen BUI ist in Monate angegeben
            if (_buin != null && _person.Geburtsdatum_DateTime != null && _buin.Beginn_DateTime != null)
            {
                int? _karenzzeitMonate = 0;

                if (_buin.Karenzzeit != null)
                {
                    var _karenzzeitJahreTemp = _buin.Karenzzeit.LaufzeitJahre;
                    if (_karenzzeitJahreTemp != null)
                    {
                        _karenzzeitMonate = _buin.Karenzzeit.LaufzeitJahre;
                    }
                }

                if (_buin.Karenzzeit != null)
                {
                    var _karenzzeitMonateTemp = _buin.Karenzzeit.LaufzeitMonate;
                    if (_karenzzeitMonateTemp != null)
                    {
                        _karenzzeitMonateTemp = _buin.Karenzzeit.LaufzeitMonate;
                        const int _karenzzeitUmgerechnet = 12;
                        var _karenzzeitMonateJahre = _karenzzeitMonateTemp / _karenzzeitUmgerechnet;
                        _karenzzeitMonate = _karenzzeitMonateJahre;
                    }
                }

                // This repeats the null checks already made in the enclosing condition, so it
                // always holds when reached.
                if (_person.Geburtsdatum_DateTime != null && _buin.Beginn_DateTime != null)
                {
                    int _alterAb = BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, _buin.Beginn_DateTime.Value) + 1;
                    return _alterAb + _karenzzeitMonate;
                }
            }

            return null;
        }
        #endregion

        #region BUZ ERLAUBT

        /// <summary>
        /// Runs an ordered chain of checks; the first one that fails returns false, and most of
        /// them add a note explaining why. A main insurance for an allowance pension returns from
        /// its own block and skips all later checks. Passing is reached only at the end, when
        /// BT_BULeistungsumfangInfo offers at least one benefit scope.
        /// </summary>
        public static bool BUZErlaubt(BT_Produkt _lebenProdukt, BT_Person _person, IBT_Benutzer _aktuellerBenutzer, BT_TarifBegrenzungen _tarifBegrenzungen, bool _aufrufAusSerienangebot, BT_List<BT_Partner> _partnerListe, List<IBT_Meldung> _meldungsliste = null)
        {
            const int _hfrIdBuzWegenBeitragUnterhalb = 10;
            // Used as an inclusive threshold below: a preset value of exactly 10 still fails.
            const int _minBeitrag = _hfrIdBuzWegenBeitragUnterhalb;

            if (_lebenProdukt == null)
            {
                return false;
            }
            if (_person == null)
            {
                return false;
            }
            var _hv = _lebenProdukt.GetHauptVersicherung();
            if (_hv == null)
            {
                return false;
            }

            BT_MeldungsFactory _meldungsfactory = BT_Singleton<BT_MeldungsFactory>.Instance;
            // Without a caller list, notes go into a throwaway list and only the boolean result is
            // visible.
            if (_meldungsliste == null)
            {
                _meldungsliste = new List<IBT_Meldung>();
            }

            if (_hv.VersichertePerson == null)
            {
                return false;
            }

            // The main insurance's person ID is compared later with the checked person in the
            // provider case.
            var _vpID = _hv.VersichertePerson.PartnerID;

            // Zusatzversicherung Rente
            if (_hv.IstZulagenRente())
            {
                var _zulagenRente_hv = _lebenProdukt.GetZulagenRenteHV();

                // Ohne erlaubte BUZ-RR kann keine BUZ abgeschlossen werden
                if (!BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, _tarifBegrenzungen).Any(_eintrag => _eintrag.Schluessel == "BUZ-RR" && !String.IsNullOrEmpty(_eintrag.Wert)))
                {
                    // Fails unless the allowed supplementary options contain a BUZ-RR entry with a
                    // non-empty value.
                    _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung,
                        BT_ST_Meldung.Leben,
                        Properties.Resources.WarnungRiesterBuzWegenBegrenzung));
                    return false;
                }

                if (_zulagenRente_hv != null && _zulagenRente_hv.ZulagenDaten != null)
                {
                    // _hfrId BUZWegenAVWL entspricht dem alten riesterAVWL_Falsch
                    if (_zulagenRente_hv.ZulagenDaten.AVWL == true)
                    {
                        _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung,
                            BT_ST_Meldung.Leben,
                            Properties.Resources.WarnungRiesterBuzWegenAVWL));
                        return false;
                    }
                }

                // Unemployed persons are rejected unless they are also a schoolchild/student or a
                // homemaker.
                var _berufsstand = BT_BerufsstandInfo.Create(_person);
                // SYRIVO- Arbeitslos  30
                // BH- Hausfrau/-mann 49
                if (_berufsstand != null && (_berufsstand.Schluessel == BT_BerufsstandInfo.Arbeitsloser.Schluessel) && (!_person.IstSchuelerStudent()) && (!_person.IstHausfrau()))
                {
                    _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Leben,
                        Properties.Resources.WarnungRiesterBuzWegenStellung));
                    return false;
                }
                if (!BuzbzwBuzCErlaubt(_person))
                {
                    _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Leben,
                        Properties.Resources.WarnungRiesterBuzWegenTaetigkeit));
                    return false;
                }
                // Only a job end age strictly between 0 and 62 blocks the invest-guarantee and
                // advantage-pension variants; without allowance data (_zulagenRente_hv null), this
                // check is skipped.
                int? _endalterBUZbasisRente = BT_VersichertBisAlterBuz.BuzCMaxEndalterBeruf(_person);
                if (_endalterBUZbasisRente != null && _endalterBUZbasisRente > 0 && _endalterBUZbasisRente < 62 && _zulagenRente_hv != null)
                {
                    if (_zulagenRente_hv.IstInvestGarant())
                    {
                        _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Leben,
                            Properties.Resources.WarnungRiesterBuzOptimumGarant));
                        return false;
                    }
                    if (_zulagenRente_hv.IstVorteilsRente())
                    {
                        _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Leben,
                            Properties.Resources.WarnungRiesterBuzVorteilsRente));
                        return false;
                    }
                }
                var _beitrag = BT_Vorgabewert.GetVorgabeWert(_lebenProdukt, false);
                if (_beitrag <= _minBeitrag)
                {
                    _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Leben,
                        Properties.Resources.WarnungRiesterBuzWegenBeitrag));
                    return false;
                }

                // SONST OK
                return true;
            }

            // 2. BasisRente
            if (_hv.IstBasisRente())
            {
                // The honorarium-tariff and tax-financed checks apply only to base pensions here.
                // Honorarium tariffs of other kinds are caught further down with a different note.
                if (_hv.IstHonorartarif())
                {
                    _meldungsliste.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Bei Nettotarifen kann keine BUZ eingeschlossen werden."));
                    return false;
                }

                if (_hv.IstSteuerfinanzierteBasisRente())
                {
                    _meldungsliste.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Bei einer steuerfinanzierten BasisRente kann keine BUZ eingeschlossen werden."));
                    return false;
                }

                // 3. Schulunfähigkeits-Versicherung bei Berufsgruppe Schüler, Student ohne Fachrichtung, Rentner
                if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Schueler_07 ||
                    _person.Berufstaetigkeit.Beruf == BT_PersonBeruf.BerufStudentSchuelerBu ||
                    _person.Berufstaetigkeit.Beruf == BT_PersonBeruf.BerufSchueler)
                {
                    // Rejected when the person's position is Schueler_07 or the job is one of the
                    // two school/student job values.
                    _meldungsliste.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Für Schüler / Student ohne Fachrichtung ist in der BasisRente keine Schulunfähigkeits-Versicherung einschließbar."));
                    return false;
                }
            }

            // im Serienangebot wird diese Prüfung übersprungen, ansonsten nimmer er die ZVS von HV
            if (_hv.IstBieneMaja())
            {
                // In a series offer this product kind gives false at once, with no note.
                if (_aufrufAusSerienangebot)
                {
                    return false;
                }

                // Without the FA_ErlaubteZVS right, this block imposes no further restriction.
                if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_ErlaubteZVS, _aktuellerBenutzer))
                {
                    var _zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, _tarifBegrenzungen);

                    // Falls ein JuniorSchutzBrief der letzte Baustein von Junior-Produkt ist, dann kann nur ein Versorger die BUB anschließen
                    if (_hv.IstJuniorSchutzBriefEinVersorger())
                    {
                        // Only when the checked person is the main insurance's person are the
                        // options re-queried for the provider role; another person skips the BUZ-B
                        // requirement.
                        if (_vpID == _person.PartnerID)
                        {
                            _zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, _tarifBegrenzungen, BT_TarifBegrenzungen.BT_PersonEnum.Versorger);
                            if (!_zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == "BUZ-B" && !String.IsNullOrEmpty(_eintrag.Wert)))
                            {
                                return false; // Keine BUZ-B da der Versorger BUZ-B für ein "majitsches" Produkt nicht einschließen kann
                            }
                        }
                    }
                    else if (!_zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == "BUZ-B" && !String.IsNullOrEmpty(_eintrag.Wert)))
                    {
                        return false;
                    }
                }
            }

            // The advantage-pension check needs the same right and, like the check above, needs a
            // non-empty BUZ-B option.
            if (_hv.IstVorteilsRente() && BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_ErlaubteZVS, _aktuellerBenutzer))
            {
                var _zvsErlaubt = BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, _tarifBegrenzungen);

                if (!_zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == "BUZ-B" && !String.IsNullOrEmpty(_eintrag.Wert)))
                {
                    return false;
                }
            }

            if (_hv.HatVerbundeneLeben())
            {
                var _vpLessor = _hv.GetVersichertePerson(_partnerListe);
                var _mvpLessor = _hv.GetMitVersichertePerson(_partnerListe);
                if (_vpLessor != null && _mvpLessor != null)
                {
                    bool _vpIstSchueler = _vpLessor.IstBerufSchuelerStudentSchuelerBu();
                    bool _mvpIstSchueler = _mvpLessor.IstBerufSchuelerStudentSchuelerBu();
                    // The conflict arises only when exactly one of the two persons is a
                    // schoolchild or student. Then the BUZ is refused for one person if the other
                    // already has a B or R block, so only one of them can have a BUZ.
                    if ((_vpIstSchueler && !_mvpIstSchueler) || (!_vpIstSchueler && _mvpIstSchueler))
                    {
                        if (_person.PartnerID == _vpLessor.PartnerID)
                        {
                            if (_lebenProdukt.HatBoderR(_mvpLessor))
                            {
                                _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                                    "Die BUZ-Varianten von 1. VP und 2. VP müssen gleich sein. Aufgrund der ausgeübten Tätigkeiten der versicherten Personen ist eine BUZ nur für eine Person möglich."));
                                return false;
                            }
                        }
                        else if (_person.PartnerID == _mvpLessor.PartnerID)
                        {
                            if (_lebenProdukt.HatBoderR(_vpLessor))
                            {
                                _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                                    "Die BUZ-Varianten von 1. VP und 2. VP müssen gleich sein. Aufgrund der ausgeübten Tätigkeiten der versicherten Personen ist eine BUZ nur für eine Person möglich."));
                                return false;
                            }
                        }
                    }
                }
            }

            // BEGINN HauptversicherungRente Def. SofBeg.

            if (_hv.IstSofortbeginnendeRente())
            {
                _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                    "Bei sofortbeginnenden Renten ist keine BUZ erlaubt."));
                return false;
            }

            // Combi Rente-Basisversicherung
            // SGU
            // VWL
            // Honorartarif
            // LLT + Nichtraucher
            if (_hv.IstOhneGesundheitsfragen() || _hv.IstSgu() || _hv.IstVWL() || _hv.IstHonorartarif()
                || (_hv.IstLebenslangerTarif() && _hv.IstN()))
            {
                // Each of these tariff traits excludes the BUZ with the same shared note.
                _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                    Properties.Resources.HinweisBuzTarif));
                return false;
            }

            // SGU-Einmalbeitrag ( JuniorSchutzBrief(ohne) + Konventionell + Einmalbeitrag)
            if (_hv.IstJuniorSchutzBriefOhneVersorger() && _hv.IstKonventionellEinmalbeitrag())
            {
                _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                    "Eine Schul-/Berufsunfähigkeits-Zusatzversicherung kann zu diesem Tarif nicht abgeschlossen werden."));
                return false;
            }
            // ENDE HauptversicherungRente Def. SofBeg.

            // NES
            if (_hv.IstNES() && _person.IstSchuelerStudent())
            {
                // An NES main insurance excludes only schoolchildren and students; other persons
                // go on to the next checks.
                _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                    "Eine Schulunfähigkeits-Zusatzversicherung kann zu diesem Tarif nicht abgeschlossen werden."));
                return false;
            }
            var _berufsstandtemp = BT_BerufsstandInfo.Create(_person);
            // Versicherte Person muss einen konkreten Beruf- oder Berufsstand haben
            // SYRIVO- Arbeitslos  30
            // BH- Hausfrau/-mann 49
            if (!_hv.IstBieneMaja() && _berufsstandtemp != null && (_berufsstandtemp.Schluessel == BT_BerufsstandInfo.Arbeitsloser.Schluessel) && (!_person.IstSchuelerStudent()) && (!_person.IstHausfrau()))
            {
                _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                    Properties.Resources.HinweisBuzBeruflicheStellung));
                return false;
            }

            var _berufKriterien = BT_LebenBerufe.GetBerufkriterien(_person);
            if (_berufKriterien != null)
            {
                // A rejection by job needs both BUZC and BUZ to be rejected, and either EUZ
                // rejected as well or the product-level pension check holding.
                if (_berufKriterien.BuzcAblehnung == BT_BuzAblehnung.Ablehnen
                    && _berufKriterien.BuzAblehnung == BT_BuzAblehnung.Ablehnen
                    && (_berufKriterien.EuzAblehnung == BT_BuzAblehnung.Ablehnen || _lebenProdukt.IstRenteOhneBasisZulagenRenteBieneMaja()))
                {
                    // nicht die NvG-Berufsgruppe 3, 4 oder 5
                    if (_lebenProdukt.IstNbl() || _berufKriterien.EuzAblehnung == BT_BuzAblehnung.Ablehnen || (_berufKriterien.Berufsgruppe != BT_EnumBerufsgruppeErweitert._3 && _berufKriterien.Berufsgruppe != BT_EnumBerufsgruppeErweitert._4 && _berufKriterien.Berufsgruppe != BT_EnumBerufsgruppeErweitert._5))
                    {
                        _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                            Properties.Resources.HinweisBuzBeruf));
                        return false;
                    }
                }
            }

            // zus. Versichertes Lebens-Alter gemäß Produkt
            if (_person.Geburtsdatum_DateTime != null)
            {
                // Ohne Hauptversicherung ist das Eintrittsalter immer null, dann wird als Vergleich 0 angenommen, sodass die Prüfung nicht durchgeführt wird.
                int _eintrittsalterFiktiv = BT_EintrittsalterHV.EintrittsalterFiktiv(_lebenProdukt, _person);

                // Example: a fictitious entry age of 13 against a minimum of 14 fails, and the
                // note is formatted with 14. Schoolchildren get their own text.
                int? _mindestEintrittsalter = MindesteintrittsalterBuz(_lebenProdukt, _person);

                if (_eintrittsalterFiktiv < _mindestEintrittsalter)
                {
                    // Andere Meldung, wenn die versicherte Person ein Schüler/Student ist.
                    var _temp = string.Empty;
                    if (_person.IstSchuelerStudent())
                    {
                        _temp = Properties.Resources.HinweisSchuelerBUMindesteintrittsalter;
                    }
                    else
                    {
                        _temp = Properties.Resources.HinweisBuzMindesteintrittsalter;
                    }

                    _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                        string.Format(_temp, _mindestEintrittsalter)));
                    return false;
                }

                // Laufzeit ist immer volljährig
                // BEITRAGSZAHLUNGSENDE Alter + volles Jahr
                string _meldungstext = string.Format(Properties.Resources.HinweisBuzHoechsteintrittsalter, HoechsteintrittsalterBuz(_lebenProdukt, _aktuellerBenutzer));

                // Wenn die Vertragskonstellation ungebrochen ist, kann das eine angefangene Jahr in Betracht gezogen werden
                int _eintrittsalterBuz = _eintrittsalterFiktiv;
                // With a broken insurance year the started year counts, so the age is raised by
                // one and a dedicated text replaces the standard one. Example: age 55 against a
                // maximum of 55 passes when unbroken, but becomes 56 and fails when broken.
                if (_lebenProdukt.HatGebrochenesVersJahr())
                {
                    _eintrittsalterBuz++;
                    _meldungstext = "Der Abschluss einer BUZ ist für dieses Alter bei der Vertragskonstellation leider nicht möglich.";
                }

                if (_eintrittsalterBuz > HoechsteintrittsalterBuz(_lebenProdukt, _aktuellerBenutzer))
                {
                    _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben, _meldungstext));
                    return false;
                }
            }

            // Laufzeit [1..50] gemäß Produkt ist immer volljährig
            var _laufzeitJahreTemp = _hv.DauerInJahren();
            var _mindestlaufzeitjahre = MinDauerBuz();
            // With MinDauerBuz at 1, a duration of 0 years fails. A null duration makes the
            // comparison false and passes.
            if (_laufzeitJahreTemp < _mindestlaufzeitjahre)
            {
                _meldungsliste.Add(_meldungsfactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                    string.Format(Properties.Resources.HinweisBuzMindestdauer, MinDauerBuz())));
                return false;
            }

            var _meldungstempListe = new List<IBT_Meldung>();
            // The collected notes are forwarded only when no benefit scope is available; when the
            // list is not empty, they are dropped.
            var _auswahlListe = BT_BULeistungsumfangInfo.Liste(_lebenProdukt, _person, _meldungstempListe, _aktuellerBenutzer, _berufKriterien);
            if (_auswahlListe.ToList().Count == 0)
            {
                _meldungsliste.AddRange(_meldungstempListe);
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Allows a supplementary insurance only for a whole-year pension start or when no start
        /// key can be built; any other key gives false and a note that names _zvsString.
        /// </summary>
        public static bool ZVSErlaubtRentenbeginn(BT_Elementarprodukt _hv, out IBT_Meldung _meldung, string _zvsString)
        {
            var _rentenbeginn = BT_RentenbeginnInfo.CreateSchluessel(_hv);
            if (_rentenbeginn != null && _rentenbeginn != BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Leben,
                    string.Format(Properties.Resources.HinweisZVSRentenbeginn, _zvsString));
                return false;
            }
            _meldung = null;
            return true;
        }

        #region BUZ Logik

        /// <summary>
        /// Entscheidet darüber, ob der Vorgabewert über der festen Dynamik auch bei BUZ in Prozent angezeigt wird.
        /// </summary>
        public static bool BuzVorgabeWertProzentErlaubt(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            // True only when the benefit-level type key is exactly "garantiert"; a null key gives
            // false.
            var _letType = BT_BULeistungsstufeRenteInfo.Create(_produkt, _person, _alleBuzAuspraegungen);
            return (_letType != null && _letType == "garantiert");
        }

        /// <summary>
        /// Entscheidet darüber, ob für den aktuell ausgewählten Leistungstyp ein Endalter der Leistungsstufe erlaubt ist.
        /// Gebraucht im Kachel-Sofortrechner.
        /// </summary>
        public static bool BuzEndalterLeistungsstufeErlaubt(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            // True for any non-null type key other than "keine" and "garantiert", so it excludes
            // exactly the case in which BuzVorgabeWertProzentErlaubt is true.
            var _letType = BT_BULeistungsstufeRenteInfo.Create(_produkt, _person, _alleBuzAuspraegungen);
            return (_letType != null && _letType != "keine" && _letType != "garantiert");
        }

        /// <summary>
        /// Intern wird hier der Key (string, kein Wert) aus der Liste zurückgegeben
        /// </summary>
        public static string GetBuzLeistungsumfang(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Returns the Schluessel of the current benefit scope, or null when none could be
            // determined.
            var _result = BT_BULeistungsumfangInfo.Create(_lebenProdukt, _person);
            if (_result != null)
            {
                return _result.Schluessel;
            }
            return null;
        }

        /// <summary>
        /// Mit Abwärtskompatibilität!
        /// Zusatzversicherung ohne Vererbung eines überschusses vom HV (da eine HV nur einen Überschuss hinterlegen kann.
        /// In der Desktop-Version werden die restlichen ZVS-Bausteine bereits beim Erstellen eines Tarifs angepasst, in der SA-Version wird dies aber eurch die
        /// Methode ErzeugeRangeDescriptors durchgeführt, da die Bausteine _zeitnah_ vor der Kalkulation erstellt werden.
        /// Geht die Abko verloren, kommt es nach dem Reload zu Fehlern bei der Kalkulation, da die BUZ im Tarif zwar vorhanden ist, SetBuzAnlageUeberschuesse ist aber nicht gelaufen. Daher wird der status quo erneut geprüft und notfalls (wenn unvollständig) geändert
        /// </summary>
        /// <param name="_buzAnlageUeberschuesse">Name, der die Anlage der Überschüsse beinhaltet (temporäre ID)</param>
        /// <param name="_lebenprodukt">auf welchem Lebenprodukt operiert werden soll</param>
        /// <param name="_person">Person vom Typ BT_Person</param>
        public static void SetBuzAnlageUeberschuesse(string _buzAnlageUeberschuesse, BT_Produkt _lebenprodukt, BT_Person _person)
        {
            // A blank key, a missing product, or a person without arbeitskraft supplementary
            // blocks leaves everything unchanged.
            if (String.IsNullOrWhiteSpace(_buzAnlageUeberschuesse))
            {
                return;
            }

            if (_lebenprodukt == null)
            {
                return;
            }

            List<BT_ArbeitskraftAbsicherung> _akaZusaZvs = _lebenprodukt.GetZusatzVersicherungenArbeitskraftAbsicherung(_person);
            if (_akaZusaZvs == null || _akaZusaZvs.Count == 0)
            {
                return;
            }

            // An unrecognised key leaves this null, so the loop below does not run and no block
            // changes.
            BT_EnumUeberschussverwendungBasis _satzloseUeberschussverwendung = null;

            // The two literal keys are mapped by hand; any other key is looked up as an item of
            // the extended enumeration and cast to the base type.
            if (_buzAnlageUeberschuesse == "Bonusrente/Beitragsabzug")
            {
                _satzloseUeberschussverwendung = BT_EnumUeberschussverwendungBasis.Bonusrente_10;
            }
            else if (_buzAnlageUeberschuesse == "Beitragsabzug")
            {
                _satzloseUeberschussverwendung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
            }
            else if (BT_EnumUeberschussverwendungErweitert.GetEnumItem(_buzAnlageUeberschuesse) != null)
            {
                _satzloseUeberschussverwendung = BT_EnumUeberschussverwendungErweitert.GetEnumItem(_buzAnlageUeberschuesse) as
                    BT_EnumUeberschussverwendungBasis;
            }

            if (_satzloseUeberschussverwendung != null && _satzloseUeberschussverwendung != null)
            {
                // Every key except Bonusrente_10 is written to all blocks. Bonusrente_10 goes only
                // to pension-type blocks, and all other blocks get Beitragsverrechnung_08 instead.
                foreach (var _zvs in _akaZusaZvs)
                {
                    // Konventionelle ZVS, Sonderfall nur für Bonusrente Zusatzversicherung, da das Produkt NUR die Einmalbeitragsrente beinhaltet
                    if (_satzloseUeberschussverwendung != BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    {
                        _zvs.UeberschussverwendungVorLeistung = _satzloseUeberschussverwendung;
                    }
                    else if (_zvs.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)
                    {
                        _zvs.UeberschussverwendungVorLeistung = _satzloseUeberschussverwendung;
                    }
                    else
                    {
                        // alle anderen BUZ-anderen Zusatzversicherungen
                        _zvs.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                    }
                }

                // Schnell-Hilfe Zusatzversicherung
                var _satz = _lebenprodukt.GetSchnellHilfeSH(_person);
                // The SchnellHilfe block takes its value from BT_ZVS_SH rather than from the key,
                // and only after the loop over the other blocks.
                if (_satz != null)
                {
                    _satz.UeberschussverwendungVorLeistung = BT_ZVS_SH.GetUeberschussverwendungFuerSH(_lebenprodukt, _person);
                }
            }
        }

        /// <summary>
        /// Reads back the surplus-use value as text. For allowance-pension products it uses the
        /// first matching block. Otherwise a pension-type block takes priority over a
        /// premium-waiver block. Returns null when no block or no value exists. _lebenProdukt must
        /// not be null.
        /// </summary>
        public static string GetBuzAnlageUeberschuesse(BT_Produkt _lebenProdukt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            if (_lebenProdukt.IstZulagenRente())
            {
                var _bu = _lebenProdukt.GetArbeitskraftAbsicherungen(_alleBuzAuspraegungen, _person);
                var _buz = _bu.FirstOrDefault();

                if (_buz == null || _buz.UeberschussverwendungVorLeistung == null || _buz.UeberschussverwendungVorLeistung.Wert == null)
                {
                    return null;
                }
                return _buz.UeberschussverwendungVorLeistung.Wert.ToString();
            }
            else
            {
                // speziell bei BasisRente
                var _beBuz = _lebenProdukt.GetArbeitskraftAbsicherungen(BT_LebenBasis.AlleArbeitskraftAuspraegungen, _person).FirstOrDefault(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
                // Both lookups run over all arbeitskraft variants of the person, independent of
                // the list passed in; that list is used only in the allowance-pension case.
                var _buzR = _lebenProdukt.GetArbeitskraftAbsicherungen(BT_LebenBasis.AlleArbeitskraftAuspraegungen, _person).FirstOrDefault(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

                if (_buzR == null && _beBuz == null)
                {
                    return null;
                }

                // The premium-waiver value is read only when no pension-type block exists.
                if (_buzR == null)
                {
                    if (_beBuz.UeberschussverwendungVorLeistung == null || _beBuz.UeberschussverwendungVorLeistung.Wert == null)
                    {
                        return null;
                    }
                    return _beBuz.UeberschussverwendungVorLeistung.Wert.ToString();
                }
                else
                {
                    if (_buzR.UeberschussverwendungVorLeistung == null || _buzR.UeberschussverwendungVorLeistung.Wert == null)
                    {
                        return null;
                    }
                    return _buzR.UeberschussverwendungVorLeistung.Wert.ToString();
                }
            }
        }

        /// <summary>
        /// Die maximale Dynamikgrenze wird anhand des Berufs bzw. der Berufsgruppe der versicherten Person ermittelt.
        /// Die Person wird dazu über die Partnerliste bestimmt.
        /// </summary>
        public static decimal MaxDynGrenzeAusBerufBzwBerufsgruppe(BT_ArbeitskraftAbsicherung _aka, BT_List<BT_Partner> _partnerListe)
        {
            // Resolves the person from the partner list and then delegates to the overload that
            // takes a person.
            var _person = _aka.GetVersichertePerson(_partnerListe);
            return MaxDynGrenzeAusBerufBzwBerufsgruppe(_aka, _person);
        }

        /// <summary>
        /// Statt die Person mit _aka.GetVersichertePerson zu ermitteln, kann hier die Person an die Methode übergeben werden.
        /// Denn mit GetVersichertePerson kann es passieren, dass je 2 persons mit den ID 2 vorhanden sind (RE und BUZ-V), welche auch von der Methode übernommen werden.
        /// Desswegen wird hier die Person übergeben. Anhand der Person wird die Grenze in Erfahrung gebracht.
        /// </summary>
        public static decimal MaxDynGrenzeAusBerufBzwBerufsgruppe(BT_ArbeitskraftAbsicherung _aka, BT_Person _person)
        {
            // The group-based default is replaced by any non-null value from the job criteria,
            // even a higher one. Example: group 4 gives 36000, but a job value of 20000, or of
            // 60000, wins.
            var _maxGrenze = MaxDynamikGrenzeAbhaengigVonBerufsgruppe(_aka);

            var _lateGrenze = GetBuzMaxDynamikAusBerufkriterien(_person);
            _maxGrenze = _lateGrenze != null ? _lateGrenze.Value : _maxGrenze;

            return _maxGrenze;
        }

        /// <summary>
        /// Ermittelt die maximale Dynamikgrenze abhängig von der Berufsgruppe (Standard 48.000, Berufsgruppe 3 bis 5: 36.000, darüber: 30.000)
        /// </summary>
        public static decimal MaxDynamikGrenzeAbhaengigVonBerufsgruppe(BT_ArbeitskraftAbsicherung _aka)
        {
            decimal _maxDynGrenze = 48000;
            // A null group, or a group below 3, keeps the 48000 default.
            var _berufsgruppe = _aka.GetBerufsgruppeInt();
            if (_berufsgruppe != null)
            {
                if (_berufsgruppe == 3 || _berufsgruppe == 4 || _berufsgruppe == 5)
                {
                    _maxDynGrenze = 36000;
                }
                else if (_berufsgruppe > 5)
                {
                    _maxDynGrenze = 30000;
                }
            }
            return _maxDynGrenze;
        }

        /// <summary>
        /// liefert nur Werte ungleich 0, ansonsten null.
        /// </summary>
        internal static decimal? GetBuzMaxDynamikAusBerufkriterien(BT_Person _person)
        {
            // Returns null for a missing person, a blank job, missing criteria or a stored value
            // of 0, which tells the caller to keep the group-based limit.
            decimal? _maxDynGrenze = null;

            if (_person == null)
            {
                return _maxDynGrenze;
            }

            var _beruf = _person.GetBeruf();
            if (!String.IsNullOrWhiteSpace(_beruf))
            {
                BT_Berufkriterien _berufkriterien = BT_LebenBerufe.GetBerufkriterien(_beruf);
                if (_berufkriterien != null)
                {
                    var _dynGrenzeLateTemp = _berufkriterien.MaxBUZDynamik;
                    var _dynGrenzeLate = _dynGrenzeLateTemp != 0 ? _berufkriterien.MaxBUZDynamik : null;
                    _maxDynGrenze = _dynGrenzeLate;
                }
            }

            return _maxDynGrenze;
        }
        #endregion BUZ Logik
    }
}
