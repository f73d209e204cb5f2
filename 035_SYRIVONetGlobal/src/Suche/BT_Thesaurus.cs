/*
 * Maps search text to synonyms from a BT_Synonyme table, either as a list or as one string. Both
 * methods uppercase the input and try it whole first. Only on a miss do they pass it through
 * BT_Suchbasics.NurBuchstabenUndPunkt, split the result at dots and look up each part. BT_Synonyme
 * keeps one lazily created dictionary per instance, which subclasses fill with uppercase keys to
 * suit these uppercased lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Enumerable = System.Linq.Enumerable;

namespace SYRIVO.Net.Global.Suche
{
    public static class BT_Thesaurus
    {
        /// <summary>
        /// Null or empty text, or a missing library, yields an empty list rather than null, so
        /// callers can enumerate the result directly.
        /// </summary>
        public static IList<string> GetMultipartSynonymsAsList(string _gesuchterText, BT_Synonyme _library)
        {
            var ergebnis = new List<string>();

            if (string.IsNullOrEmpty(_gesuchterText) || _library == null)
            {
                return ergebnis;
            }
            string input = _gesuchterText.ToUpper();
            if (_library.ContainsKey(input))
            {
                ergebnis.Add(_library[input]);
            }
            else
            {
                // Parts without an entry are dropped, so the list holds only the synonyms found,
                // in part order. A whole-text hit yields exactly one element.
                string[] parts = BT_Suchbasics.NurBuchstabenUndPunkt(input).Split('.');
                var res = from s in parts where _library.ContainsKey(s) select _library[s];
                ergebnis.AddRange(res);
            }

            return ergebnis;
        }
        
        /// <summary>
        /// Unlike the list version, null or empty text or a missing library returns the input
        /// unchanged. A whole-text hit returns the synonym with no separator.
        /// </summary>
        public static string GetMultipartSynonymsAsString(string _gesuchterText, BT_Synonyme _library, Boolean _mitTrennzeichen = false)
        {
            if (string.IsNullOrEmpty(_gesuchterText) || _library == null)
            {
                return _gesuchterText;
            }
            string input = _gesuchterText.ToUpper();
            if (_library.ContainsKey(input))
            {
                return _library[input];
            }

            StringBuilder result = new StringBuilder();
            string[] parts = BT_Suchbasics.NurBuchstabenUndPunkt(input).Split('.');
            foreach (string s in parts)
            {
                // Unmatched parts are appended as they came out of the split. With
                // _mitTrennzeichen, every part, the last included, is followed by "|". Example:
                // parts RIESTER and KONV give "ZulagenRente|Konventionell|", or
                // "ZulagenRenteKonventionell" without the flag.
                result.Append(_library.ContainsKey(s) ? _library[s] : s);
                if (_mitTrennzeichen)
                {
                     result.Append("|");
                }
            }
            return result.ToString();
        }
    }

    /// <summary>
    /// Lookups go through the dictionary in synonymCollection, whose default comparer is
    /// case-sensitive, so keys must match the uppercased search text exactly.
    /// </summary>
    public abstract class BT_Synonyme
    {
        /// <summary>
        /// Prüft ob die Sammlung den gegebenen Schlüssel enthält
        /// </summary>
        /// <param name="_key">der gegebene Schlüssel</param>
        /// <returns>der Wahrheitswert ob der Schlüssel enthalten ist</returns>
        public Boolean ContainsKey(string _key)
        {
            return synonymCollection.Value.ContainsKey(_key);
        }

        /// <summary>
        /// Der Item-Indexer zum Lesen einzelner Synonyme
        /// </summary>
        /// <param name="_key">der gegebene Schlüssel</param>
        /// <returns>Das Synonym</returns>
        public string this[string _key]
        {
            get
            {
                // The dictionary indexer throws KeyNotFoundException for an absent key, which is
                // why BT_Thesaurus checks ContainsKey first.
                return synonymCollection.Value[_key];
            }
        }

        /// <summary>
        /// Das lazy Dictionary der Synonyme
        /// </summary>
        protected readonly Lazy<Dictionary<string, string>> synonymCollection = new Lazy<Dictionary<string, string>>(() => new Dictionary<string, string>(), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        protected BT_Synonyme()
        {
        }
    }

    /// <summary>
    /// Reading synonymCollection.Value in this constructor creates the dictionary on first use and
    /// fills it. Keys are uppercase to match BT_Thesaurus lookups.
    /// </summary>
    internal class BT_ProduktsucheSynonyme : BT_Synonyme
    {
        public BT_ProduktsucheSynonyme() : base()
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so each key may appear
            // only once; several keys may share one value.
            synonymCollection.Value.Add("RIESTER",    "ZulagenRente");
            synonymCollection.Value.Add("RIESTERRENTE","ZulagenRente");
            synonymCollection.Value.Add("RÜRUP",      "BasisRente");
            synonymCollection.Value.Add("KINDER",     "Biene");
            synonymCollection.Value.Add("KIND",       "Biene");
            synonymCollection.Value.Add("JSB",        "Junior");
            synonymCollection.Value.Add("SSB",        "Schüler Schutz Brief");
            synonymCollection.Value.Add("KONV",       "Konventionell");
            synonymCollection.Value.Add("FOND",       "Nfr");
            synonymCollection.Value.Add("FONDS",      "Nfr");
            synonymCollection.Value.Add("FLV",        "FondsgebundeneLebensversicherung");
            synonymCollection.Value.Add("FRV",        "FondsgebundeneRente");
            synonymCollection.Value.Add("KOMFORT",    "Comfort");
            synonymCollection.Value.Add("COMFORTRENTE","CR");
            synonymCollection.Value.Add("STUFE", "CR");
            synonymCollection.Value.Add("RENTENVERSICHERUNG", "Rente");
            synonymCollection.Value.Add("KONZEPTTARIFE", "Konzept");
            synonymCollection.Value.Add("KONZEPTRENTE",  "Konzept");
            synonymCollection.Value.Add("RISIKOLEBENSVERSICHERUNG", "Risiko");
            synonymCollection.Value.Add("WERTKONTO",  "Rückdeckung");
            synonymCollection.Value.Add("VWL",        "Vermögenswirksame");
            synonymCollection.Value.Add("KLV",        "Kapitalversicherung");
            synonymCollection.Value.Add("UBUZ",       "Unfall");
            synonymCollection.Value.Add("INDEX",      "DAX");
            synonymCollection.Value.Add("ERNST",      "NES");
            synonymCollection.Value.Add("ERNSTFALL",  "NES");
            synonymCollection.Value.Add("ERNSTFALLSCHUTZ", "NES");
            synonymCollection.Value.Add("DREAD" ,     "NES"); 
            synonymCollection.Value.Add("DISEASE",    "NES"); 
            synonymCollection.Value.Add("SCHWERE",    "NES"); 
            synonymCollection.Value.Add("KRANKHEIT",  "NES");
            synonymCollection.Value.Add("KRANKHEITEN","NES");
            synonymCollection.Value.Add("KEYMAN",     "NES");
        }
    }
}
