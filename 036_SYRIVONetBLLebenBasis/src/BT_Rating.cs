/*
 * Holds the fixed set of fund ratings that can be stored on a fund share of a portfolio, each with
 * a string key and a display text. Unlike the category and region lookups, the share stores the
 * rating as a string. Reading therefore compares that string directly with each key in Alle, and
 * writing stores the instance's Rating string or null. Set first resolves a key to an instance,
 * and an unknown key clears the rating.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;


    // ----------------------------------------------------------------------
    public class BT_Rating
    // ----------------------------------------------------------------------
    {
        // ------------------------------------------------------------------
        public string Schluessel { get; set; }
        // ------------------------------------------------------------------


        // ------------------------------------------------------------------
        private BT_Rating(string _schluessel, string _guiText)
        // ------------------------------------------------------------------
        {
            // Rating always equals the key, so a stored rating read back through Get(string) finds
            // the same instance.
            this.Schluessel = _schluessel;
            this.Rating = _schluessel;

            this.GuiText = _guiText;
        }


        // ------------------------------------------------------------------
        public string Rating { get; set; }
        // ------------------------------------------------------------------

        // ------------------------------------------------------------------
        public string GuiText { get; set; }
        // ------------------------------------------------------------------

        // ------------------------------------------------------------------
        public static string Get(BT_FondsPortfolio _fondsPortfolio, int _index)
        // ------------------------------------------------------------------
        {
            if (_fondsPortfolio == null)
            {
                return null;
            }

            BT_FondsAnteil fondsanteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (fondsanteil == null)
            {
                return null;
            }

            // A null or unknown stored string matches nothing, because NullAuswahl with its null
            // key is not in Alle, so the method returns null.
            BT_Rating rating = BT_Rating.Get(fondsanteil.Rating);
            if (rating != null)
            {
                return rating.Schluessel;
            }

            return null;
        }

        // ------------------------------------------------------------------
        public static BT_Rating Get(string _schluessel)
        // ------------------------------------------------------------------
        {
            return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        // ------------------------------------------------------------------
        public static void Set(string _schluessel, BT_FondsPortfolio _fondsPortfolio, int _index)
        // ------------------------------------------------------------------
        {
            Set(Get(_schluessel), _fondsPortfolio, _index);
        }

        // ------------------------------------------------------------------
        public static void Set(BT_Rating _rating, BT_FondsPortfolio _fondsPortfolio, int _index)
        // ------------------------------------------------------------------
        {
            // wenn gar nichts da ist, dann gibt's auch nichts zum Auswerten
            if (_fondsPortfolio == null)
            {
                return;
            }

            // Negative indexes are rejected before the lookup, so they never cause a share to be
            // appended.
            if (_index < 0)
            {
                return;
            }

            BT_FondsAnteil fondsanteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            // A missing share is appended even when _rating is null: Set("X", p, 0) on an empty
            // list adds one share with a null rating. The new share sits at the list's end, not
            // necessarily at _index.
            if (fondsanteil == null)
            {
                fondsanteil = new BT_FondsAnteil();
                _fondsPortfolio.FondsAnteil.Add(fondsanteil);
            }

            if (_rating != null)
            {
                fondsanteil.Rating = _rating.Rating;
            }
            else
            {
                fondsanteil.Rating = null;
            }

        }


        // ------------------------------------------------------------------
        public BT_AuswahlEintrag<string> AuswahlEintrag
        // ------------------------------------------------------------------
        {
            get
            {
                // Pairs the key with GuiText, so Kein is shown as "Nicht geratet" while its key is
                // "KeinRating".
                return new BT_AuswahlEintrag<string>(Schluessel, GuiText);
            }
        }

        // ------------------------------------------------------------------
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(bool _mitNullauswahl)
        // ------------------------------------------------------------------
        {
            List<BT_AuswahlEintrag<string>> list = new List<BT_AuswahlEintrag<string>>();
            if (_mitNullauswahl)
            {
                // Only the empty choice is added here; without it the list is empty.
                list.Add(BT_Rating.NullAuswahl.AuswahlEintrag);
            }

            return list;
        }

        /// <summary>
        /// All three values are null, giving a selection entry with a null key and a null text.
        /// </summary>
        public static readonly BT_Rating NullAuswahl = new BT_Rating(null, null);
        /// <summary>
        /// KeinRating is a real key that gets stored on the share, distinct from the null that
        /// NullAuswahl and clearing produce.
        /// </summary>
        public static readonly BT_Rating Kein = new BT_Rating("KeinRating", "Nicht geratet");
        public static readonly BT_Rating A = new BT_Rating("A", "A");
        public static readonly BT_Rating B = new BT_Rating("B", "B");
        public static readonly BT_Rating C = new BT_Rating("C", "C");
        public static readonly BT_Rating D = new BT_Rating("D", "D");
        public static readonly BT_Rating E = new BT_Rating("E", "E");

        // ------------------------------------------------------------------
        public static IEnumerable<BT_Rating> Alle()
        // ------------------------------------------------------------------
        {
            // The yield order fixes the search order for Get, and NullAuswahl is left out, so it
            // can never be found by key.
            yield return BT_Rating.Kein;
            yield return BT_Rating.A;
            yield return BT_Rating.B;
            yield return BT_Rating.C;
            yield return BT_Rating.D;
            yield return BT_Rating.E;
        }
    }
}
