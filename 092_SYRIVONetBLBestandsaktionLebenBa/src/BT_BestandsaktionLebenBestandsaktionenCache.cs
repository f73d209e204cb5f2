/*
 * Keeps Bestandsaktion objects in the process-wide MemoryCache.Default. Each entry is stored under
 * the key "BestandsaktionenCache" plus the upper-cased UID, so lookups ignore the UID's case. The
 * add methods store an object only when its key is not yet present and give it an absolute expiry.
 * BestandsaktionAusCache returns null once that entry has expired. Exceptions in any method are
 * logged and not thrown to the caller.
 */
using System;
using System.Linq;
using System.Runtime.Caching;
using SYRIVO.Net.Global.Logging;
using System.Reflection;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Cache fuer Bestandsaktionen
    /// </summary>
    public static class BT_BestandsaktionLebenBestandsaktionenCache
    {
        /// <summary>
        /// Konstkey
        /// </summary>
        private const String CacheKonstKey = "BestandsaktionenCache";

        /// <summary>
        /// Standardcache
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;

        /// <summary>
        /// Reads and adds take different lock objects, so a read does not wait for an add that is
        /// in progress.
        /// </summary>
        private static object synchronisationLockBestandsaktionenAusCache = new object();

        private static object synchronisationLockAddBestandsaktionen = new object();

        /// <summary>
        /// Default lifetime in seconds for the one-argument add: 360 seconds is six minutes.
        /// </summary>
        private static double cachingTime = 360;

        /// <summary>
        /// Bestandsaktion aus Cache holen
        /// </summary>
        /// <param name="uid">Der Bestandsaktionsuid</param>
        /// <returns>Bestandsaktionsobjekt</returns>
        public static BT_BestandsaktionLebenAktion BestandsaktionAusCache(String uid)
        {
            BT_BestandsaktionLebenAktion result = null;
            try
            {
                lock (synchronisationLockBestandsaktionenAusCache)
                {
                    // Example: uid "ab12" gives the key "BestandsaktionenCacheAB12". A missing or
                    // expired key yields null. So does an entry of another type, through the
                    // as-cast.
                    result = cache[CacheKonstKey + uid.ToUpperInvariant()] as BT_BestandsaktionLebenAktion;

                    return result;
                }
            }
            catch (Exception ex)
            {
                // A null uid fails at ToUpperInvariant and ends up here, so the caller gets null
                // just as for a cache miss.
                Log4BT.Fehler(BT_LogBereich.BestandsaktionsUebergabeDienst, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return result;
            }

        }

        /// <summary>
        /// Bestandsaktion als Kopie dem Cache hinzufuegen
        /// </summary>
        /// <param name="bestandsaktionLebenAktion">Bestandsaktionsobjekt</param>
        public static void AddBestandsaktion(BT_BestandsaktionLebenAktion bestandsaktionLebenAktion)
        {
            try
            {
                lock (synchronisationLockAddBestandsaktionen)
                {
                    // An entry is never replaced. If the key already exists, the new object is
                    // dropped until the old one expires. A null or empty UID is not cached, and a
                    // null argument throws here and is logged below.
                    if (!String.IsNullOrEmpty(bestandsaktionLebenAktion.UID)
                        && !cache.Contains(CacheKonstKey + bestandsaktionLebenAktion.UID.ToUpperInvariant()))
                    {
                        CacheItemPolicy cacheItemPolicy = new CacheItemPolicy();

                        // The expiry is absolute from the moment of adding and is not renewed by
                        // reads.
                        cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime);

                        cache.Set(CacheKonstKey + bestandsaktionLebenAktion.UID.ToUpperInvariant(), bestandsaktionLebenAktion, cacheItemPolicy);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionsUebergabeDienst, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Bestandsaktion als Kopie dem Cache hinzufuegen
        /// </summary>
        /// <param name="bestandsaktionLebenAktion">Bestandsaktionsobjekt</param>
        /// <param name="cachingTimeFix">Fixe cachingtime</param>
        public static void AddBestandsaktion(BT_BestandsaktionLebenAktion bestandsaktionLebenAktion, int cachingTimeFix)
        {
            try
            {
                lock (synchronisationLockAddBestandsaktionen)
                {
                    if (!String.IsNullOrEmpty(bestandsaktionLebenAktion.UID)
                        && !cache.Contains(CacheKonstKey + bestandsaktionLebenAktion.UID.ToUpperInvariant()))
                    {
                        CacheItemPolicy cacheItemPolicy = new CacheItemPolicy();

                        // Only the lifetime differs from the other overload: for example, 60 gives
                        // an expiry one minute after adding. The shared cachingTime is left
                        // unchanged.
                        cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTimeFix);

                        cache.Set(CacheKonstKey + bestandsaktionLebenAktion.UID.ToUpperInvariant(), bestandsaktionLebenAktion, cacheItemPolicy);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionsUebergabeDienst, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }
    }
}
