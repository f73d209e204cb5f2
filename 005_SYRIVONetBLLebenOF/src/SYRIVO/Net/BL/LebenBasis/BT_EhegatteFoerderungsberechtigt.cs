/*
 * Maps the spouse's subsidy eligibility between two selectable texts and the nullable flag
 * PartnerIstUnmittelbarFoerderberechtigt in the main insurance's Zulagenrente data. "mittelbar"
 * stands for false, "unmittelbar" for true, and null means unset. The Create overloads read the
 * flag and return the matching entry, FuelleBipro and SetFoerderungsberechtigungEhegatte write it
 * from a selected text, and Löschen clears it. Every reader and writer returns quietly when the
 * product, its Zulagenrente or its ZulagenDaten is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_EhegatteFoerderungsberechtigt : BT_InfoMitSchluessel
    {
        /// <summary>
        /// The text goes to the base as both arguments, and the writers below match a selected
        /// value against Text.
        /// </summary>
        public BT_EhegatteFoerderungsberechtigt(string _text, bool? _foerderungsberechtigt)
            : base(_text, _text)
        {
            FoerderungsberechtigungEhegatte = _foerderungsberechtigt;
        }

        public bool? FoerderungsberechtigungEhegatte { get; set; }

        public static BT_EhegatteFoerderungsberechtigt Mittelbar
        {
            get { return new BT_EhegatteFoerderungsberechtigt("mittelbar", false); }
        }

        public static BT_EhegatteFoerderungsberechtigt Unmittelbar
        {
            get { return new BT_EhegatteFoerderungsberechtigt("unmittelbar", true); }
        }

        public static IEnumerable<BT_EhegatteFoerderungsberechtigt> Alle()
        {
            yield return Mittelbar;
            yield return Unmittelbar;
        }

        public static BT_EhegatteFoerderungsberechtigt Create(bool? _foerderberechtigt)
        {
            // An unset flag gives null rather than an entry, because neither entry holds null.
            if (_foerderberechtigt.HasValue == false)
                return null;

            // Example: true finds Unmittelbar and false finds Mittelbar.
            return Alle().FirstOrDefault(_info => _info.FoerderungsberechtigungEhegatte == _foerderberechtigt);
        }

        public static BT_EhegatteFoerderungsberechtigt Create(BT_Produkt _produkt)
        {
            if (_produkt == null)
                return null;

            var zulRe = _produkt.GetZulagenRenteHV();
            if (zulRe == null || zulRe.ZulagenDaten == null)
                return null;

            return Create(zulRe.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt);
        }

        public static void FuelleBipro(string _schluessel, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            var zulRe = _lebenProdukt.GetZulagenRenteHV();
            if (zulRe == null || zulRe.ZulagenDaten == null)
                return;

            // An empty or null key resets the stored flag to null.
            if (String.IsNullOrEmpty(_schluessel))
                zulRe.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt = null;
            else
            {
                // A text matching neither entry leaves the stored flag unchanged; "unmittelbar"
                // stores true and "mittelbar" stores false.
                var ehegatteInfo = Alle().FirstOrDefault(_info => _info.Text == _schluessel);
                if (ehegatteInfo == null)
                    return;

                zulRe.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt = ehegatteInfo.FoerderungsberechtigungEhegatte;
            }
            
        }

        /// <summary>
        /// Yields the two entries in the same order as Alle.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<String>> Liste()
        {
            yield return Mittelbar.AuswahlEintrag();
            yield return Unmittelbar.AuswahlEintrag();
        }

        public static bool? GetFoerderungsberechtigungEhegatte(BT_Produkt _produkt)
        {
            if (_produkt == null)
                return null;

            var zulRe = _produkt.GetZulagenRenteHV();
            if (zulRe == null || zulRe.ZulagenDaten == null)
                return null;

            return zulRe.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt;
        }

        /// <summary>
        /// Takes the same steps as FuelleBipro: an empty key clears, an unknown text changes
        /// nothing, a known text stores its flag.
        /// </summary>
        public static void SetFoerderungsberechtigungEhegatte(string _schluessel, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            var zulRe = _lebenProdukt.GetZulagenRenteHV();
            if (zulRe == null || zulRe.ZulagenDaten == null)
                return;

            if (String.IsNullOrEmpty(_schluessel))
                zulRe.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt = null;
            else
            {
                var ehegatteInfo = Alle().FirstOrDefault(_info => _info.Text == _schluessel);
                if (ehegatteInfo == null)
                    return;

                zulRe.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt = ehegatteInfo.FoerderungsberechtigungEhegatte;
            }
        }

        /// <summary>
        /// Passing null takes the clearing branch, so the flag becomes null whenever the
        /// Zulagenrente data exist.
        /// </summary>
        public static void Löschen(BT_Produkt _lebenProdukt)
        {
            SetFoerderungsberechtigungEhegatte(null, _lebenProdukt);
        }
    }
}
