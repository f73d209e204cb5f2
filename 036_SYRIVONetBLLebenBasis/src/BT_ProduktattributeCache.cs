using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Xml.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Klasse für die Deklaration eines ProduktattributeCache
    /// </summary>
    public static class BT_ProduktattributeCache
    {
        /// <summary>
        /// Zugriffspunkt für den Cache
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;

        /// <summary>
        /// Locking-Objekte für den Cache
        /// </summary>
        private static object synchronisationLockAusCache = new object();

        /// <summary>
        /// Locking-Objekte für den Cache
        /// </summary>
        private static object synchronisationLockAdd = new object();

        /// <summary>
        /// Der Indexschlüssel für das CachingObjekt
        /// </summary>
        private const String cacheKonstKey = "BT_ProduktattributeCacheLeben";

        /// <summary>
        /// 24 h wird auf den Absolutwert von 86400 s gesetzt
        /// </summary>
        private static Double cachingTime = 86400;

        /// <summary>
        /// Entfernt den Cache-Inhalt
        /// </summary>
        public static void StelleCachesZurueck()
        {
            try
            {
                // The keys are copied into a list first, so removing an entry does not change the
                // collection while it is being enumerated.
                foreach (var key in MemoryCache.Default.Select(kvp => kvp.Key).ToList())
                {
                    // The entries are stored with the list entry appended to the base key,
                    // so every key that starts with the base key is removed.
                    if (key.StartsWith(BT_ProduktattributeCache.cacheKonstKey, StringComparison.Ordinal))
                    {
                        MemoryCache.Default.Remove(key);
                    }
                }
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BL, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return;
            }
        }

        /// <summary>
        /// Versucht aus dem Cache das Produktattribut-Objekt mit dem übergebenen Wert zurueckzugeben 
        /// </summary>
        /// <returns></returns>
        public static BT_Produktattribute AusCache(String _listeneintrag)
        {
            BT_Produktattribute retValue = default(BT_Produktattribute);
            // A blank entry cannot form a key, so it is reported as "not cached" without going to
            // the cache.
            if (String.IsNullOrWhiteSpace(_listeneintrag))
            {
                return null;
            }
            try
            {
                // Ein Thread nach dem anderen
                lock (BT_ProduktattributeCache.synchronisationLockAusCache)
                {
                    // The key is uppercased with the invariant culture, so lookups ignore case and
                    // match the form used in Add.
                    retValue = BT_ProduktattributeCache.cache[BT_ProduktattributeCache.cacheKonstKey + _listeneintrag.ToUpperInvariant()] as BT_Produktattribute;
                    return retValue;
                }
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BL, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return retValue;
            }
        }

        /// <summary>
        /// Fuegt ein weiteres Objekt dem Cache hinzu
        /// </summary>
        /// <param name="_listeneintrag">Eintrag der Liste als ALL-Core-String</param>
        /// <param name="_produktattribute">Produktattribute-Objekt zur internen Nutzung</param>
        public static void Add(String _listeneintrag, BT_Produktattribute _produktattribute)
        {
            try
            {
                // Ein Thread nach dem anderen - nur der oder die erste legt ein neues Objekt in diesem Cache
                lock (BT_ProduktattributeCache.synchronisationLockAdd)
                {
                    // The first object stored for an entry stays until it expires. Later Add calls
                    // with the same entry (in any letter case) are ignored.
                    if (!String.IsNullOrEmpty(_listeneintrag) && !BT_ProduktattributeCache.cache.Contains(BT_ProduktattributeCache.cacheKonstKey + _listeneintrag.ToUpperInvariant()))
                    {
                        //Als Datum gilt: Erzeugungszeit + cachingTime
                        CacheItemPolicy cip = new CacheItemPolicy();
                        cip.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(BT_ProduktattributeCache.cachingTime);
                        // The reads and the adds use separate locks, so a read does not wait for
                        // an add that is in progress.
                        BT_ProduktattributeCache.cache.Set(BT_ProduktattributeCache.cacheKonstKey + _listeneintrag.ToUpperInvariant(), _produktattribute, cip);
                    }
                }
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BL, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return;
            }
        }
    }
}
