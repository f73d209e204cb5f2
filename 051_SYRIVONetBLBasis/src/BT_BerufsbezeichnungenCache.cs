using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;

namespace SYRIVO.Net.BL.Basis
{
    public static class BT_BerufsbezeichnungenCache
    {
        /// <summary>
        /// This is the process-wide default cache, which other code can share, so all keys carry
        /// the prefix.
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;

        private const string cacheKonstKey = "BT_BerufsbezeichnungenCacheLeben";

        private static object synchronisationLockAusCache = new object();

        private static object synchronisationLockAdd = new object();

        //Die Zeit des Caches liegt standardmäßig für eine Berufsbezeichnungsliste bei 24 Stunden (in Sekunden)
        private static double cachingTime = 86400;

        /// <summary>
        /// Stellt alle im Cache gespeicherten Berufsbezeichnungslisten zurück.
        /// </summary>
        public static void StelleCachesZurueck()
        {
            try
            {
                //Sammeln der im Cache gespeicherten Schlüssel in einer extra "normalen" Liste, bevor Einträge entfernt werden

                //Durchlaufen durch alle im Cache gespeicherten Items
                //Wenn es den passenden Schlüssel gibt, wird dieser aus dem Cache entfernt
                foreach (string item in cache.Select(kvp => kvp.Key).ToList())
                {
                    // Every key with this prefix is removed, one per line, whatever follows the
                    // underscore.
                    if (item.StartsWith(cacheKonstKey, StringComparison.Ordinal))
                    {
                        cache.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, and the caller is not told that the reset failed.
                Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Caching, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        public static string AusCache(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte _sparte)
        {
            string ret = null;
            try
            {
                //Zugriff auf das Item im Cache
                lock (synchronisationLockAusCache)
                {
                    string key = cacheKonstKey + "_" + _sparte;
                    // If the key is missing or expired, this yields null.
                    ret = cache[(key)] as string;
                }
            }
            catch (Exception ex)
            {
                Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Caching, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            // This stays null after an error, so the caller treats it as not cached.
            return ret;
        }

        public static void Add(string _berufsBezeichnungsliste, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte _sparte)
        {
            try
            {
                // This lock differs from the one in AusCache, so a read and an add do not block
                // each other.
                lock (synchronisationLockAdd)
                {
                    string key = cacheKonstKey + "_" + _sparte;
                    // Only the first list stored for a line counts; later calls are ignored until
                    // the entry expires or StelleCachesZurueck clears it.
                    if (!cache.Contains(key))
                    {
                        // Empty or whitespace lists are never stored, so AusCache keeps returning
                        // null for that line.
                        if (!string.IsNullOrWhiteSpace(_berufsBezeichnungsliste))
                        {
                            CacheItemPolicy cacheItemPolicy = new CacheItemPolicy();
                            // The expiry is absolute: 86400 seconds, which is 24 hours after the
                            // first store, and reads do not extend it.
                            cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime);

                            //In den Cache speichern    
                            cache.Set(key, _berufsBezeichnungsliste, cacheItemPolicy);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.Caching, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
    }
}
