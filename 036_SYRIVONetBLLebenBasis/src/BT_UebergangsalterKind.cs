/*
 * Checks and corrects the child's transition age ("Versorgungsphase bis Alter") stored in the life
 * product's BieneMajaDaten. The constructor runs Init, which sets the bounds 18 to 27 only for a
 * junior protection letter with one provider. IstUebergangsalterKindErlaubt decides whether the
 * field may be filled at all. PruefeUebergangsalterKindUndVersorgungsdauer reports the first
 * violation as a message without changing data. KorrigiereUebergangsalterKind writes at most one
 * repair per call through SetUebergangsalterKind and returns a notice describing it.
 */
using System;

using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_UebergangsalterKind : BT_LebenPruefung
    {

        /// <summary>
        /// Stays null unless Init sets it; a null bound makes the lifted comparisons in the check
        /// and correct methods false, so that bound is not enforced.
        /// </summary>
        public int? MinWert { get; set; }

        public int? MaxWert
        {
            get;
            set;
        }

        /// <summary>
        /// Returns null when MaxWert is unset; it is only used after a comparison against MaxWert
        /// succeeded, which requires a value.
        /// </summary>
        public string MaxFehlertext
        {
            get
            {
                return MaxWert.HasValue
                        ? string.Format(Resources.FehlerMaxAllgemein,
                                        Feldtext,
                                        AnspracheTextMVP,
                                        MaxWert)
                        : null;
            }
        }

        public string MinFehlertext
        {
            get
            {
                return MinWert.HasValue
                        ? string.Format(Resources.FehlerMinAllgemein,
                                        Feldtext,
                                        AnspracheTextMVP,
                                        MinWert)
                        : null;
            }
        }

        public BT_UebergangsalterKind(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            Init();
        }

        /// <summary>
        /// Init tests LebenHv, while IstUebergangsalterKindErlaubt tests Rente, so the bounds and
        /// the permission come from separate members.
        /// </summary>
        private void Init()
        {
            if (LebenHv.IstJuniorSchutzBriefEinVersorger())
            {
                MinWert = 18;
                MaxWert = 27;
            }
        }

        /// <summary>
        /// Returns the same 27 that Init uses as MaxWert.
        /// </summary>
        public static int Standardwert()
        {
            return 27;
        }

        public bool IstUebergangsalterKindErlaubt()
        {
            IBT_Meldung meldung;
            return IstUebergangsalterKindErlaubt(out meldung);
        }
        /// <summary>
        /// Checks run in order: product, then Rente, then the single-provider junior protection
        /// letter. The first missing item decides which reason text goes into _meldung, and on
        /// success _meldung is set to null.
        /// </summary>
        public bool IstUebergangsalterKindErlaubt(out IBT_Meldung _meldung)
        {
            if (Lebenprodukt == null)
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein eines Lebenproduktes"));
                return false;
            }

            var rente = Rente;
            if (rente == null)
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein einer Hauptversicherung vom Typ Rente"));
                return false;
            }

            if (!rente.IstJuniorSchutzBriefEinVersorger())
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein eines mitversicherten Versorgers"));
                return false;
            }

            _meldung = null;
            return true;
        }

        /// <summary>
        /// Public static and writable, and inserted into every message and notice this class
        /// builds, so changing it affects all of them.
        /// </summary>
        public static String Feldtext = "Versorgungsphase bis Alter";

        /// <summary>
        /// Returns null when no rule is broken, otherwise an error for the first broken rule only.
        /// </summary>
        public IBT_Meldung PruefeUebergangsalterKindUndVersorgungsdauer()
        {
            if (IstUebergangsalterKindErlaubt())
            {
                if (Lebenprodukt == null) return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung("LebenProdukt nicht bestückt");
                if (Lebenprodukt.BieneMajaDaten == null) return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung("LebenProdukt: BieneMajaDaten nicht bestückt");
                var _wert = Lebenprodukt.BieneMajaDaten.UebergangsalterKind;

                // A permitted but empty field is an error here, whereas the correction method
                // fills it with MinWert instead.
                if (!_wert.HasValue)
                {
                    String fehler = string.Format(Resources.FehlerDatenklasseNichtBestueckt, Feldtext);
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(fehler);
                }

                // Example: with bounds 18 to 27, a value of 16 returns MinFehlertext and 30
                // returns MaxFehlertext.
                if (_wert < MinWert)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(MinFehlertext);
                }
                if (_wert > MaxWert)
                {
                    return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(MaxFehlertext);
                }

                // Null when EintrittsalterKind is null, which skips the duration rule. Example: 24
                // minus entry age 22 gives 2, below 3, so an error is returned.
                var wert2 = _wert - EintrittsalterKind;
                if (wert2 != null)
                {
                    if (wert2 < 3)
                    {
                        return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung("Die Versorgungsdauer darf nicht niedriger als " + 3 + " Jahre sein.");
                    }
                }
            }
            else
            {
                // When the field is not permitted, only a stored value above 0 is reported, so 0
                // passes here.
                if (Lebenprodukt != null)
                    if (Lebenprodukt.BieneMajaDaten != null)
                        if (Lebenprodukt.BieneMajaDaten.UebergangsalterKind != null)
                            if (Lebenprodukt.BieneMajaDaten.UebergangsalterKind > 0)
                            {
                                String fehler = string.Format(Resources.FehlerDatenklasseBestuecktAberNichtErlaubt, Feldtext);
                                return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(fehler);
                            }
            }
            return null;
        }

        /// <summary>
        /// Returns true when a value was written, with the notice in _meldung. Returns false
        /// otherwise, with _meldung holding the not-allowed reason or null.
        /// </summary>
        public bool KorrigiereUebergangsalterKind(out IBT_Meldung _meldung)
        {
            IBT_Meldung nichterlaubtmeldung = null;
            if (IstUebergangsalterKindErlaubt(out nichterlaubtmeldung))
            {
                var wert = Lebenprodukt.GetUebergangsalterKind();

                // Fills an empty field with MinWert and returns at once, so the duration rule is
                // not applied in this call.
                if (wert == null)
                {
                    Lebenprodukt.SetUebergangsalterKind(MinWert);
                    String hinweis = string.Format(Resources.HinweisKorrekturJahre, Feldtext, MinWert);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(hinweis);
                    return true;
                }

                // Example: 16 becomes 18 and the notice names both the old and the new value.
                // Because of the early return, a further call is needed before the duration rule
                // is checked against the new value.
                if (wert < MinWert)
                {
                    Lebenprodukt.SetUebergangsalterKind(MinWert);
                    String hinweis = string.Format(Resources.HinweisAenderungJahre, Feldtext, wert, MinWert);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(hinweis);
                    return true;
                }

                // Clamps down to MaxWert; 30 becomes 27 with bounds 18 to 27.
                if (wert > MaxWert)
                {
                    Lebenprodukt.SetUebergangsalterKind(MaxWert);
                    String hinweis = string.Format(Resources.HinweisAenderungJahre, Feldtext, wert, MaxWert);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(hinweis);
                    return true;
                }

                // Null entry age leaves wert2 null, so no duration correction is attempted.
                var wert2 = wert - EintrittsalterKind;
                if (wert2 != null)
                {
                    if (wert2 < 3 && !(EintrittsalterKind + 3 > MaxWert))
                    {
                        // Raises the value to entry age plus three, for example entry age 22 gives
                        // 25. No correction is made when that would exceed MaxWert, since no value
                        // then satisfies both rules.
                        var korr = EintrittsalterKind + 3;
                        Lebenprodukt.SetUebergangsalterKind(korr);
                        String hinweis = string.Format(Resources.HinweisAenderungJahre, Feldtext, wert, korr);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(hinweis);
                        return true;
                    }
                }
            }
            else
            {
                // Any non-null stored value, including 0, is reset to null here, although the
                // check method only flags values above 0.
                if (Lebenprodukt != null)
                    if (Lebenprodukt.BieneMajaDaten != null)
                        if (Lebenprodukt.GetUebergangsalterKind() != null)
                        {
                            Lebenprodukt.SetUebergangsalterKind(null);
                            String hinweis = string.Format(Resources.HinweisFeldNichtErlaubtDatenklasseZurueckgesetzt, Feldtext);
                            _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(hinweis);
                            return true;
                        }
            }

            // Reached when the field is permitted and already valid (nichterlaubtmeldung is null)
            // or when it is not permitted and nothing was stored (it holds the reason).
            _meldung = nichterlaubtmeldung;
            return false;
        }


    }
}
