/*
 * Numbers note texts in a sorted dictionary so that each distinct text has one key, reusing an
 * existing text's key and otherwise appending one past the highest key.
 */
namespace SYRIVO.Net.BL.AnalyseDruck
{
    using System;
    using System.Collections.Generic;
    using System.Linq;


    internal static class HinweiseHelfer
    {
        /// <summary>
        /// Fügt der Hinweisliste einen neuen Hinweis hinzu und gibt
        /// die Nummer des Hinweises zurück.
        /// </summary>
        /// <param name="hinweise">Hinweisliste</param>
        /// <param name="hinweis">Hinweis</param>
        /// <returns>Nummer des Hinweises</returns>
        internal static uint AddHinweis(this SortedDictionary<uint, string> hinweise,
                                               string                        hinweis)
        {
            if (hinweise == null)
            {
                throw new ArgumentNullException("hinweise");
            }
            if (hinweis == null)
            {
                throw new ArgumentNullException("hinweis");
            }
            // A repeated text is not added again, so callers get back the number it already has.
            if (hinweise.Count > 0  && hinweise.ContainsValue(hinweis))
            {
                // Sorted enumeration makes this the lowest key holding that text.
                return hinweise.First(hw => hw.Value == hinweis).Key;
            }
            uint key = 1;
            if (hinweise.Count > 0)
            {
                // Keys are sorted, so Last is the highest. For keys {1, 2, 5} the new key is 6,
                // and gaps are not refilled.
                key = hinweise.Keys.Last() + 1;
            }
            hinweise.Add(key, hinweis);

            return key;
        }
    }
}
