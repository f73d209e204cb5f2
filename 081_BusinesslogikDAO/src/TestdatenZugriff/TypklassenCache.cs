/*
 * Looks up type classes for an HSN/TSN pair and a date from an embedded CSV that holds one row per
 * pair and year. The first call loads the whole file under the lock and groups rows by zero-padded
 * pair. After that, each lookup picks the row with the latest year not after the date's year. The
 * returned object carries KH, KT and KV, but its Jahr stays 0, because the loader stores the year
 * only in TypklassenValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BusinesslogikDAO.TestdatenZugriff
{
    class TypKlassenCache
    {
        static Dictionary<TypklassenKey, List<TypklassenValue>> TypklassenCache = new Dictionary<TypklassenKey, List<TypklassenValue>>();
        
        static CacheZustand zustand = CacheZustand.INITIAL;

        static readonly object ladeSperre = new object();

        internal static ITypOderRegionalKlassen CacheZugriff(DateTime datum, string hsn, string tsn)
        {
            // Only the year is used; month and day have no effect on the result.
            int jahr = datum.Year;

            lock (ladeSperre)
            {
                if (zustand == CacheZustand.INITIAL)
                {
                    Initialisiere();
                }
                else if (zustand == CacheZustand.LADEN)
                {
                    // Reached only after a load threw while in LADEN; the dictionary then stays
                    // incomplete and lookups return null.
                    return null;
                }
            }

            TypklassenKey key = new TypklassenKey { Hsn = hsn, Tsn = tsn };

            // hsn and tsn must be passed padded to four and three characters, since keys are
            // stored that way.
            if (TypklassenCache.ContainsKey(key))
            {
                var folgen = TypklassenCache[key];
                // For rows from 2019, 2021 and 2023 and a 2022 date, the filter keeps 2019 and
                // 2021, and the last after sorting is 2021; a 2018 date leaves nothing and gives
                // null.
                var folge = folgen.Where(v => v.Jahr <= jahr).OrderBy(v2 => v2.Jahr).LastOrDefault();
                if (folge == null)
                    return null;
                return folge.TypKlassen;
            }

            return null;
        }

        private static void Initialisiere()
        {
            zustand = CacheZustand.LADEN;

            var assembly = Assembly.GetExecutingAssembly();

            using (Stream stream = assembly.GetManifestResourceStream("BusinesslogikDAO.CSVDaten.TYPKLASSEN.csv"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] parts = line.Split(';');

                        // Pads the same way as FahrzeugdatenCache, so both caches accept the same
                        // key format.
                        string hsn = parts[0].PadLeft(4, '0');
                        string tsn = parts[1].PadLeft(3, '0');
                        // Convert.ToInt32 throws on a non-numeric column, which stops the load
                        // with the state still at LADEN.
                        int jahr = Convert.ToInt32(parts[2]);
                        int klassekh = Convert.ToInt32(parts[3]);
                        int klassekt = Convert.ToInt32(parts[4]);
                        int klassekv = Convert.ToInt32(parts[5]);

                        TypklassenKey key = new TypklassenKey {Hsn = hsn, Tsn = tsn};
                        TypOderRegionalKlassen klassen = new TypOderRegionalKlassen { KlasseKH = klassekh, KlasseKT = klassekt, KlasseKV = klassekv };
                        TypklassenValue value = new TypklassenValue {Jahr = jahr, TypKlassen = klassen };

                        // Unlike FahrzeugdatenCache, repeated pairs collect rows; for equal years
                        // the stable OrderBy lets the later line in the file win.
                        if (!TypklassenCache.ContainsKey(key))
                            TypklassenCache.Add(key, new List<TypklassenValue>());
                        TypklassenCache[key].Add(value);
                    }

                }

            }

            zustand = CacheZustand.FERTIG;
        }
    }

    /// <summary>
    /// Value key for type classes: Hsn and Tsn must each be ordinally equal or both null, and the
    /// hash is hash(Hsn) * 31 + hash(Tsn).
    /// </summary>
    class TypklassenKey
    {
        public string Hsn { get; set; }
        public string Tsn { get; set; }

        public override int GetHashCode()
        {
            return (Hsn?.GetHashCode() ?? 0) * 31 + (Tsn?.GetHashCode() ?? 0);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is TypklassenKey))
                return false;

            TypklassenKey a1 = (TypklassenKey)obj;
            bool result = true;
            if (Hsn == null)
                result = result && (a1.Hsn == null);
            else
                result = result && Hsn.Equals(a1.Hsn);
            if (Tsn == null)
                result = result && (a1.Tsn == null);
            else
                result = result && Tsn.Equals(a1.Tsn);

            return result;
        }
    }

    class TypklassenValue
    {
        public int Jahr { get; set; }
        public TypOderRegionalKlassen TypKlassen { get; set; }
    }
}
