/*
 * Resolves regional classes from a postcode, place name, date and Wkz, using two embedded CSV
 * tables that are loaded once on first access. The first call holds the lock, moves the state from
 * INITIAL through LADEN to FERTIG and fills both dictionaries; later calls skip loading and read
 * without the lock. A lookup first maps Plz and Ort to the Zbn whose GueltigAb is the latest not
 * after the date. It then maps that Zbn and the Wkz to the row whose AbTarifjahr is the latest not
 * after the date's year. A miss at any step returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace BusinesslogikDAO.TestdatenZugriff
{
    class RegionalKlassenCache
    {
        /// <summary>
        /// Maps (Plz, Ort) to every Zbn row in file order, each carrying its GueltigAb date.
        /// </summary>
        static Dictionary<ZbnKey, List<ZbnValue>> ZbnCache = new Dictionary<ZbnKey, List<ZbnValue>>();

        /// <summary>
        /// Maps (Wkz, Zbn) to every class row for that pair, each carrying its AbTarifjahr.
        /// </summary>
        static Dictionary<RegionalKlassenKey, List<RegionalklassenValue>> RegionalklassenCache = new Dictionary<RegionalKlassenKey, List<RegionalklassenValue>>();

        static CacheZustand zustand = CacheZustand.INITIAL;

        static readonly object ladeSperre = new object();

        internal static ITypOderRegionalKlassen CacheZugriff(DateTime datum, int wkz, string plz, string ort)
        {
            lock (ladeSperre)
            {
                if (zustand == CacheZustand.INITIAL)
                {
                    Initialisiere();
                }
                else if (zustand== CacheZustand.LADEN)
                {
                    // Reached only after a load threw while in LADEN; the cache then keeps
                    // returning null.
                    return null;
                }
            }

            // Ort is compared exactly and was cut to 30 characters on load, so a longer caller
            // value never matches; Plz must be five digits, for example "01234".
            ZbnKey zbnKey = new ZbnKey { Plz = plz, Ort = ort };
            if (ZbnCache.ContainsKey(zbnKey))
            {
                // With rows valid from 2019-01-01 (Zbn 10) and 2021-01-01 (Zbn 12), the date
                // 2020-06-15 keeps only the first row and yields Zbn 10; a date in 2018 leaves no
                // row and returns null.
                var zbnFolge = ZbnCache[zbnKey].Where(v => v.GueltigAb <= datum).OrderBy(v2 => v2.GueltigAb).LastOrDefault();
                if (zbnFolge == null)
                    return null;

                int zbn = zbnFolge.Zbn;

                RegionalKlassenKey regKey = new RegionalKlassenKey { Wkz = wkz, Zbn = zbn };
                if(RegionalklassenCache.ContainsKey(regKey))
                {
                    // Compares years only: rows from 2018, 2020 and 2022 with a 2021 date keep
                    // 2018 and 2020, and the last after sorting is 2020.
                    var regFolge = RegionalklassenCache[regKey].Where(v => v.AbTarifjahr <= datum.Year).OrderBy(v2 => v2.AbTarifjahr).LastOrDefault();
                    if(regFolge == null)
                        return null;
                    // The Jahr of the returned object is 0, because the loader never sets it.
                    return regFolge.RegionalKlassen;
                }
            }

            return null;
        }

        private static void Initialisiere()
        {
            zustand = CacheZustand.LADEN;

            var assembly = Assembly.GetExecutingAssembly();

            using (Stream stream = assembly.GetManifestResourceStream("BusinesslogikDAO.CSVDaten.ZBN.csv"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] parts = line.Split(';');                        
                        // Convert.ToDateTime parses with the current culture, so the file's date
                        // format has to match it.
                        DateTime gueltigab = Convert.ToDateTime(parts[0]);
                        // Columns 1, 2 and 5 are not read; the postcode is padded to five digits,
                        // so "1234" becomes "01234".
                        string plz = parts[3].PadLeft(5,'0');
                        string ort = parts[4];
                        // Cuts place names to 30 characters before they become part of the key.
                        if (ort.Length > 30)
                            ort = ort.Substring(0, 30);
                        int zbn = Convert.ToInt32(parts[6]);

                        ZbnKey key = new ZbnKey { Plz = plz, Ort = ort };
                        ZbnValue value = new ZbnValue { GueltigAb = gueltigab, Zbn = zbn };

                        // A repeated key keeps all of its rows; the lookup does the sorting.
                        if (!ZbnCache.ContainsKey(key))
                            ZbnCache.Add(key, new List<ZbnValue>());
                        ZbnCache[key].Add(value);
                    }
                }
            }

            // Runs only after the Zbn file has been read completely; both files share a single
            // LADEN-to-FERTIG transition.
            using (Stream stream = assembly.GetManifestResourceStream("BusinesslogikDAO.CSVDaten.REGIONALKLASSE.csv"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] parts = line.Split(';');
                        int abtarifjahr = Convert.ToInt32(parts[0]);
                        int zugriffsjahr = Convert.ToInt32(parts[1]);
                        int wkz = Convert.ToInt32(parts[2]);
                        int zbn = Convert.ToInt32(parts[3]);
                        int klassekh = Convert.ToInt32(parts[4]);
                        int klassekt = Convert.ToInt32(parts[5]);
                        int klassekv = Convert.ToInt32(parts[6]);

                        RegionalKlassenKey key = new RegionalKlassenKey { Wkz = wkz, Zbn = zbn };
                        TypOderRegionalKlassen klassen = new TypOderRegionalKlassen { KlasseKH = klassekh, KlasseKT = klassekt, KlasseKV = klassekv };
                        RegionalklassenValue value = new RegionalklassenValue { AbTarifjahr = abtarifjahr, Zugriffsjahr = zugriffsjahr, RegionalKlassen = klassen };

                        if (!RegionalklassenCache.ContainsKey(key))
                            RegionalklassenCache.Add(key, new List<RegionalklassenValue>());
                        RegionalklassenCache[key].Add(value);
                    }

                }

            }

            zustand = CacheZustand.FERTIG;
        }
    }

    /// <summary>
    /// Value key for the Zbn table: Plz and Ort must each be ordinally equal or both null, and the
    /// hash is hash(Plz) * 31 + hash(Ort).
    /// </summary>
    class ZbnKey
    {
        public string Plz { get; set; }
        public string Ort { get; set; }

        public override int GetHashCode()
        {
            return (Plz?.GetHashCode() ?? 0) * 31 + (Ort?.GetHashCode() ?? 0);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ZbnKey))
                return false;

            ZbnKey a1 = (ZbnKey)obj;
            bool result = true;
            if (Plz == null)
                result = result && (a1.Plz == null);
            else
                result = result && Plz.Equals(a1.Plz);
            if(Ort == null)
                result = result && (a1.Ort == null);
            else
                result = result && Ort.Equals(a1.Ort);

            return result;
        }
    }

    class ZbnValue
    {
        public DateTime GueltigAb { get; set; }
        public int Zbn { get; set; }
    }

    /// <summary>
    /// Value key for the class table: both ints must match, and the hash is Zbn * 1023 + Wkz, so
    /// Zbn 2 with Wkz 5 gives 2051.
    /// </summary>
    class RegionalKlassenKey
    {
        public int Zbn { get; set; }
        public int Wkz { get; set; }

        public override int GetHashCode()
        {
            return Zbn * 1023 + Wkz;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is RegionalKlassenKey))
                return false;

            RegionalKlassenKey a1 = (RegionalKlassenKey)obj;
            return a1.Zbn == Zbn && a1.Wkz == Wkz;
        }
    }

    /// <summary>
    /// AbTarifjahr decides which row applies; Zugriffsjahr is stored from column 1 alongside it.
    /// </summary>
    class RegionalklassenValue
    {
        public int AbTarifjahr { get; set; }
        public int Zugriffsjahr { get; set; }
        public TypOderRegionalKlassen RegionalKlassen { get; set; }
    }
}
