/*
 * Adds a list filter that keeps entries containing every word of a search string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Service
{
    public static class listhelper
    {
        /// <summary>
        /// Splits the search at spaces and hyphens and keeps entries containing every piece,
        /// ignoring case. For example, "Bad-Ems" keeps "Ems, Bad". An empty piece, as from a double
        /// space, matches every entry, and a null search throws.
        /// </summary>
        public static List<string> SplitContains(this List<string> lst, string search)
        {
            string[] conts = search.Split(' ', '-');
           return lst.Where(x=>conts.All(y=>x.IndexOf(y, StringComparison.CurrentCultureIgnoreCase) > -1)).ToList();

        }
    }
}
