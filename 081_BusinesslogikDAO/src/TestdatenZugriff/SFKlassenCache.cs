/*
 * Answers Beitragssatz lookups by SF class and sparte from an embedded CSV that is loaded once
 * under a lock. For each key it picks the row with the latest year-month not after the requested
 * date. Loading goes through the same INITIAL, LADEN, FERTIG sequence as the other caches, and a
 * miss at any step yields null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BusinesslogikDAO.TestdatenZugriff
{
    class SFKlassenCache
    {
        /// <summary>
        /// Maps (sparte, SF class) to all of its rate rows in file order; sorting happens on each
        /// lookup.
        /// </summary>
        static Dictionary<SFKlassenKey, List<SFKlassenValue>> TypklassenCache = new Dictionary<SFKlassenKey, List<SFKlassenValue>>();
        
        static CacheZustand zustand = CacheZustand.INITIAL;

        static readonly object ladeSperre = new object();


        internal static decimal? CacheZugriff(DateTime datum, string sfk, int sparte)
        {
            // Encodes the date as yyyymm so it can be compared with the file's first column: 15
            // March 2024 gives 2024 * 100 + 3 = 202403.
            int jahr = datum.Year * 100 + datum.Month;

            lock (ladeSperre)
            {
                if (zustand == CacheZustand.INITIAL)
                {
                    Initialisiere();
                }
                else if (zustand == CacheZustand.LADEN)
                {
                    // Reached only if a previous load threw while in LADEN; the cache then stays
                    // incomplete and returns null.
                    return null;
                }
            }

            SFKlassenKey key = new SFKlassenKey { SFKlasse = sfk, Sparte = sparte};

            if (TypklassenCache.ContainsKey(key))
            {
                // With rows for 202301 and 202401, a date in 202312 selects 202301; a date before
                // 202301 finds nothing and returns null.
                var folge = TypklassenCache[key].Where(v => v.Jahr <= jahr).OrderBy(v2 => v2.Jahr).LastOrDefault();
                if(folge == null)                
                    return null;                
                return folge.Beitragssatz;
            }

            return null;
        }

        private static void Initialisiere()
        {
            zustand = CacheZustand.LADEN;

            var assembly = Assembly.GetExecutingAssembly();

            using (Stream stream = assembly.GetManifestResourceStream("BusinesslogikDAO.CSVDaten.SF-BEITRAGSSATZ.csv"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] parts = line.Split(';');

                        // This column must use the same yyyymm form, or the comparison in
                        // CacheZugriff mixes scales.
                        int jahr = Convert.ToInt32(parts[0]);                                                
                        int sparte = Convert.ToInt32(parts[1]);
                        string sfk = parts[2];
                        // Convert.ToDecimal uses the current culture, so the file's decimal
                        // separator has to match it.
                        decimal beitragssatz = Convert.ToDecimal(parts[3]);
                        
                        SFKlassenKey key = new SFKlassenKey { Sparte = sparte, SFKlasse = sfk };
                        SFKlassenValue value = new SFKlassenValue {Jahr = jahr, Beitragssatz = beitragssatz};

                        // A repeated key collects every row; if two rows share a Jahr, OrderBy is
                        // stable and the later line in the file wins.
                        if (!TypklassenCache.ContainsKey(key))
                            TypklassenCache.Add(key, new List<SFKlassenValue>());
                        TypklassenCache[key].Add(value);
                    }

                }

            }

            zustand = CacheZustand.FERTIG;
        }
    }

    /// <summary>
    /// Value key: equal when sparte matches and the SF class strings are ordinally equal or both
    /// null; the hash is hash(SFKlasse) * 31 + Sparte.
    /// </summary>
    class SFKlassenKey
    {
        public int Sparte { get; set; }
        public string SFKlasse { get; set; }

        public override int GetHashCode()
        {
            return (SFKlasse?.GetHashCode() ?? 0) * 31 + Sparte;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is SFKlassenKey))
                return false;

            SFKlassenKey a1 = (SFKlassenKey)obj;
            if (Sparte != a1.Sparte)
                return false;

            if (SFKlasse == null)
                return a1.SFKlasse == null;

            return SFKlasse.Equals(a1.SFKlasse);
        }
    }

    class SFKlassenValue
    {
        public int Jahr { get; set; }
        public decimal Beitragssatz { get; set; }
    }
}
