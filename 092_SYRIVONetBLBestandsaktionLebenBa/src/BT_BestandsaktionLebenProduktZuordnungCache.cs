/*
 * Caches product assignments in the shared MemoryCache.Default under "ProduktZuordnungCache" plus
 * the assignment's Name. Unlike the Bestandsaktion cache, the key is not upper-cased. So "Leben"
 * and "leben" are separate entries, and a lookup must match the name's case exactly. Entries live
 * for CachingZeit seconds from when they were added and are not replaced before that. Errors are
 * logged and not thrown.
 */
using System;
using System.Linq;
using System.Runtime.Caching;
using SYRIVO.Net.Global.Logging;
using System.Reflection;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    public static class BT_BestandsaktionLebenProduktZuordnungCache
    {
        /// <summary>
        /// Konstkey
        /// </summary>
        private const String CacheKonstKey = "ProduktZuordnungCache";

        /// <summary>
        /// Standardcache
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;

        private static object synchronisationLockProduktZuOrdnungAusCache = new object();

        /// <summary>
        /// The default of 1200 seconds is twenty minutes.
        /// </summary>
        private static double cachingTime = 1200;

        private static object synchronisationLockAddProduktZuOrdnung = new object();


        /// <summary>
        /// A change affects only entries added afterwards, because the expiry is computed once when
        /// an entry is stored.
        /// </summary>
        public static double CachingZeit
        {
            get
            {
                return cachingTime;
            }
            set
            {
                cachingTime = value;
            }
        }

        /// <summary>
        /// ProduktZuordnung aus Cache holen
        /// </summary>
        /// <param name="schluessel">Key der ZUordnung im Cache</param>
        /// <returns>Zuordnung oder null</returns>
        public static BT_BestandsaktionLebenProduktZuordnung ProduktZuOrdnungAusCache(String schluessel)
        {
            BT_BestandsaktionLebenProduktZuordnung result = null;
            try
            {
                lock (synchronisationLockProduktZuOrdnungAusCache)
                {
                    // A miss, an expired entry or an object of another type under the key gives
                    // null.
                    result = cache[CacheKonstKey + schluessel] as BT_BestandsaktionLebenProduktZuordnung;

                    return result;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionsUebergabeDienst, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return result;
            }

        }

        /// <summary>
        /// ProduktZuordnung als Kopie dem Cache hinzufuegen
        /// </summary>
        /// <param name="zuordnung">Bestandsaktionsobjekt</param>
        public static void AddProduktZuOrdnung(BT_BestandsaktionLebenProduktZuordnung zuordnung)
        {
            try
            {
                lock (synchronisationLockAddProduktZuOrdnung)
                {
                    // A null or empty Name is not cached, and an existing key is left as it is. A
                    // newer object with the same Name is dropped until the old entry expires.
                    if (!String.IsNullOrEmpty(zuordnung.Name)
                        && !cache.Contains(CacheKonstKey + zuordnung.Name))
                    {
                        CacheItemPolicy cacheItemPolicy = new CacheItemPolicy();

                        cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime);

                        cache.Set(CacheKonstKey + zuordnung.Name, zuordnung, cacheItemPolicy);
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
