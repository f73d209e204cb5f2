/*
 * Keeps one job-list string in the process-wide MemoryCache under a fixed key for one day. Add
 * stores the string only when no entry exists yet and the value is not blank. AusCache reads it
 * back, or null when it is absent. StelleCachesZurueck removes the entry so that the next Add can
 * store a fresh list. Every method logs exceptions under BT_BefuelleCachesSQLFuerSchnittstelle and
 * swallows them rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Reflection;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.LebenBasis
{
    public static class BT_BerufeListeCache
    {
        /// <summary>
        /// MemoryCache.Default is shared by the whole process, so the fixed key below must not
        /// collide with other users of the default cache.
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;
        private static object synchronisationLockAusCache = new object();
        private static object synchronisationLockAdd = new object();

        private const string cacheKonstKey = "BT_BerufeListeCacheLeben";

        /// <summary>
        /// 1 × 60 × 60 × 24 = 86400 seconds, so an entry lives for one day.
        /// </summary>
        private static double cachingTime = 1.0d * 60.0d * 60.0d * 24.0d;


        public static void StelleCachesZurueck()
        {
            try
            {
                var allCacheEntries = cache.Select(kvp => kvp.Key).ToList();
                foreach (var entry in allCacheEntries)
                {
                    // Only the entry with the fixed key is removed; every other cache entry stays.
                    if (entry == cacheKonstKey)
                    {
                        cache.Remove(entry);
                    }
                }
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.BT_BefuelleCachesSQLFuerSchnittstelle, fehler, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }

        public static String AusCache()
        {
            String rueckgabewert = null;

            try
            {
                lock (synchronisationLockAusCache)
                {
                    // The as-cast yields null both when the key is missing or expired and when the
                    // stored object is not a string.
                    rueckgabewert = cache[cacheKonstKey] as String;
                }
                return rueckgabewert;
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.BT_BefuelleCachesSQLFuerSchnittstelle, fehler, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return rueckgabewert;
            }
        }

        public static void Add(String _berufeListe)
        {
            try
            {
                lock (synchronisationLockAdd)
                {
                    // An existing entry is never overwritten, so a new list reaches the cache only
                    // after expiry or StelleCachesZurueck; null, empty or whitespace input is
                    // ignored.
                    if (cache.Contains(cacheKonstKey) == false
                        && string.IsNullOrWhiteSpace(_berufeListe) == false)
                    {
                        CacheItemPolicy cip = new CacheItemPolicy();
                        // The expiration is absolute, so the entry drops out one day after it was
                        // stored, however often it is read.
                        cip.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime);

                        cache.Set(cacheKonstKey, _berufeListe, cip);
                    }
                }
            }
            catch (Exception fehler)
            {
                Log4BT.Fehler(BT_LogBereich.BT_BefuelleCachesSQLFuerSchnittstelle, fehler, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }

        }
    }
}
