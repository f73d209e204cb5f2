/*
 * Pairs each of the three BT_ST_Eigenbeitragsart values with a display text and a key, and moves
 * that value between the ZulagenDaten of a product's GetZulagenRenteHV result and a selection
 * list. Create turns a key or a product into an entry. FuelleBipro and SetOptimierung store the
 * value for a chosen key, and Löschen clears it through SetOptimierung. GetOptimierung returns the
 * stored value as plain text without matching it to an entry. Keys are the enum names, but the
 * display text of Individuell differs from its key.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Konstantenklasse für BT_ST_Eigenbeitragsart.
    /// </summary>
    public class BT_OptimierungZulagenRenteInfo
        : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BT_OptimierungZulagenRenteInfo(string _text, string _schluessel, BT_ST_Eigenbeitragsart _eigenbeitragsart)
            : base(_text, _schluessel)
        {
            // The constructor is public, so callers can build entries beyond the three presets,
            // but Alle and Create never return such entries.
            Eigenbeitragsart = _eigenbeitragsart;
        }

        #region Properties

        public BT_ST_Eigenbeitragsart Eigenbeitragsart { get; set; }

        #endregion

        #region Attribute

        /// <summary>
        /// Each access creates a new instance, so entries must be compared by key, not by
        /// reference.
        /// </summary>
        public static BT_OptimierungZulagenRenteInfo Zulagenoptimiert
        {
            get
            {
                return new BT_OptimierungZulagenRenteInfo("Zulagenoptimiert", BT_ST_Eigenbeitragsart.Zulagenoptimiert.ToString(), BT_ST_Eigenbeitragsart.Zulagenoptimiert);
            }
        }

        public static BT_OptimierungZulagenRenteInfo Steueroptimiert
        {
            get
            {
                return new BT_OptimierungZulagenRenteInfo("Steueroptimiert", BT_ST_Eigenbeitragsart.Steueroptimiert.ToString(), BT_ST_Eigenbeitragsart.Steueroptimiert);
            }
        }

        public static BT_OptimierungZulagenRenteInfo Individuell
        {
            get
            {
                // The display text "Individuelle Vorgabe" and the key "individuell" differ, so
                // lookups must use the key.
                return new BT_OptimierungZulagenRenteInfo("Individuelle Vorgabe", BT_ST_Eigenbeitragsart.individuell.ToString(), BT_ST_Eigenbeitragsart.individuell);
            }
        }

        #endregion

        #region auf Basis der Attributeigenschaften generierte Funktionen

        /// <summary>
        /// Create, FuelleBipro and SetOptimierung search this sequence, which has the same order as
        /// Liste.
        /// </summary>
        public static IEnumerable<BT_OptimierungZulagenRenteInfo> Alle()
        {
            yield return Zulagenoptimiert;
            yield return Steueroptimiert;
            yield return Individuell;
        }

        public static BT_OptimierungZulagenRenteInfo Create(string _schluessel)
        {
            // A null, empty or whitespace-only key gives null.
            if (string.IsNullOrWhiteSpace(_schluessel))
                return null;

            // The match is exact and case-sensitive: "Steueroptimiert" finds its entry, while
            // "steueroptimiert" gives null.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        public static BT_OptimierungZulagenRenteInfo Create(BT_Produkt _produkt)
        {
            if (_produkt == null)
                return null;
            // A product with no result from GetZulagenRenteHV, or with no ZulagenDaten, gives
            // null.
            var zulagenRente = _produkt.GetZulagenRenteHV();
            if (zulagenRente == null || zulagenRente.ZulagenDaten == null)
                return null;
            var eigenbeitragsart = zulagenRente.ZulagenDaten.Eigenbeitragsart;
            if (eigenbeitragsart == null)
                return null;
            // The stored enum value is turned into its name and resolved by key; for example,
            // individuell resolves to the Individuell entry.
            return Create(eigenbeitragsart.ToString());
        }

        public static void FuelleBipro(string _schluessel, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;
            var zulagenRente = _lebenProdukt.GetZulagenRenteHV();
            if (zulagenRente == null || zulagenRente.ZulagenDaten == null)
                return;
            // Only a null or empty key clears the value. A whitespace-only key goes on to the
            // lookup, matches nothing and leaves the value unchanged.
            if (string.IsNullOrEmpty(_schluessel))
            {
                zulagenRente.ZulagenDaten.Eigenbeitragsart = null;
                return;
            }
            // An unknown key is ignored, so the previous value stays.
            var info = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
            if (info == null)
                return;
            zulagenRente.ZulagenDaten.Eigenbeitragsart = info.Eigenbeitragsart;
        }

        #endregion

        #region FremdeElemente

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return Zulagenoptimiert.AuswahlEintrag();
            yield return Steueroptimiert.AuswahlEintrag();
            yield return Individuell.AuswahlEintrag();
        }

        /// <summary>
        /// Unlike Create, this returns the text without looking it up in Alle, so a value outside
        /// the three entries still comes back as its name.
        /// </summary>
        public static string GetOptimierung(BT_Produkt _produkt)
        {
            if (_produkt == null)
                return null;
            var zulagenRente = _produkt.GetZulagenRenteHV();
            if (zulagenRente == null || zulagenRente.ZulagenDaten == null)
                return null;
            var eigenbeitragsart = zulagenRente.ZulagenDaten.Eigenbeitragsart;
            if (eigenbeitragsart == null)
                return null;
            return eigenbeitragsart.ToString();
        }

        /// <summary>
        /// Works like FuelleBipro: a null or empty key clears the value, an unknown key changes
        /// nothing, and a known key stores its enum value.
        /// </summary>
        public static void SetOptimierung(string _schluessel, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;
            var zulagenRente = _lebenProdukt.GetZulagenRenteHV();
            if (zulagenRente == null || zulagenRente.ZulagenDaten == null)
                return;
            if (string.IsNullOrEmpty(_schluessel))
            {
                zulagenRente.ZulagenDaten.Eigenbeitragsart = null;
                return;
            }
            var info = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
            if (info == null)
                return;
            zulagenRente.ZulagenDaten.Eigenbeitragsart = info.Eigenbeitragsart;
        }

        /// <summary>
        /// Passing null makes SetOptimierung clear Eigenbeitragsart. A product without ZulagenDaten
        /// stays untouched.
        /// </summary>
        public static void Löschen(BT_Produkt _lebenProdukt)
        {
            SetOptimierung(null, _lebenProdukt);
        }

        #endregion
    }
}
