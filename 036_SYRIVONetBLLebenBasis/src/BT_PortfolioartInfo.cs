/*
 * Links each of the four portfolio types to an info object holding a display text and a key that
 * is the enum member's name. Each static property builds a fresh instance. Alle yields the four
 * types in a fixed order. The Create overloads search that sequence and return null when nothing
 * matches. They look up a type by a product's fund portfolios, by key string, or by a tariff
 * optimisation's investment portfolio. FuelleBipro writes the type chosen by key into a product's
 * investment portfolio. Liste offers only the types for which at least one fund is selectable.
 */
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>Bildet über die Portfolioart eine Zuordnung von Fonds-Unterklassen zu den angelegten Portfolioarten</summary>
    public class BT_PortfolioartInfo : BT_InfoBasis
    {
        #region private c'tor
        /// <summary>Wird privat gehalten, weil sowieso nur statisch instanziiert werden soll.</summary>
        private BT_PortfolioartInfo(string _text, string _schluessel, BT_ST_Portfolioart? _portfolioart)
            : base(_text)
        {
            this.Schluessel = _schluessel;
            this.Portfolioart = _portfolioart;
        }
        #endregion

        #region Properties
        /// <summary>Schlüssel zur Rückwärtsbestimmung</summary>
        public string Schluessel { get; set; }

        /// <summary>Fonds-Subklasse der Liste</summary>
        public BT_ST_Portfolioart? Portfolioart { get; set; }

        /// <summary>Gibt das gleichnamige Auswahlobjekt zurück.</summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            // Builds a new entry on every call, with the key as value and the inherited text as
            // label.
            get { return new BT_AuswahlEintrag<string>(this.Schluessel, base.Text); }
        }
        #endregion

        #region Statische Zugriffe

        /// <summary>Instanz für Vermögensverwaltungsportfolio</summary>
        public static BT_PortfolioartInfo Vermoegensverwaltung
        {
            // The key is the enum name, so Create(string) with "Vermoegensverwaltung" finds this
            // type again. Every access returns a new object, so two results can only be compared
            // by their values, not by reference.
            get { return new BT_PortfolioartInfo("Vermögensverwaltung", BT_ST_Portfolioart.Vermoegensverwaltung.ToString(), BT_ST_Portfolioart.Vermoegensverwaltung); }
        }
        /// <summary>Instanz für Einzelfonds</summary>
        public static BT_PortfolioartInfo Einzelfonds
        {
            get { return new BT_PortfolioartInfo("Einzelfonds", BT_ST_Portfolioart.Einzelfonds.ToString(), BT_ST_Portfolioart.Einzelfonds); }
        }

        /// <summary>Instanz für Strategiedepot-Portfolio</summary>
        public static BT_PortfolioartInfo Depot
        {
            get { return new BT_PortfolioartInfo("Strategiedepots", BT_ST_Portfolioart.Depot.ToString(), BT_ST_Portfolioart.Depot); }
        }

        /// <summary>Instanz für Profi-Auswahl-Depot-Portfolio</summary>
        public static BT_PortfolioartInfo ProfiAuswahlDepot
        {
            get { return new BT_PortfolioartInfo("Profi-Auswahl-Depot", BT_ST_Portfolioart.ProfiAuswahlDepot.ToString(), BT_ST_Portfolioart.ProfiAuswahlDepot); }
        }

        /// <summary>Zählt alle angelegten Fondsarten auf.</summary>
        public static IEnumerable<BT_PortfolioartInfo> Alle()
        {
            // The order matters because the Create overloads return the first match.
            yield return Vermoegensverwaltung;
            yield return Einzelfonds;
            yield return Depot;
            yield return ProfiAuswahlDepot;
        }

        /// <summary>Gibt das gleichnamige Info-Objekt zurück</summary>
        public static BT_PortfolioartInfo Create(BT_Elementarprodukt _elp)
        {
            foreach (BT_PortfolioartInfo _unterkasse in Alle())
            {
                var portfolioart = _unterkasse.Portfolioart;
                // Example: if a product has one Depot and one Einzelfonds portfolio, Einzelfonds
                // is returned because it comes before Depot in Alle. A portfolio whose type is
                // null never matches, because all four candidates have a type.
                if (_elp.FondsPortfolio.Any(x => x.Portfolioart == portfolioart))
                    return _unterkasse;
            }
            return null;
        }

        /// <summary>Erzeugt eine Portfolioart.</summary>
        public static BT_PortfolioartInfo Create(string _wert)
        {
            // A null key returns null without a search. An unknown key also gives null through
            // FirstOrDefault.
            if (_wert == null)
                return null;
            // Uses case-sensitive ordinal string equality, so "depot" does not match "Depot" and
            // yields null.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _wert);
        }
        public static BT_PortfolioartInfo Create(BT_TarifOptimierung _top)
        {
            foreach (BT_PortfolioartInfo _unterkasse in Alle())
            {
                BT_ST_Portfolioart? _x = _unterkasse.Portfolioart;
                // This is the same value in every iteration. If it is null or not one of the four
                // types, the loop falls through and returns null.
                BT_ST_Portfolioart? _y = _top.Ueberschuss.Investmentanlage.Portfolioart;
                if (_x == _y)
                    return _unterkasse;
            }
            return null;
        }

        /// <summary>Befüllt den Elementarproduftknoten mit den Fondsart-Informationen.</summary>
        public static void FuelleBipro(string _wert, BT_Elementarprodukt _ep)
        {
            if (_ep == null)
                return;
            var portfolio = _ep.GetInvestmentanlagePortfolio();
            // When the product has no investment portfolio yet, an empty one is added so the type
            // can be stored.
            if (portfolio == null)
                _ep.FondsPortfolio.Add(portfolio = new BT_FondsPortfolio());
            // Fetches the portfolio again through the getter, so the type is written only to the
            // portfolio the getter returns. If it returns none, the null check below skips the
            // assignment.
            portfolio = _ep.GetInvestmentanlagePortfolio();
            // A null or unknown key sets the type to null, clearing any earlier value instead of
            // keeping it.
            BT_PortfolioartInfo info = Create(_wert);
            if (portfolio != null)
                portfolio.Portfolioart = info != null ? info.Portfolioart : null;

            // Unless the surplus use before benefit is ModellKRI_104, the surplus use before
            // annuity start is set to investment. With that model it stays unchanged.
            if (_ep.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungErweitert.ModellKRI_104)
                BT_UeberschussInfo.SetzeVorRentenbeginn(BT_EnumUeberschussverwendungBasis.Investmentanlage_12, _ep);
        }

        /// <summary>Filtert die die gültigen Arten von Fondsportfolien heraus</summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Elementarprodukt _hv, IBT_Benutzer _aktuellerBenutzer, bool _vermoegensverwaltungJn, BT_FondsInfo _fondsInfo)
        {
            // Vermögensverwaltung nur erlauben, wenn der Schalter gesetzt ist, der den Fondsumfang auf "zugelassene für Vermögensverwaltung einschränkt"
            if (_vermoegensverwaltungJn && _fondsInfo.FondsAuswahl(_hv, BT_ST_Portfolioart.Vermoegensverwaltung, _aktuellerBenutzer).Count > 0)
                yield return Vermoegensverwaltung.AuswahlEintrag;
            // Each type is offered only if FondsAuswahl finds at least one fund for this product,
            // type and user. Vermögensverwaltung also needs the flag, and when the flag is false
            // its query is skipped. The results keep the order of Alle.
            if (_fondsInfo.FondsAuswahl(_hv, BT_ST_Portfolioart.Einzelfonds, _aktuellerBenutzer).Count > 0)
                yield return Einzelfonds.AuswahlEintrag;
            if (_fondsInfo.FondsAuswahl(_hv, BT_ST_Portfolioart.Depot, _aktuellerBenutzer).Count > 0)
                yield return Depot.AuswahlEintrag;
            if (_fondsInfo.FondsAuswahl(_hv, BT_ST_Portfolioart.ProfiAuswahlDepot, _aktuellerBenutzer).Count > 0)
                yield return ProfiAuswahlDepot.AuswahlEintrag;
        }
        #endregion
    }
}
