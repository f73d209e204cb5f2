/*
 * Loads vehicle data from an embedded semicolon-separated resource into a static dictionary keyed
 * by HSN and TSN, and answers single lookups from it. The first CacheZugriff call takes the lock
 * and runs Initialisiere, which moves the state from INITIAL through LADEN to FERTIG. Later calls
 * find FERTIG and go straight to the dictionary; unknown pairs yield null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace BusinesslogikDAO.TestdatenZugriff
{
    class FahrzeugdatenCache
    {
        /// <summary>
        /// Holds vehicle data despite its name, one value per padded HSN/TSN pair, and is written
        /// only during Initialisiere.
        /// </summary>
        static Dictionary<FahrzeugdatenKey, FahrzeugdatenValue> TypklassenCache = new Dictionary<FahrzeugdatenKey, FahrzeugdatenValue>();

        static CacheZustand zustand = CacheZustand.INITIAL;

        static readonly object ladeSperre = new object();

        internal static IFahrzeugdaten CacheZugriff(string hsn, string tsn)
        {
            // Loading runs inside the lock, so concurrent first callers wait for a full dictionary
            // instead of reading a half-filled one.
            lock (ladeSperre)
            {
                if (zustand == CacheZustand.INITIAL)
                {
                    Initialisiere();
                }
                else if (zustand == CacheZustand.LADEN)
                {
                    // LADEN shows up here only if Initialisiere threw midway: the state then never
                    // reaches FERTIG, and every later call returns null.
                    return null;
                }
            }

            // Matching is exact, so callers must pass the padded form, for example "0005" and
            // "012" rather than "5" and "12".
            FahrzeugdatenKey key = new FahrzeugdatenKey { HSN = hsn, TSN = tsn };

            if (TypklassenCache.ContainsKey(key))
            {
                var folge = TypklassenCache[key];                               
                return folge;
            }

            return null;
        }

        private static void Initialisiere()
        {
            zustand = CacheZustand.LADEN;

            var assembly = Assembly.GetExecutingAssembly();

            using (Stream stream = assembly.GetManifestResourceStream("BusinesslogikDAO.CSVDaten.FAHRZEUGTYPEN.csv"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] parts = line.Split(';');

                        // Pads to the key widths: "5" becomes "0005" and "12" becomes "012";
                        // longer values stay as they are.
                        string hsn = parts[0].PadLeft(4, '0');
                        string tsn = parts[1].PadLeft(3, '0');
                        string konzernnummer = parts[2].PadLeft(3, '0');                                                                        
                        // Convert.ToInt32 throws on a non-numeric column, which aborts the load
                        // and leaves the state at LADEN.
                        int leistungkw = Convert.ToInt32(parts[3]);
                        int leistungps = Convert.ToInt32(parts[4]);
                        int hubraum = Convert.ToInt32(parts[5]);
                        string verkaufsbezeichnung = parts[6];

                        FahrzeugdatenKey key = new FahrzeugdatenKey {HSN = hsn, TSN = tsn} ;
                        FahrzeugdatenValue value = new FahrzeugdatenValue { Konzernnummer = konzernnummer, LeistungPS = leistungps, LeistungKW = leistungkw, Hubraum = hubraum, Verkaufsbezeichnung = verkaufsbezeichnung };

                        // When an HSN/TSN pair repeats, the first line in the file wins.
                        if (!TypklassenCache.ContainsKey(key))
                            TypklassenCache.Add(key, value);

                    }

                }

            }

            zustand = CacheZustand.FERTIG;
        }
    }
}
