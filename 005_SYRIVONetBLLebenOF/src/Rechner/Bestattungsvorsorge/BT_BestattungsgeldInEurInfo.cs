/*
 * Turns whole-euro amounts for funeral provision into selection entries, and writes them to or
 * reads them from the main insurance's list of sums or benefits. A string key picks the kind of
 * entry through GetVsolArt, so FuelleBipro and LeseBipro with the same key work on the same entry.
 * The key BestattungsgeldInEUR maps to the same kind that BT_BestattungsgeldModellInfo fills with
 * a variant.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using BT_VersicherungssummeOderLeistung = SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge
{
    class BT_BestattungsgeldInEurInfo : BT_InfoBasis
    {
        #region Convert
        /// <summary>
        /// Zero shows as "Ohne". Other values use German digit grouping, so 1500 becomes "1.500
        /// EUR", and the entry keeps the raw number as its value.
        /// </summary>
        public static BT_AuswahlEintrag<int?> AuswahlEintrag(int _wert)
        {
            var text = _wert == 0 ? "Ohne" : _wert.ToString("00,0", new CultureInfo("de-DE")) + " EUR";

            return new BT_AuswahlEintrag<int?>(_wert, text);
        }

        /// <summary>
        /// Entries are built lazily as the caller enumerates, in the order of the given array.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<int?>> GeneriereAuswahleintraege(int[] _werte)
        {
            foreach (var wert in _werte)
            {
                yield return AuswahlEintrag(wert);
            }
        }

        /// <summary>
        /// Each of the three lists starts with 0, so "Ohne" always comes first; Gebuehr and Grabmal
        /// offer the same amounts.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<int?>> ListeZusatzgeldGebuehr()
        {
            return GeneriereAuswahleintraege(new[] {0, 1000, 2000, 3000});
        }

        public static IEnumerable<BT_AuswahlEintrag<int?>> ListeZusatzgeldGrabpflege()
        {
            return GeneriereAuswahleintraege(new[] {0, 1500, 2500, 3500});
        }

        public static IEnumerable<BT_AuswahlEintrag<int?>> ListeZusatzgeldGrabmal()
        {
            return GeneriereAuswahleintraege(new[] {0, 1000, 2000, 3000});
        }

        /// <summary>
        /// A null value removes every entry of the key's kind, which also drops any variant stored
        /// on it. Otherwise the first entry of that kind is updated, or a new one is appended, and
        /// its unit and currency are set to euro.
        /// </summary>
        public static void FuelleBipro(BT_Produkt _produkt, string _schluessel, int? _wert)
        {
            var hv = _produkt.GetHauptVersicherung();
            var vsolArt = GetVsolArt(_schluessel);

            if (_wert == null)
            {
                hv.VersicherungssummeOderLeistung.RemoveAll(x => x.ArtID == vsolArt);
                return;
            }

            var vsol = hv.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == vsolArt);
            if (vsol == null)
            {
                vsol = new BT_VersicherungssummeOderLeistung {ArtID = vsolArt};
                hv.VersicherungssummeOderLeistung.Add(vsol);
            }

            vsol.Wert = _wert;
            vsol.Werteinheit = BT_ST_Werteinheit.EURO;
            vsol.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
        }

        /// <summary>
        /// Returns null when no entry of the key's kind exists, matching the null that FuelleBipro
        /// uses for removal.
        /// </summary>
        public static int? LeseBipro(BT_Elementarprodukt _hv, string _schluessel)
        {
            var vsolArt = GetVsolArt(_schluessel);

            var vsol = _hv.VersicherungssummeOderLeistung.FirstOrDefault(x => x.ArtID == vsolArt);
            if (vsol != null)
            {
                return (int?) vsol.Wert;
            }

            return null;
        }

        /// <summary>
        /// Maps the five known keys to entry kinds; any other key gives null.
        /// </summary>
        private static BT_EnumVersicherungssummeOderLeistungBasis GetVsolArt(string _schluessel)
        {
            switch (_schluessel)
            {
                case "ZusatzgeldGebuehrenInEUR":
                    return BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr;
                case "ZusatzgeldGrabpflegeInEUR":
                    return BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege;
                case "ZusatzgeldGrabmalInEUR":
                    return BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabstaette;
                case "BestattungsgeldInEUR":
                    return BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge;
                case "BestattungVersicherungssummeEUR":
                    return BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme;
                default:
                    return null;
            }
        }
        #endregion
    }
}
