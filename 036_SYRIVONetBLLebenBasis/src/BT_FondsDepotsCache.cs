/*
 * Keeps one string of fund data in the process-wide default memory cache under a fixed key for 24
 * hours. Add stores a value only when none is present, and AusCache reads it back.
 * StelleCachesZurueck removes it so that the next Add can store a fresh value. Every method
 * catches exceptions and logs them instead of throwing, and AusCache then returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Reflection;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Cache zum Puffern von Fondsdaten
    /// </summary>
    public static class BT_FondsDepotsCache
    {
        #region Konstanten

        /// <summary>
        /// The single key under which the string lives; all three methods use it.
        /// </summary>
        const string cacheKonstKey = @"BT_FondsDepotsCache";

        #endregion Konstanten

        #region Attribute
        /// <summary>
        /// The shared process-wide default cache; StelleCachesZurueck reaches the same cache
        /// through MemoryCache.Default directly.
        /// </summary>
        static ObjectCache cache = MemoryCache.Default;
        static object synchronisationLockAusCache = new object();
        static object synchronisationLockAdd = new object();
        /// <summary>
        /// In seconds, as passed to AddSeconds in Add: 24*60*60 = 86400.
        /// </summary>
        static double cachingTime = 24 * 60 * 60; // 24 Stunden
        #endregion Attribute
        #region Methoden
        /// <summary>
        /// All keys are copied into a list before anything is removed, so the cache is not changed
        /// while it is being enumerated. Only the entry with this class's key is removed.
        /// </summary>
        public static void StelleCachesZurueck()
        {
            try
            {
                var cachekeys = MemoryCache.Default.Select(kvp => kvp.Key).ToList();
                foreach (var cachekey in cachekeys)
                {
                    if (cachekey == cacheKonstKey)
                    {
                        MemoryCache.Default.Remove(cachekey);
                    }
                }
            }
            catch (Exception Ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenbankHintergrund, Ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }

        public static string AusCache()
        {
            try
            {
                lock (synchronisationLockAusCache)
                {
                    // Yields null when nothing is cached or the entry is not a string.
                    return cache[cacheKonstKey] as string;
                }
            }
            catch (Exception Ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenbankHintergrund, Ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// An existing entry is never replaced, so a new value takes effect only after the entry
        /// expires or StelleCachesZurueck removes it. Null, empty or whitespace data is ignored.
        /// </summary>
        public static void Add(string _daten)
        {
            try
            {
                // This lock and the one in AusCache are different objects, so each only serializes
                // calls of its own method.
                lock (synchronisationLockAdd)
                {
                    if ((cache.Contains(cacheKonstKey) == false) && (String.IsNullOrWhiteSpace(_daten) == false))
                    {
                        CacheItemPolicy policy = new CacheItemPolicy();
                        // Absolute expiry: the entry drops 24 hours after it was stored, no matter
                        // how often it is read.
                        policy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(cachingTime);
                        cache.Set(cacheKonstKey, _daten, policy);
                    }
                }
            }
            catch (Exception Ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenbankHintergrund, Ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion Methoden
    }
}
