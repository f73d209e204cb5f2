/*
 * Maps the investment category stored on one fund share of a portfolio to a fixed set of shared
 * instances, and back. Each instance pairs a display text with an enum value, and the enum name
 * also serves as its string key. The read methods turn the stored enum into its name and search
 * Alle for that key. The Set overloads first resolve a key, an enum or an instance, then write the
 * enum onto the share at the given index; a null instance clears the value instead.
 */
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_AnlageKategorie : BT_InfoBasis
    {
        /// <summary>
        /// Schluessel and AnlageKategorie are set only when a value is passed, so NullAuswahl keeps
        /// both null and carries just an empty text.
        /// </summary>
        private BT_AnlageKategorie(string _text,
            BT_ST_AnlageKategorie? _anlageKategorie
            )
            : base(_text)
        {
           
            if( _anlageKategorie.HasValue)
            {
                this.Schluessel = _anlageKategorie.ToString();    
                this.AnlageKategorie = _anlageKategorie;
            }
        }
    
        public string Schluessel { get; set; }

        public  BT_ST_AnlageKategorie?  AnlageKategorie { get; set; }


        public static BT_AnlageKategorie GetInfo(
            BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            
            if (_fondsPortfolio == null)
            {
                return null;
            }

            // ElementAtOrDefault yields null both for a negative index and for one past the end,
            // so such indexes end in the null return below rather than throwing.
            BT_FondsAnteil fondsanteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);
            if (fondsanteil == null)
            {
                return null;
            }

            if (!fondsanteil.AnlageKategorie.HasValue)
            {
                return null;
            }

            // ToString on the nullable gives the enum name, e.g. Mischfonds becomes "Mischfonds",
            // which is the key the constructor built for that instance.
            return Get(fondsanteil.AnlageKategorie.ToString());
        }

         public static BT_ST_AnlageKategorie? GetAnlageKategorie(
            BT_FondsPortfolio _fondsPortfolio, int _index)
        {
       
            BT_AnlageKategorie  info =  GetInfo(_fondsPortfolio, _index);
            if( info != null)
            {
                return info.AnlageKategorie;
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
            if (!fondsanteil.AnlageKategorie.HasValue)
            {
                return null;
            }

            // Makes the same checks as GetInfo but returns the matched instance's key, which
            // equals the enum name of the stored value.
            return Get(fondsanteil.AnlageKategorie.ToString()).Schluessel;
        }



        public static BT_AnlageKategorie Get(string _schluessel)
        {
            // Alle leaves out NullAuswahl, so a null or unknown key finds nothing and the result
            // is null.
            BT_AnlageKategorie info = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
            return info;
        }


      public static void Set(
            string _schluessel, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            // A null or unknown key resolves to null, which the instance overload treats as
            // clearing the category.
            Set(Get(_schluessel), _fondsPortfolio, _index);
        }

            
        
        public static void Set(
            BT_ST_AnlageKategorie _anlageKategorie, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            // Compares each listed instance's nullable enum with the argument; a value not among
            // the four gives null and so clears the share's category.
            Set(Alle().FirstOrDefault(_info => _info.AnlageKategorie == _anlageKategorie), _fondsPortfolio, _index);
        }


        public static void Set(
            BT_AnlageKategorie _info, BT_FondsPortfolio _fondsPortfolio, int _index)
        {
            // wenn gar nichts da ist, dann gibt's auch nichts zum Auswerten
            if (_fondsPortfolio == null)
            {
                return;
            }

            BT_FondsAnteil fondsanteil = _fondsPortfolio.FondsAnteil.ElementAtOrDefault(_index);

            // A null instance only clears an existing share; no share is created just to hold
            // nothing.
            if (_info == null)
            {
                if (fondsanteil != null)
                {
                    fondsanteil.AnlageKategorie = null;
                }
                return;
            }
            else
            {
                if (fondsanteil == null)
                {
                    // The new share is appended at the end, not placed at _index: with two shares
                    // and _index 5 it lands at position 2.
                    fondsanteil = new BT_FondsAnteil();
                    _fondsPortfolio.FondsAnteil.Add(fondsanteil);
                }

                if (fondsanteil != null)
                {
                    fondsanteil.AnlageKategorie = _info.AnlageKategorie;
                }
            }

        }

    
        /// <summary>
        /// Only the empty choice is added here, so with _mitNullauswahl false the list comes back
        /// empty.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(bool _mitNullauswahl)
        {
            List<BT_AuswahlEintrag<string>> list = new List<BT_AuswahlEintrag<string>>();
            if (_mitNullauswahl)
            {
                list.Add(BT_AnlageKategorie.NullAuswahl.AuswahlEintrag);
            }

            return list;
        }

        
        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get
            {
                // For NullAuswahl this entry has a null key and an empty display text.
                return new BT_AuswahlEintrag<string>(Schluessel, this.Text);
            }
        }


        public static readonly BT_AnlageKategorie NullAuswahl = new BT_AnlageKategorie(string.Empty, null);
        public static readonly BT_AnlageKategorie Aktienfonds = new BT_AnlageKategorie("Aktienfonds", BT_ST_AnlageKategorie.Aktienfonds);
        public static readonly BT_AnlageKategorie Mischfonds = new BT_AnlageKategorie("Mischfonds", BT_ST_AnlageKategorie.Mischfonds);
        public static readonly BT_AnlageKategorie Rentenfonds = new BT_AnlageKategorie("Rentenfonds", BT_ST_AnlageKategorie.Rentenfonds);
        public static readonly BT_AnlageKategorie Dachfonds = new BT_AnlageKategorie("Dachfonds", BT_ST_AnlageKategorie.Dachfonds);
      

        // ------------------------------------------------------------------
        public static IEnumerable<BT_AnlageKategorie> Alle()
        // ------------------------------------------------------------------
        {
            // The order of these yields is the search order of every lookup, and NullAuswahl is
            // not among them.
            yield return BT_AnlageKategorie.Aktienfonds;
            yield return BT_AnlageKategorie.Mischfonds;
            yield return BT_AnlageKategorie.Rentenfonds;
            yield return BT_AnlageKategorie.Dachfonds;            
        }

        public static string AnlageKategorieAlsText(BT_ST_AnlageKategorie _anlageKategorie)
        // --------------------------------------------------------------------------
        {
            // Returns the same text as the matching instance's Text without any lookup; any other
            // enum value gives an empty string.
            switch (_anlageKategorie)
            {
                case BT_ST_AnlageKategorie.Aktienfonds:
                    return "Aktienfonds";
                case BT_ST_AnlageKategorie.Mischfonds:
                    return "Mischfonds";
                case BT_ST_AnlageKategorie.Rentenfonds:
                    return "Rentenfonds";
                case BT_ST_AnlageKategorie.Dachfonds:
                    return "Dachfonds";

                default:
                    return "";

            }
        }
    }
}
