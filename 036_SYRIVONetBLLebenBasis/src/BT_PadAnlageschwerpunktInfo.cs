/*
 * Defines a fixed set of investment-focus entries, each pairing a display text with a
 * BT_ST_Anlageschwerpunkt value whose enum name is its string key. Callers use these entries to
 * read and write the focus of the fund share at a given position of a BT_FondsPortfolio. Lookups
 * scan Alle, either by key (Get) or by enum value, and the read methods turn a share's stored
 * value back into one of these entries. Writing a focus may append a new share, and for three
 * focus values it caps the share's percentage at 20. Auswahlliste builds a shared selection list
 * once, on its first call.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_PadAnlageschwerpunktInfo : BT_InfoBasis
    {
        /// <summary>
        /// The constructor takes each entry's key from the enum name, so Get("AK") returns this
        /// instance.
        /// </summary>
        public static readonly BT_PadAnlageschwerpunktInfo AktienfondsDeutschland = new BT_PadAnlageschwerpunktInfo("Aktienfonds Deutschland", BT_ST_Anlageschwerpunkt.AK);

        public static readonly BT_PadAnlageschwerpunktInfo AktienfondsEuropa = new BT_PadAnlageschwerpunktInfo("Aktienfonds Europa", BT_ST_Anlageschwerpunkt.AE);

        public static readonly BT_PadAnlageschwerpunktInfo AktienfondsNordamerika = new BT_PadAnlageschwerpunktInfo("Aktienfonds Nordamerika", BT_ST_Anlageschwerpunkt.AN);

        public static readonly BT_PadAnlageschwerpunktInfo AktienfondsPazifikAsien = new BT_PadAnlageschwerpunktInfo("Aktienfonds Pazifik/Asien", BT_ST_Anlageschwerpunkt.AA);

        public static readonly BT_PadAnlageschwerpunktInfo AktienfondsWelt = new BT_PadAnlageschwerpunktInfo("Aktienfonds Welt", BT_ST_Anlageschwerpunkt.AW);

        public static readonly BT_PadAnlageschwerpunktInfo AktienfondsEmergingMarkets = new BT_PadAnlageschwerpunktInfo("Aktienfonds Emerging Markets", BT_ST_Anlageschwerpunkt.AS);

        public static readonly BT_PadAnlageschwerpunktInfo ThemenFonds = new BT_PadAnlageschwerpunktInfo("ThemenFonds", BT_ST_Anlageschwerpunkt.TF);

        public static readonly BT_PadAnlageschwerpunktInfo GemischteFonds = new BT_PadAnlageschwerpunktInfo("Gemischte Fonds", BT_ST_Anlageschwerpunkt.OF);

        public static readonly BT_PadAnlageschwerpunktInfo Rentenfonds = new BT_PadAnlageschwerpunktInfo("Rentenfonds", BT_ST_Anlageschwerpunkt.RF);

        public static readonly BT_PadAnlageschwerpunktInfo Wertsicherungsfonds = new BT_PadAnlageschwerpunktInfo("Wertsicherungsfonds", BT_ST_Anlageschwerpunkt.WF);

        public static readonly BT_PadAnlageschwerpunktInfo ExchangeTradedFunds = new BT_PadAnlageschwerpunktInfo("Exchange Traded Funds", BT_ST_Anlageschwerpunkt.MF);

        /// <summary>
        /// Guards the one-time build of auswahlliste in Auswahlliste.
        /// </summary>
        private static readonly object lockAuswahlliste = new object();

        /// <summary>
        /// Built lazily and then shared: every caller of Auswahlliste receives this same list
        /// instance.
        /// </summary>
        private static List<BT_AuswahlEintrag<string>> auswahlliste;

        /// <summary>
        /// Key matched by Get; it is set from the enum name, so it equals
        /// anteil.Anlageschwerpunkt.ToString() for a stored value.
        /// </summary>
        public string Schluessel { get; set; }

        public BT_ST_Anlageschwerpunkt? Anlageschwerpunkt { get; set; }

        private BT_PadAnlageschwerpunktInfo(string _text, BT_ST_Anlageschwerpunkt _anlageschwerpunkt)
            : base(_text)
        {
            Schluessel = _anlageschwerpunkt.ToString();
            Anlageschwerpunkt = _anlageschwerpunkt;
        }

        /// <summary>
        /// Returns null when the portfolio is null, when _index is outside FondsAnteil
        /// (ElementAtOrDefault yields null there, also for negative indices) or when the share has
        /// no focus. Otherwise the stored enum is turned into its name and matched against
        /// Schluessel.
        /// </summary>
        public static BT_PadAnlageschwerpunktInfo GetInfo(BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            if (_fondsPortfolio == null)
            {
                return null;
            }

            BT_FondsAnteil anteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (anteil == null || !anteil.Anlageschwerpunkt.HasValue)
            {
                return null;
            }

            return Get(anteil.Anlageschwerpunkt.ToString());
        }

        /// <summary>
        /// Goes through GetInfo, so a stored value that matches no entry in Alle also yields null
        /// here.
        /// </summary>
        public static BT_ST_Anlageschwerpunkt? GetAnlageschwerpunkt(BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            BT_PadAnlageschwerpunktInfo info = GetInfo(_fondsPortfolio, _index);
            if (info != null)
            {
                return info.Anlageschwerpunkt;
            }

            return null;
        }

        /// <summary>
        /// Makes the same checks as GetInfo and returns the matched entry's key, or null if no
        /// entry has that key.
        /// </summary>
        public static string GetSchluessel(BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            if (_fondsPortfolio == null)
            {
                return null;
            }

            BT_FondsAnteil anteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (anteil == null || !anteil.Anlageschwerpunkt.HasValue)
            {
                return null;
            }

            return Get(anteil.Anlageschwerpunkt.ToString())?.Schluessel;
        }

        /// <summary>
        /// Does a linear, case-sensitive string comparison over Alle, and a null or unknown key
        /// returns null. Alle includes Wertsicherungsfonds, so "WF" is found here even though
        /// Auswahlliste omits it.
        /// </summary>
        public static BT_PadAnlageschwerpunktInfo Get(string _schluessel)
        {
            return Alle().FirstOrDefault((BT_PadAnlageschwerpunktInfo _info) => _info.Schluessel == _schluessel);
        }

        /// <summary>
        /// An unknown key resolves to null and so clears the focus through the overload below.
        /// </summary>
        public static void Set(string _schluessel, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            Set(Get(_schluessel), _fondsPortfolio, _index);
        }

        /// <summary>
        /// Matches by enum value over Alle, where each of the eleven values occurs once; a value
        /// not in Alle gives null and clears the focus.
        /// </summary>
        public static void Set(BT_ST_Anlageschwerpunkt _anlageschwerpunkt, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            Set(Alle().FirstOrDefault((BT_PadAnlageschwerpunktInfo _info) => _info.Anlageschwerpunkt == _anlageschwerpunkt), _fondsPortfolio, _index);
        }

        /// <summary>
        /// A null _info only clears the focus of an existing share and never adds one.
        /// </summary>
        public static void Set(BT_PadAnlageschwerpunktInfo _info, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            // Upper bound applied to the percentage of shares whose focus is AA, AW or AS.
            int maxProzentsatz = 20;
            if (_fondsPortfolio == null)
            {
                return;
            }

            BT_FondsAnteil anteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (_info == null)
            {
                if (anteil != null)
                {
                    anteil.Anlageschwerpunkt = null;
                }
            }
            else
            {
                // When _index is past the end, a new share is appended at the end of FondsAnteil,
                // which is position _index only if _index equals the current count. For example,
                // with two shares and _index 5 the new share lands at position 2.
                if (anteil == null)
                {
                    anteil = new BT_FondsAnteil();
                    _fondsPortfolio.FondsAnteil.Add(anteil);
                }

                if (anteil != null)
                {
                    anteil.Anlageschwerpunkt = _info.Anlageschwerpunkt;
                    BT_ST_Anlageschwerpunkt? anlageschwerpunkt = _info.Anlageschwerpunkt;
                    // Returns unless the focus is AA, AW or AS and the percentage exceeds 20. A
                    // null Prozentsatz does not compare as greater, so it stays null. For example,
                    // AW with 35 becomes 20, while AW with 20 or RF with 35 stays unchanged.
                    if ((!((anlageschwerpunkt.GetValueOrDefault() == BT_ST_Anlageschwerpunkt.AA) & anlageschwerpunkt.HasValue) && !((anlageschwerpunkt.GetValueOrDefault() == BT_ST_Anlageschwerpunkt.AW) & anlageschwerpunkt.HasValue) && !((anlageschwerpunkt.GetValueOrDefault() == BT_ST_Anlageschwerpunkt.AS) & anlageschwerpunkt.HasValue)) || !(anteil.Prozentsatz > maxProzentsatz))
                    {
                        return;
                    }

                    anteil.Prozentsatz = maxProzentsatz;
                }
            }
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the list exists, and the
        /// inner test keeps two racing threads from both building it.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            if (auswahlliste == null)
            {
                lock (lockAuswahlliste)
                {
                    if (auswahlliste == null)
                    {
                        // Ten entries in display order; Wertsicherungsfonds is not among them, so
                        // it can be looked up but is not offered for selection.
                        auswahlliste = new List<BT_AuswahlEintrag<string>>
                        {
                            AktienfondsDeutschland.AuswahlEintrag,
                            AktienfondsEuropa.AuswahlEintrag,
                            AktienfondsNordamerika.AuswahlEintrag,
                            AktienfondsPazifikAsien.AuswahlEintrag,
                            AktienfondsWelt.AuswahlEintrag,
                            AktienfondsEmergingMarkets.AuswahlEintrag,
                            ThemenFonds.AuswahlEintrag,
                            GemischteFonds.AuswahlEintrag,
                            Rentenfonds.AuswahlEintrag,
                            ExchangeTradedFunds.AuswahlEintrag
                        };
                    }
                }
            }

            return auswahlliste;
        }

        /// <summary>
        /// Creates a new entry on every access, with the key as its value and the base text as its
        /// label.
        /// </summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag => new BT_AuswahlEintrag<string>(Schluessel, base.Text);

        /// <summary>
        /// Iterator over all eleven entries in a fixed order; each enumeration starts again from
        /// the top, which Get and the Set overloads rely on when they scan it.
        /// </summary>
        public static IEnumerable<BT_PadAnlageschwerpunktInfo> Alle()
        {
            yield return AktienfondsDeutschland;
            yield return AktienfondsEuropa;
            yield return AktienfondsNordamerika;
            yield return AktienfondsPazifikAsien;
            yield return AktienfondsWelt;
            yield return AktienfondsEmergingMarkets;
            yield return ThemenFonds;
            yield return GemischteFonds;
            yield return Rentenfonds;
            yield return Wertsicherungsfonds;
            yield return ExchangeTradedFunds;
        }
    }
}
