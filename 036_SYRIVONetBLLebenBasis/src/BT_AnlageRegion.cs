/*
 * Maps the investment region stored on one fund share of a portfolio to a fixed set of shared
 * instances, and back. Each instance holds a display text and an enum value, and the enum's name
 * is used as its key. Reading turns the share's stored enum into that name and finds the instance
 * in Alle. Writing resolves a key, enum or instance and stores its enum on the share at the index,
 * appending a share when none is there, or clears the region when nothing resolves.
 */
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_AnlageRegion : BT_InfoBasis
    {
        /// <summary>
        /// A null region leaves both Schluessel and AnlageRegion unset, which is what NullAuswahl
        /// relies on.
        /// </summary>
        private BT_AnlageRegion(string _text,
            BT_ST_AnlageRegion? _anlageRegion
            )
            : base(_text)
        {
           
            if( _anlageRegion.HasValue)
            {
                this.Schluessel = _anlageRegion.ToString();    
                this.AnlageRegion = _anlageRegion;
            }
        }
    
        public string Schluessel { get; set; }

        public  BT_ST_AnlageRegion?  AnlageRegion { get; set; }


        public static BT_AnlageRegion GetInfo(
            BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            
            if (_fondsPortfolio == null)
            {
                return null;
            }

            // A negative index or one beyond the list gives null here, so all out-of-range reads
            // return null.
            BT_FondsAnteil fondsanteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (fondsanteil == null)
            {
                return null;
            }

            if (!fondsanteil.AnlageRegion.HasValue)
            {
                return null;
            }

            // The lookup key is the enum name, so Emerging_Markets is found under
            // "Emerging_Markets" and not under its display text.
            return Get(fondsanteil.AnlageRegion.ToString());
        }

         public static BT_ST_AnlageRegion? GetAnlageRegion(
            BT_FondsPortfolio _fondsPortfolio, int _index)
        {
       
            BT_AnlageRegion  info =  GetInfo(_fondsPortfolio, _index);
            if( info != null)
            {
                return info.AnlageRegion;
            }
            return null;

        }

        public static string GetSchluessel(
            BT_FondsPortfolio _fondsPortfolio, int _index)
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
            if (!fondsanteil.AnlageRegion.HasValue)
            {
                return null;
            }

            // Returns the key of the instance found for the stored region, i.e. the enum name
            // again.
            return Get(fondsanteil.AnlageRegion.ToString()).Schluessel;
        }



        public static BT_AnlageRegion Get(string _schluessel)
        {
            // Only the five listed regions can match; a null or unknown key yields null.
            BT_AnlageRegion info = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
            return info;
        }


        public static void Set(
            string _schluessel, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            // A key that does not resolve passes null on, which clears the region of an existing
            // share.
            Set(Get(_schluessel), _fondsPortfolio, _index);
        }

        public static void Set(
            BT_ST_AnlageRegion _AnlageRegion, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            // A region enum that matches none of the listed instances becomes null and clears the
            // share's region.
            Set(Alle().FirstOrDefault(_info => _info.AnlageRegion == _AnlageRegion), _fondsPortfolio, _index);
        }


        public static void Set(
            BT_AnlageRegion _info, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            // wenn gar nichts da ist, dann gibt's auch nichts zum Auswerten
            if (_fondsPortfolio == null)
            {
                return;
            }

            BT_FondsAnteil fondsanteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);

            // With no instance, only an existing share is changed and nothing is appended.
            if (_info == null)
            {
                if (fondsanteil != null)
                {
                    fondsanteil.AnlageRegion = null;
                }
                return;
            }
            else
            {
                if (fondsanteil == null)
                {
                    // Appending puts the share at the list's end: with three shares, writing to
                    // _index 7 fills position 3.
                    fondsanteil = new BT_FondsAnteil();
                    _fondsPortfolio.FondsAnteil.Add(fondsanteil);
                }

                if (fondsanteil != null)
                {
                    fondsanteil.AnlageRegion = _info.AnlageRegion;
                }
            }

        }

    
        /// <summary>
        /// Only the empty choice can be added here, so without it the returned list is empty.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(bool _mitNullauswahl)
        {
            List<BT_AuswahlEintrag<string>> list = new List<BT_AuswahlEintrag<string>>();
            if (_mitNullauswahl)
            {
                list.Add(BT_AnlageRegion.NullAuswahl.AuswahlEintrag);
            }

            return list;
        }

        
        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get
            {
                // Uses the enum-name key with the display text, so EmergingMarkets shows "Emerging
                // Markets" but selects "Emerging_Markets".
                return new BT_AuswahlEintrag<string>(Schluessel, this.Text);
            }
        }


        public static readonly BT_AnlageRegion NullAuswahl = new BT_AnlageRegion(string.Empty, null);
        public static readonly BT_AnlageRegion Deutschland = new BT_AnlageRegion("Deutschland", BT_ST_AnlageRegion.Deutschland);
        public static readonly BT_AnlageRegion Europa = new BT_AnlageRegion("Europa", BT_ST_AnlageRegion.Europa);
        public static readonly BT_AnlageRegion Nordamerika = new BT_AnlageRegion("Nordamerika", BT_ST_AnlageRegion.Nordamerika);
        public static readonly BT_AnlageRegion Welt = new BT_AnlageRegion("Welt", BT_ST_AnlageRegion.Welt);
        /// <summary>
        /// The display text has a space while the key, taken from the enum name, is
        /// Emerging_Markets, so Get("Emerging Markets") finds nothing.
        /// </summary>
        public static readonly BT_AnlageRegion EmergingMarkets = new BT_AnlageRegion("Emerging Markets", BT_ST_AnlageRegion.Emerging_Markets);

        // ------------------------------------------------------------------
        public static IEnumerable<BT_AnlageRegion> Alle()
        // ------------------------------------------------------------------
        {
            // These yields fix the order in which Get searches, and NullAuswahl is not part of it.
            yield return BT_AnlageRegion.Deutschland;
            yield return BT_AnlageRegion.Europa;
            yield return BT_AnlageRegion.Nordamerika;
            yield return BT_AnlageRegion.Welt;
            yield return BT_AnlageRegion.EmergingMarkets;
        }

      public static string AnlageRegionAlsText(BT_ST_AnlageRegion _anlageRegion)
        // --------------------------------------------------------------------------
        {
            // Each case repeats the Text of the matching instance; an enum value outside these
            // five gives an empty string.
            switch (_anlageRegion)
            {
                case BT_ST_AnlageRegion.Deutschland:
                    return "Deutschland";
                case BT_ST_AnlageRegion.Europa:
                    return "Europa";
                case BT_ST_AnlageRegion.Nordamerika:
                    return "Nordamerika";
                case BT_ST_AnlageRegion.Welt:
                    return "Welt";
                case BT_ST_AnlageRegion.Emerging_Markets:
                    return "Emerging Markets";
                
                default:
                    return "";
 
            }
        }
    }
}
