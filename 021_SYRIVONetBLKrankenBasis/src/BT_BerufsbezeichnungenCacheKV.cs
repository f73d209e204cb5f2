/*
 * Holds one occupation-title text in the process-wide MemoryCache under a fixed key, for 86400
 * seconds from the moment it is stored. AusCache returns that text, or null when it is absent,
 * expired or not a string. Errors in either method are logged and not thrown.
 */
using System;
using System.Linq;
using System.Runtime.Caching;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.KrankenBasis
{
    public static class BT_BerufsbezeichnungenCacheKV
    {
        static private ObjectCache cache = MemoryCache.Default;
        static private object synchronisationLockAusCache = new object();
        static private object synchronisationLockAdd = new object();

        private static double cachingTime = 86400;
        private const string cacheKonstKey = "BT_BerufsbezeichnungenCacheKV";

        static public string AusCache()
        {
            string retVal = null;
            try
            {
                lock (synchronisationLockAusCache)
                {
                    retVal = cache[cacheKonstKey] as string;
                    return retVal;
                }
            }
            catch (Exception e)
            { Log4BT.Fehler(BT_LogBereich.Kern, e, "Fehler" + " " + System.Reflection.MethodInfo.GetCurrentMethod().Name); return retVal; }
        }

        static public void Add(string _berufsBezeichnungsliste)
        {
            try
            {
                lock (synchronisationLockAdd)
                {
                    // Null or whitespace-only text is never stored, and an existing entry is never
                    // replaced, so the first valid text stays until its absolute expiration.
                    if (!cache.Contains(cacheKonstKey) && !string.IsNullOrWhiteSpace(_berufsBezeichnungsliste))
                    {
                        CacheItemPolicy cip = new CacheItemPolicy();
                        cip.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime);
                        cache.Set(cacheKonstKey, _berufsBezeichnungsliste, cip);
                    }
                }
            }
            catch (Exception e)
            { Log4BT.Fehler(BT_LogBereich.Kern, e, "Fehler" + " " + System.Reflection.MethodInfo.GetCurrentMethod().Name); }
        }
    }
}
