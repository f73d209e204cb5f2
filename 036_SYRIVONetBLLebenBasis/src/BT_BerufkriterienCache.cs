/*
 * Keeps parsed occupation criteria in the process-wide MemoryCache.Default for one day. Each key
 * is a fixed prefix plus the occupation name in upper case. Add stores an entry only when its key
 * is not yet present, and AusCache reads it back. StelleCachesZurueck removes the entries carrying
 * the prefix and leaves other entries in the shared cache alone. Exceptions are logged and not
 * passed on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using SYRIVO.Net.Global.Logging;
using System.Reflection;

namespace SYRIVO.Net.BL.LebenBasis
{
    public static class BT_BerufkriterienCache
    {
        private const string cacheKonstKey = "BT_BerufkriterienCacheLeben";
        /// <summary>
        /// The default cache is shared with other code in the process, which is why every key
        /// starts with cacheKonstKey.
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;
        private static readonly object synchronisationLockAusCache = new object();
        private static readonly object synchronisationLockAdd = new object();
        /// <summary>
        /// Seconds; 86400 s is 24 hours, applied as an absolute expiry counted from the moment of
        /// Add.
        /// </summary>
        private static readonly double cachingTime = 86400; // 1 Tag

        public static void StelleCachesZurueck()
        {
            try
            {
                // ToList takes a snapshot of the entries first, so removing keys does not disturb
                // the enumeration.
                foreach (var kvp in cache.ToList().Select(kvp => kvp.Key))
                {
                    if (kvp.StartsWith(cacheKonstKey, StringComparison.Ordinal))
                    {
                        cache.Remove(kvp);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Matching ignores case through ToUpperInvariant, so 'Maler/in' and 'MALER/IN' share one
        /// entry. Returns null for a blank name, a missing or expired entry, or on error.
        /// </summary>
        public static BT_Berufkriterien AusCache(string _berufsBezeichnung)
        {
            BT_Berufkriterien berufkriterienCache = null;

            if (string.IsNullOrWhiteSpace(_berufsBezeichnung))
            {
                return null;
            }

            try
            {
                lock (synchronisationLockAusCache)
                {
                    // Versuch, nach Item im Cache zu suchen
                    berufkriterienCache = cache[cacheKonstKey + _berufsBezeichnung.ToUpperInvariant()] as BT_Berufkriterien;

                    return berufkriterienCache;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return berufkriterienCache;
            }
        }

        /// <summary>
        /// An existing key is left untouched, so the first criteria stored under a name stay until
        /// they expire; blank names are ignored. This lock is used only by Add, not by AusCache.
        /// </summary>
        public static void Add(string _berufsBezeichnung, BT_Berufkriterien _berufkriterien)
        {
            try
            {
                lock (synchronisationLockAdd)
                {
                    if (!string.IsNullOrEmpty(_berufsBezeichnung))
                    {
                        if (!cache.Contains(cacheKonstKey + _berufsBezeichnung.ToUpperInvariant()))
                        {
                            var cacheItemPolicy = new CacheItemPolicy();
                            cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime); // AbsoluteExpiration = 1 Tag
                            cache.Set(cacheKonstKey + _berufsBezeichnung.ToUpperInvariant(), _berufkriterien, cacheItemPolicy);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }
    }
}
