/*
 * Defines a fixed set of assumed value-growth rates from 3 to 10 as shared instances and maps them
 * to and from an elementary product's Hochrechnungszins. Liste yields the rates a product may
 * offer, based on product type, fund portfolio and whether the caller is a web service.
 * GetStandardvorbelegung picks a default rate. KorrigiereWertsteigerung uses Liste to move an
 * out-of-range stored rate to the nearest bound through FuelleBipro and returns a hint message.
 * Create finds the instance whose Schluessel equals a given value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Each instance pairs a display text with a numeric rate, and selection lists are built from
    /// these pairs.
    /// </summary>
    public class BT_WertsteigerungInfo : BT_InfoBasis
    {
        public static readonly BT_WertsteigerungInfo Auswahl3 = new BT_WertsteigerungInfo("3", 3.0m);
        public static readonly BT_WertsteigerungInfo Auswahl4 = new BT_WertsteigerungInfo("4", 4.0m);
        public static readonly BT_WertsteigerungInfo Auswahl5 = new BT_WertsteigerungInfo("5", 5.0m);
        public static readonly BT_WertsteigerungInfo Auswahl6 = new BT_WertsteigerungInfo("6", 6.0m);
        public static readonly BT_WertsteigerungInfo Auswahl7 = new BT_WertsteigerungInfo("7", 7.0m);
        public static readonly BT_WertsteigerungInfo Auswahl8 = new BT_WertsteigerungInfo("8", 8.0m);
        public static readonly BT_WertsteigerungInfo Auswahl9 = new BT_WertsteigerungInfo("9", 9.0m);
        public static readonly BT_WertsteigerungInfo Auswahl10 = new BT_WertsteigerungInfo("10", 10.0m);
        /// <summary>
        /// The constructor is private, so only the eight static instances above exist and lookups
        /// can compare against them.
        /// </summary>
        private BT_WertsteigerungInfo(string _text, decimal _wert)
            : base(_text)
        {
            Schluessel = _wert;
        }
        /// <summary>
        /// The rate is compared directly with Hochrechnungszins. Being nullable, it matches that
        /// field's type in lifted comparisons.
        /// </summary>
        public Decimal? Schluessel { get; set; }

        /// <summary>
        /// Passed as the first format argument of the correction hint, ahead of the new rate.
        /// </summary>
        private const string Feldtext = "Angenommene Wertsteigerung";

        /// <summary>
        /// Yields the rates in ascending order. Each value occurs once, so a lookup finds at most
        /// one match.
        /// </summary>
        public static IEnumerable<BT_WertsteigerungInfo> Alle()
        {
            yield return Auswahl3;
            yield return Auswahl4;
            yield return Auswahl5;
            yield return Auswahl6;
            yield return Auswahl7;
            yield return Auswahl8;
            yield return Auswahl9;
            yield return Auswahl10;
        }

        /// <summary>
        /// Creates a new entry on every read, pairing the rate as key with its display text.
        /// </summary>
        public BT_AuswahlEintrag<Decimal?> AuswahlEintrag
        {
            get { return new BT_AuswahlEintrag<decimal?>(Schluessel, Text); }
        }

        /// <summary>
        /// Searches the instances one by one. A null Hochrechnungszins never equals a non-null
        /// rate, so it returns null, as does an unlisted value such as 4.5. _elp must not be null.
        /// </summary>
        public static BT_WertsteigerungInfo Create(BT_Elementarprodukt _elp)
        {
            foreach (BT_WertsteigerungInfo _info in Alle())
            {
                var _erg = _info.Schluessel == _elp.Hochrechnungszins;
                if (_erg)
                {
                    return _info;
                }
            }
            return null;
        }

        /// <summary>
        /// Decimal equality ignores scale, so a value of 4.00m still finds Auswahl4.
        /// </summary>
        public static BT_WertsteigerungInfo Create(Decimal? _wert)
        {
            if (!_wert.HasValue)
            {
                return null;
            }

            return Alle().FirstOrDefault(_info => _info.Schluessel == _wert);
        }

        /// <summary>
        /// A null product does nothing and a null value clears the field. A value with no matching
        /// instance, such as 4.5, leaves the existing field unchanged.
        /// </summary>
        public static void FuelleBipro(Decimal? _wert, BT_Elementarprodukt _elp)
        {
            if (_elp == null)
            {
                return;
            }

            if (!_wert.HasValue)
            {
                _elp.Hochrechnungszins = null;
                return;
            }

            BT_WertsteigerungInfo _info = Create(_wert);
            if (_info != null)
            {
                _elp.Hochrechnungszins = _info.Schluessel;
            }
        }

        /// <summary>
        /// Returns null when the product is null or when no rule below applies.
        /// </summary>
        public static decimal? GetStandardvorbelegung(BT_Elementarprodukt _elementarprodukt)
        {
            if (_elementarprodukt == null)
            {
                return null;
            }

            decimal? vorbelegung = null;

            // Portfolio rules take precedence. An asset-managed product with the defensive,
            // dynamic or offensive portfolio gets 4, 5 or 6 no matter which product-type rules it
            // also meets. Any other portfolio falls through to those rules.
            if (_elementarprodukt.HatVermoegensverwaltung())
            {
                BT_FondsPortfolio _portfolio = _elementarprodukt.GetInvestmentanlagePortfolio();
                if (_portfolio != null)
                {
                    if (_portfolio.Depotnummer == BT_Elementarprodukt.PortfolioDefensiv)
                    {
                        return Auswahl4.Schluessel;
                    }
                    if (_portfolio.Depotnummer == BT_Elementarprodukt.PortfolioDynamisch)
                    {
                        return Auswahl5.Schluessel;
                    }
                    if (_portfolio.Depotnummer == BT_Elementarprodukt.PortfolioOffensiv)
                    {
                        return Auswahl6.Schluessel;
                    }
                }
            }

            // The first matching rule wins. A Dax-Rente that is also fund-linked gets 4, not 6.
            if (_elementarprodukt.IstDaxRente() || _elementarprodukt.IstKonzeptTarif())
            {
                vorbelegung = Auswahl4.Schluessel;
            }
            else if (_elementarprodukt.IstIbu() || (_elementarprodukt.IstKonventionell() && _elementarprodukt.HatInvestBonus()))
            {
                vorbelegung = Auswahl6.Schluessel;
            }
            else if (_elementarprodukt.IstFondsgebunden())
            {
                vorbelegung = Auswahl6.Schluessel;
            }

            return vorbelegung;
        }
        /// <summary>
        /// Returns true only when it has overwritten Hochrechnungszins, and then _meldung holds a
        /// hint. In every other case it returns false with a null message. Example: a Konzept
        /// tariff outside web service use offers 3 to 5, so a stored 8 becomes 5.
        /// </summary>
        public static Boolean KorrigiereWertsteigerung(
            BT_Elementarprodukt _elementarprodukt,
                Boolean _webserviceJN, IBT_Benutzer _aktuellerBenutzer,
            out IBT_Meldung _meldung)
        {
            IBT_Meldung _msg = null;

            if (_elementarprodukt.IstAngenommeneWertsteigerungErlaubt())
            {
                BT_WertsteigerungInfo _herkunftInfo = Create(_elementarprodukt);

                IEnumerable<BT_AuswahlEintrag<decimal?>> _liste = Liste(_elementarprodukt, _webserviceJN, _aktuellerBenutzer);
                // Liste is a lazy iterator, so Count, Min and Max each run it again. An empty list
                // leaves the value untouched.
                if (_liste.Count() == 0)
                {
                    _meldung = _msg;
                    return false;
                }

                decimal? _min = _liste.Min(_x => _x.Schluessel);

                // A stored value with no matching instance, such as null or 4.5, is handled like
                // one below the minimum. It is replaced by the lowest allowed rate, for example 3
                // for a Dax-Rente.
                if (_herkunftInfo == null || _herkunftInfo.Schluessel < _min)
                {
                    FuelleBipro(_min, _elementarprodukt);
                    String _hinweis = String.Format(Properties.Resources.HinweisAngenommeneWertsteigerung, Feldtext, _min);
                    _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(_hinweis);
                    return true;
                }

                // Values between the minimum and maximum are kept even if the list skips them,
                // though every list here is a contiguous run.
                decimal? _max = _liste.Max(_x => _x.Schluessel);
                if (_herkunftInfo.Schluessel > _max)
                {
                    FuelleBipro(_max, _elementarprodukt);
                    String _hinweis = String.Format(Properties.Resources.HinweisAngenommeneWertsteigerung, Feldtext, _max);
                    _meldung = BT_MeldungsFactory.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(_hinweis);
                    return true;
                }

            }
            _meldung = _msg;
            return false;
        }

        /// <summary>
        /// Returns the stored field as it is, without checking it against the allowed choices.
        /// </summary>
        public static Decimal? Wertsteigerung(BT_Elementarprodukt _elementarProdukt)
        {
            return _elementarProdukt.Hochrechnungszins;
        }

        #region Liste

        /// <summary>
        /// Rules are tested in order, the first match ends the sequence, and entries come out
        /// ascending. The web-service flag adds 6 for Konzept tariffs and adds 3 for fund
        /// portfolios and fund-linked products. A product that matches no rule gets an empty
        /// sequence.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<Decimal?>> Liste(
            BT_Elementarprodukt _lep, Boolean _webserviceJN, IBT_Benutzer _aktuellerBenutzer)
        {
            // This body runs on first enumeration, not when Liste is called, so _lep is read at
            // that point.
            BT_FondsPortfolio _portfolio = _lep.GetInvestmentanlagePortfolio();

            if (_lep.IstDaxRente())
            {
                yield return Auswahl3.AuswahlEintrag;
                yield return Auswahl4.AuswahlEintrag;
                yield return Auswahl5.AuswahlEintrag;
                yield return Auswahl6.AuswahlEintrag;
                yield break;
            }

            if (_lep.IstKonzeptTarif())
            {
                yield return Auswahl3.AuswahlEintrag;
                yield return Auswahl4.AuswahlEintrag;
                yield return Auswahl5.AuswahlEintrag;
                if (_webserviceJN)
                {
                    yield return Auswahl6.AuswahlEintrag;
                }
                yield break;
            }

            // Portfolio rules come before the IBU and fund-linked rules. A fluctuating-fund
            // portfolio whose depot is not one of the three listed yields nothing, and later rules
            // are not reached.
            if (_portfolio != null && _portfolio.Portfolioart == BT_ST_Portfolioart.FondsSchwankend)
            {
                if (_portfolio.Depotnummer == BT_Elementarprodukt.PortfolioDynamisch ||
                    _portfolio.Depotnummer == BT_Elementarprodukt.PortfolioOffensiv)
                {
                    if (_webserviceJN)
                    {
                        yield return Auswahl3.AuswahlEintrag;
                    }
                    yield return Auswahl4.AuswahlEintrag;
                    yield return Auswahl5.AuswahlEintrag;
                    yield return Auswahl6.AuswahlEintrag;
                    yield return Auswahl7.AuswahlEintrag;
                    yield return Auswahl8.AuswahlEintrag;
                    yield return Auswahl9.AuswahlEintrag;
                    yield break;
                }

                // A defensive depot is limited to 3 to 6, whereas dynamic and offensive depots go
                // up to 9.
                if (_portfolio.Depotnummer == BT_Elementarprodukt.PortfolioDefensiv)
                {
                    yield return Auswahl3.AuswahlEintrag;
                    yield return Auswahl4.AuswahlEintrag;
                    yield return Auswahl5.AuswahlEintrag;
                    yield return Auswahl6.AuswahlEintrag;
                }
                yield break;
            }

            if (_lep.IstIbu() || (_lep.IstKonventionell() && _lep.HatInvestBonus()))
            {
                yield return Auswahl3.AuswahlEintrag;
                yield return Auswahl4.AuswahlEintrag;
                yield return Auswahl5.AuswahlEintrag;
                yield return Auswahl6.AuswahlEintrag;
                yield return Auswahl7.AuswahlEintrag;
                yield return Auswahl8.AuswahlEintrag;
                yield return Auswahl9.AuswahlEintrag;
                yield break;
            }

            // An immediately starting product with contribution guarantee offers the single choice
            // 6, so the minimum and maximum are both 6 when correcting.
            if (_lep.IstSofortbeginnend() && _lep.HatBeitragserhaltungsgarantie())
            {
                yield return Auswahl6.AuswahlEintrag;
                yield break;
            }

            // Fund-linked products reach this rule only if none of the rules above matched. They
            // get the same range as dynamic portfolios.
            if (_lep.IstFondsgebunden())
            {
                if (_webserviceJN)
                {
                    yield return Auswahl3.AuswahlEintrag;
                }
                yield return Auswahl4.AuswahlEintrag;
                yield return Auswahl5.AuswahlEintrag;
                yield return Auswahl6.AuswahlEintrag;
                yield return Auswahl7.AuswahlEintrag;
                yield return Auswahl8.AuswahlEintrag;
                yield return Auswahl9.AuswahlEintrag;
                yield break;
            }
        }

        #endregion
    }
}
