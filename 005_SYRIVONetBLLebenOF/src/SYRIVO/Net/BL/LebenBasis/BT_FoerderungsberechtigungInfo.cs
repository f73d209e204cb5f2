/*
 * Pairs each of the three BT_ST_Foerderungsberechtigung values with a display text and a key, and
 * moves that value between a product and a selection list. Create reads the value from the
 * product's main insurance when that insurance is a BT_ZulagenRente, then resolves it through the
 * key lookup. FuelleBipro writes the value for a chosen key back to the same place, and Liste
 * supplies the entries for selection. Each key is the ToString result of its enum value, so a
 * value read from a product finds the entry with the same name.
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
    /// Konstantenklasse für BT_ST_Foerderungsberechtigung.
    /// </summary>
    public class BT_FoerderungsberechtigungInfo
        : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Konstruktor.
        /// </summary>
        private BT_FoerderungsberechtigungInfo(string _text, string _schluessel, BT_ST_Foerderungsberechtigung _foerderungsberechtigung)
            : base (_text, _schluessel)
        {
            // Only the static properties below build instances, because the constructor is
            // private.
            Foerderungsberechtigung = _foerderungsberechtigung;
        }

        #region Properties

        /// <summary>
        /// The setter is public, but changing it on a returned entry does not affect later reads of
        /// Keine, Selbst or Partner, because each getter builds a new object.
        /// </summary>
        public BT_ST_Foerderungsberechtigung Foerderungsberechtigung { get; set; }

        #endregion

        #region Attribute

        /// <summary>
        /// Each access returns a fresh instance, so entries must be compared by Schluessel or
        /// Foerderungsberechtigung, not by reference.
        /// </summary>
        public static BT_FoerderungsberechtigungInfo Keine
        {
            get
            {
                return new BT_FoerderungsberechtigungInfo("keine", BT_ST_Foerderungsberechtigung.keine.ToString(), BT_ST_Foerderungsberechtigung.keine);
            }
        }

        public static BT_FoerderungsberechtigungInfo Selbst
        {
            get
            {
                return new BT_FoerderungsberechtigungInfo("selbst", BT_ST_Foerderungsberechtigung.selbst.ToString(), BT_ST_Foerderungsberechtigung.selbst);
            }
        }

        public static BT_FoerderungsberechtigungInfo Partner
        {
            get
            {
                return new BT_FoerderungsberechtigungInfo("partner", BT_ST_Foerderungsberechtigung.partner.ToString(), BT_ST_Foerderungsberechtigung.partner);
            }
        }

        #endregion

        #region auf Basis der Attributeigenschaften generierte Funktionen

        /// <summary>
        /// Create and FuelleBipro search this sequence, and Liste repeats the same order: keine,
        /// selbst, partner.
        /// </summary>
        public static IEnumerable<BT_FoerderungsberechtigungInfo> Alle()
        {
            yield return Keine;
            yield return Selbst;
            yield return Partner;
        }

        public static BT_FoerderungsberechtigungInfo Create(string _schluessel)
        {
            // A null, empty or whitespace-only key gives null without searching.
            if (string.IsNullOrWhiteSpace(_schluessel))
                return null;
            
            // The match is exact and case-sensitive: "selbst" finds Selbst, while "Selbst" or any
            // unknown key returns null.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        public static BT_FoerderungsberechtigungInfo Create(BT_Produkt _produkt)
        {
            if (_produkt == null)
                return null;
            // If the main insurance is not a BT_ZulagenRente, the cast yields null and the lookup
            // ends here.
            var zulagenRentenHV = _produkt.GetHauptVersicherung() as BT_ZulagenRente;
            if (zulagenRentenHV == null || zulagenRentenHV.ZulagenDaten == null)
                return null;
            var foerderungsberechtigung = zulagenRentenHV.ZulagenDaten.Foerderungsberechtigung;
            if (foerderungsberechtigung == null)
                return null;
            // Goes through the key lookup: the enum value partner becomes "partner" and resolves
            // to the Partner entry.
            return Create(foerderungsberechtigung.ToString());
        }

        public static void FuelleBipro(string _schluessel, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;
            var zulagenRente = _lebenProdukt.GetHauptVersicherung() as BT_ZulagenRente;
            if (zulagenRente == null || zulagenRente.ZulagenDaten == null)
                return;
           
            // A null, empty or unknown key matches no entry, and the stored value is then left
            // unchanged rather than cleared.
            var info = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
            if (info == null)
                return;
            zulagenRente.ZulagenDaten.Foerderungsberechtigung = info.Foerderungsberechtigung;
        }

        #endregion

        #region FremdeElemente

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return Keine.AuswahlEintrag();
            yield return Selbst.AuswahlEintrag();
            yield return Partner.AuswahlEintrag();
        }

        #endregion

    }
}
