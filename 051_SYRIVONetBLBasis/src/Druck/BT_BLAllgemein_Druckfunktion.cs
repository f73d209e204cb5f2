/*
 * Static helpers that supply values for printed documents. For a life product, a fixed rule order
 * turns flags of the product and its main insurance, plus one user right, into a short
 * product-line phrase. Other helpers turn each product's total premium into a yearly amount and
 * sum it over a TAA. The rest join an application's two agreement texts, and pick the holder of a
 * partner's payout account. None of the methods keep state between calls.
 */
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Linq;
using System.Text;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Basis.Druck
{
    public static class BT_BLAllgemein_Druckfunktion
    {
        #region Methods

        /// <summary>
        /// Entry point for any building block: only a block that is a life `BT_Produkt` gets a
        /// phrase, and every other block or null gives an empty string.
        /// </summary>
        public static string LiefereTextVariableBt000_Z48(BT_Produktbaustein _produktBaustein,BT_TAA _taa)
        {
            if (_produktBaustein == null)
                return "";

            // `as` yields null for other building-block types instead of throwing, so they fall
            // through to the empty result.
            BT_Produkt _produkt = _produktBaustein as BT_Produkt;
            if (_produkt != null)
                return LiefereTextVariableBt000_Z48(_produkt,_taa);

            return "";
        }
        
        /// <summary>
        /// The rules are tested top-down and the first match wins, so their order decides
        /// overlapping cases. For example, a bAV rent tariff whose main insurance is a
        /// VorteilsRente fails the checks at 46, 49 and 52 and returns "zur Betrieblichen
        /// VorteilsRente" at 55.
        /// </summary>
        public static string LiefereTextVariableBt000_Z48(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            if (_lebenProdukt == null)
                return "";
            // Most rules test flags of the main insurance, so a product without one gets no
            // phrase.
            BT_Elementarprodukt _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (_hauptVersicherung == null)
                return "";

            // ZulagenRente and BasisRente are checked before the general rent rule, so they keep
            // their own phrase even if the product is also a rent tariff.
            if (_lebenProdukt.IstZulagenRente())
                return "zur ZulagenRente";

            if (_lebenProdukt.IstBasisRente())
                return "zur BasisRente";

            // PrivatRente applies only to non-bAV rent tariffs whose main insurance is neither
            // VorteilsRente nor BieneMaja.
            if (_lebenProdukt.IstRententarif() && !_hauptVersicherung.IstVorteilsRente() && !_hauptVersicherung.IstBieneMaja() && !_lebenProdukt.IstBav())
                return "zur PrivatRente";

            if (_hauptVersicherung.IstVorteilsRente() && !_lebenProdukt.IstBav())
                return "zur VorteilsRente";

            if (_lebenProdukt.IstBav() && _lebenProdukt.IstRententarif() && !_hauptVersicherung.IstVorteilsRente())
                return "zur BetriebsRente";

            if (_lebenProdukt.IstBav() && _lebenProdukt.IstRententarif() && _hauptVersicherung.IstVorteilsRente())
                return "zur Betrieblichen VorteilsRente";

            if (_lebenProdukt.IstRisikoLebensversicherung() && !_hauptVersicherung.IstBieneMaja())
                return "zur Risiko-Lebensversicherung";

            // Fund-linked life products are excluded here and reach the fund-linked rule at 86
            // instead.
            if (_lebenProdukt.IstLebensversicherung() && !_hauptVersicherung.IstKonzeptTarif() && !_hauptVersicherung.IstFondsgebunden())
                return "zur Kapitalversicherung";

            if (_lebenProdukt.IstLebensversicherung() && _hauptVersicherung.IstKonzeptTarif())
                return "zur Konzept Lebensversicherung";

            // IbuS and SbuS main insurances are decided here, before the user is looked up, so the
            // right checked below never affects them.
            if (_hauptVersicherung.IstIbuS() || _hauptVersicherung.IstSbuS())
                return "zur Schulunfähigkeits-Versicherung";

            // The user is only fetched once the rules that do not depend on it have failed.
            IBT_Benutzer _benutzer = SYRIVO.Net.BL.Basis.BT_Basis.HoleBenutzerAusBipro(_taa);

            // Without the right `L_WerbenamePlanR`, IBU or SBU products get the BU phrase unless
            // the main insurance is an Sgu; that case falls through to 79.
            if ((!SYRIVO.Net.BL.Basis.BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_WerbenamePlanR, _benutzer)) &&
              (_lebenProdukt.IstIbu() || _lebenProdukt.IstSbu()))
            {
                if (!_hauptVersicherung.IstIbuS() && !_hauptVersicherung.IstSbuS() && !_hauptVersicherung.IstSgu())
                    return "zur Berufsunfähigkeits-Versicherung";
            }

            if (_hauptVersicherung.IstSgu())
                return "zur Grundfähigkeits-Versicherung";

            // With the right, IBU or SBU products get this phrase, but only after the Sgu check at
            // 79, so an Sgu main insurance still yields the Grundfähigkeits phrase.
            if (SYRIVO.Net.BL.Basis.BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_WerbenamePlanR, _benutzer) &&
              (_lebenProdukt.IstIbu() || _lebenProdukt.IstSbu()))
                return "zur GesundBU©";

            if (_hauptVersicherung.IstFondsgebunden() && !_hauptVersicherung.IstRententarif())
                return "zur Fondsgebundenen Lebensversicherung";

            if (_lebenProdukt.IstPflegeRente())
                return "zur PflegeRente";

            // BieneMaja risk products were excluded at 58 and get their own phrase here.
            if (_lebenProdukt.IstRisikoLebensversicherung() && _hauptVersicherung.IstBieneMaja())
                return "zur Absicherung Versorger";

            if (_hauptVersicherung.IstRententarif() && _hauptVersicherung.IstBieneMaja() && _hauptVersicherung.IstFondsgebunden())
                return "zur Fondsgebundenen Rentenversicherung";

            if (_hauptVersicherung.IstRententarif() && _hauptVersicherung.IstBieneMaja() && !_hauptVersicherung.IstFondsgebunden())
                return "zur Rentenversicherung";

            if (_hauptVersicherung.IstNES())
                return "zum ErnstfallSchutz";

            // No rule matched; callers get the same empty string as for null input.
            return "";
        }           

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds up the yearly premium of every life product of the TAA; with no products `Sum`
        /// gives 0.
        /// </summary>
        public static decimal LaufenderBeitrag(BT_TAA _taa)
        {
            return _taa.GetLebenProdukte().Sum(lp => LaufenderBeitrag(lp));
        }

        /// <summary>
        /// Finds the total-premium entry (`GesamtbeitragGemaessInkl_01`) whose payment mode matches
        /// the product's, then scales its amount up to a year. If there is no such entry or its
        /// amount is null, the result is 0.
        /// </summary>
        public static decimal LaufenderBeitrag(BT_Produkt _prod)
        {
            decimal _jahresBeitrag = 0;
            BT_ST_Zahlungsweise? _zahlw = _prod.GetZahlweise();
            var _gesBeitr = _prod.Beitrag.FirstOrDefault(_beitr => _beitr.Zahlungsweise == _zahlw && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            if (_gesBeitr != null)
            {
                if (_gesBeitr.Betrag != null)
                {
                    // The amount is known to be non-null here, so the `?? 0` never applies.
                    _jahresBeitrag = _gesBeitr.Betrag ?? 0;
                    if (_zahlw.HasValue)
                    {
                        switch (_zahlw.Value)
                        {
                            // Single payments stay unscaled, quarterly payments are multiplied
                            // by 4, e.g. 50 per quarter becomes 200.
                            case BT_ST_Zahlungsweise.Einmalig_6:
                                break;
                            case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                _jahresBeitrag *= 2;
                                break;
                            case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                _jahresBeitrag *= 4;
                                break;
                            // Any mode not listed above is multiplied by 12, e.g. 25 becomes 300.
                            default:
                                _jahresBeitrag *= 12;
                                break;
                        }
                    }
                    else
                    {
                        // Without a payment mode on the product, the amount is also treated as a
                        // per-twelfth value.
                        _jahresBeitrag *= 12;
                    }
                }
            }
            return _jahresBeitrag;
        }

        /// <summary>
        /// Joins the special and the other agreements with " / ", e.g. "A" and "B" give "A / B". A
        /// single text comes back alone, and two missing texts give an empty string.
        /// </summary>
        public static string LiefertSonstigeVereinbarung(BT_Antrag _antrag)
        {
            // Tracks whether a first text was written, so the separator appears only between two
            // texts.
            bool _hasFirstFlag = false;
            StringBuilder _sb = new StringBuilder();

            if (!string.IsNullOrEmpty(_antrag.BesondereVereinbarungen))
            {
                _sb.Append(_antrag.BesondereVereinbarungen);
                _hasFirstFlag = true;
            }

            if (!string.IsNullOrEmpty(_antrag.SonstigeVereinbarungen))
            {
                if (_hasFirstFlag)
                    _sb.Append(" / ");

                _sb.Append(_antrag.SonstigeVereinbarungen);
            }
            return _sb.ToString();
        }

        /// <summary>
        /// Takes the first partner of the application that has a payout account of type
        /// `AuszahlungskontoSchaden_02`. It returns that account's holder, or the partner's name
        /// string when the holder is empty, and null when no partner has such an account.
        /// </summary>
        public static string LiefertAuszahlungsKontoinhaber(BT_Antrag _antrag)
        {
            var _partner = _antrag.Partnerliste().FirstOrDefault(p => p.Bankverbindung.Any(b => b.Bankverbindung == BT_ST_TypDerBankverbindung.AuszahlungskontoSchaden_02));
            if (_partner != null)
            {
                // Takes the first matching account of that partner; any further accounts of the
                // same type are ignored.
                var _bankverbindung = _partner.Bankverbindung.FirstOrDefault(b => b.Bankverbindung == BT_ST_TypDerBankverbindung.AuszahlungskontoSchaden_02);
                if (_bankverbindung != null)
                {
                    if (string.IsNullOrEmpty(_bankverbindung.Kontoinhaber))
                        return _partner.NamensString(true, true);
                    else
                        return _bankverbindung.Kontoinhaber;
                }
            }
            return null;
        }

        #endregion
    }
}
