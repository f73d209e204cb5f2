/*
 * Computes the Damerau-Levenshtein distance between two strings using a full dynamic-programming
 * table. Each cell holds the cheapest count of deletions, insertions, substitutions and adjacent
 * swaps that turns a prefix of the first word into a prefix of the second. The bottom-right cell
 * is the result.
 */
using System;
using System.Linq;

namespace SYRIVO.Net.Global.Suche
{
    public static class BT_Suchdistanz
    {
        public const int DEFAULT_WORTABSTAND = 1;

        public static int DamerauLevenshteinAbstand(string _wort1, string _wort2)
        {
            // Identical words return 0 before any table is allocated. string.Equals is ordinal, so
            // case differences count as edits and callers must normalise case themselves.
            if (_wort1.Equals(_wort2))
            {
                return 0;
            }
            int i, j;
            // One extra row and column stand for the empty prefix, so words of lengths m and n
            // need (m+1)*(n+1) cells.
            int[,] d = new int[_wort1.Length + 1, _wort2.Length + 1];

            char[] wort1 = _wort1.ToCharArray();
            char[] wort2 = _wort2.ToCharArray();

            // Turning a prefix of length i into the empty string costs i deletions; the j loop
            // below gives the matching insertion costs.
            for (i = 0; i <= wort1.Length; i++)
                d[i, 0] = i;
                
                
            for (j = 0; j <= wort2.Length; j++)
                d[0, j] = j;

            for (i = 1; i <= wort1.Length; i++)
            {
                for (j = 1; j <= wort2.Length; j++)
                {
                    // The cost of the substitution
                    int kostenDerErsetzung = wort1[i - 1] == wort2[j - 1] ? 0 : 1;

                    int kostenDerErsetzungOderUeberNachbarschaft = d[i - 1, j - 1] + kostenDerErsetzung;
                    int kostenDerLoeschung = d[i - 1, j] + 1;
                    int kostenDerEinfuegung =  d[i, j - 1] + 1;
                    
                    int minimum = kostenDerLoeschung;
                    if (kostenDerEinfuegung < minimum) 
                    {
                        minimum = kostenDerEinfuegung;
                    }
                    if (kostenDerErsetzungOderUeberNachbarschaft < minimum) 
                    {
                        minimum = kostenDerErsetzungOderUeberNachbarschaft;
                    }

                    d[i, j] = minimum; // insert //del // subst.
                    // If the last two characters appear swapped, the cost two steps back plus one
                    // is also a candidate. Example: for "ab" against "ba", d[2,2] is first 2, the
                    // swap test holds with kostenDerErsetzung 1, so d[0,0]+1 lowers it to 1.
                    if (i > 1 && j > 1 && wort1[i - 1] == wort2[j - 2] && wort1[i - 2] == wort2[j - 1])
                    {
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + kostenDerErsetzung); // transp.
                    }
                }
            }
            return d[wort1.Length, wort2.Length];
        }
    }
}
