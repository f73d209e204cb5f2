using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Text;
using System.Xml.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Klasse für die Deklaration eines SummaryTexteSL
    /// </summary>
    public class BT_SummaryTexteSL
    {
        /// <summary>
        /// Konstruktor für ein Summary-Text-Objekt
        /// </summary>
        /// <param name="_tkz">Tarifkennzeichen</param>
        /// <param name="_stufe">Stufe</param>
        /// <param name="_schluessel">Schluessel</param>
        public BT_SummaryTexteSL(String _tkz, Int32 _stufe, String _schluessel)
        {
            // A plain value holder: one line of the SL resource, read by position.
            this.TKZ = _tkz;
            this.Stufe = _stufe;
            this.Schluessel = _schluessel;
        }

        /// <summary>
        /// Tarifkennzeichen
        /// </summary>
        public String TKZ { get; set; }

        /// <summary>
        /// Stufe
        /// </summary>
        public Int32 Stufe { get; set; }

        /// <summary>
        /// Schluessel
        /// </summary>
        public String Schluessel { get; set; }
    }

    /// <summary>
    /// Klasse für die Deklaration eines SummaryTexteSLCache
    /// </summary>
    public static class BT_SummaryTexteSLCache
    {
        /// <summary>
        /// Zugriffspunkt für den Cache
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;

        /// <summary>
        /// Locking-Objekte für den Cache
        /// </summary>
        private static object synchronisationLockAddSummaryTexteSLAusCache = new object();

        /// <summary>
        /// Der Indexschlüssel für das CachingObjekt
        /// </summary>
        private const String CacheKonstKey = "BT_SummaryTexteSLCacheLeben";

        /// <summary>
        /// 24 h wird auf den Absolutwert von 86400 s gesetzt
        /// </summary>
        private static Double cachingTime = 86400;

        /// <summary>
        /// Versucht aus dem Cache das SummaryTexteSL-Objekt mit dem übergebenen Tarifkennzeichen und der Stufe zurueckzugeben 
        /// </summary>
        /// <param name="_tkz">Tarifkennzeichen</param>
        /// <param name="_stufe">Stufe</param>
        /// <param name="meldung">Fehler- oder Hinweismeldung wird hier zurueck gegeben</param>
        /// <returns></returns>
        public static BT_SummaryTexteSL TryGetSummaryTexteSL(String _tkz, Int32 _stufe, out String meldung)
        {
            // Stays empty on a cache hit. It is filled only when loading the resource fails.
            meldung = String.Empty;
            try
            {
                // Ein Thread nach dem anderen
                lock (synchronisationLockAddSummaryTexteSLAusCache)
                {
                    // SummaryTexteSL-Liste erneuern? wenn nicht vorhanden...
                    if (cache[CacheKonstKey] == null)
                    {
                        // neue Listen-Objekte
                        List<BT_SummaryTexteSL> summarytexteSLList = null;
                        // The list is loaded inside the lock, so concurrent first callers unpack
                        // the resource only once. If loading fails, nothing is cached and the next
                        // call tries again.
                        if (BT_SummaryTexteSLCache.TryGeneriereSummaryTexteSLListeAusResource(out summarytexteSLList, out meldung))
                        {
                            //Liste in den Cache legen
                            CacheItemPolicy cip = new CacheItemPolicy();
                            // The expiry is absolute: the list is reloaded 24 hours after it was
                            // loaded, no matter how often it is read.
                            cip.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(BT_SummaryTexteSLCache.cachingTime);
                            BT_SummaryTexteSLCache.cache.Set(CacheKonstKey, summarytexteSLList, cip);
                        }
                    }
                    // This reads the cache again instead of using the local list, so it also works
                    // when another caller filled the entry.
                    List<BT_SummaryTexteSL> bt_summaryTexteSL = cache[CacheKonstKey] as List<BT_SummaryTexteSL>;
                    if (bt_summaryTexteSL != null)
                    {
                        // When several lines share the same TKZ and stage, only the first line
                        // from the resource is ever returned.
                        BT_SummaryTexteSL retItem = bt_summaryTexteSL.FirstOrDefault(item => item.TKZ == _tkz && item.Stufe == _stufe);
                        if (retItem != null)
                        {
                            return retItem;
                        }
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and reported as "not found". The message is cleared here, so
                // the caller cannot see why.
                Log4BT.Fehler(BT_LogBereich.BL, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = String.Empty;
                return null;
            }
        }

        /// <summary>
        /// Generiert die Liste der aufgebrachten SummaryTexteSL-Schluessel
        /// </summary>
        private static Boolean TryGeneriereSummaryTexteSLListeAusResource(out List<BT_SummaryTexteSL> summaryTexteSLListe, out String meldung)
        {
            summaryTexteSLListe = new List<BT_SummaryTexteSL>();
            meldung = String.Empty;
            try
            {
                String resourceWert = BT_AllgemeineFunktionen.EntpackenZip(PIB.Summary.SummarySL, Encoding.UTF8, PdfHelfer.BtpdfPasswort);
                if (!String.IsNullOrEmpty(resourceWert))
                {
                    // This splits on each of the CR and LF characters separately, so every CRLF
                    // line break leaves an empty entry. The empty-string check skips those
                    // entries.
                    String[] zeilen = resourceWert.Split(System.Environment.NewLine.ToCharArray());
                    String tkz = String.Empty;
                    String stufe = String.Empty;
                    String schluessel = String.Empty;
                    foreach (String zeile in zeilen)
                    {
                        // The minimum length of 19 makes sure the last field (position 15, length
                        // 4) is inside the line.
                        if (!String.IsNullOrEmpty(zeile) && zeile.Length >= 19)
                        {
                            // Fixed columns: TKZ at 0–5, stage at 9–11, key at 15–18. The
                            // characters in between are not read.
                            tkz = zeile.Substring(0, 6);
                            stufe = zeile.Substring(9, 3);
                            schluessel = zeile.Substring(15, 4);
                            Int32 stu = 0;
                            // Lines whose stage is not a number are skipped and not reported.
                            if (Int32.TryParse(stufe, out stu))
                            {
                                BT_SummaryTexteSL sumSL = new BT_SummaryTexteSL(tkz, stu, schluessel);
                                summaryTexteSLListe.Add(sumSL);
                            }
                        }
                    }
                }
                // True even when the unpacked text was empty. In that case an empty list is
                // cached, and no lookups succeed until it expires.
                return true;
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BL, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = e.Message;
                return false;
            }
        }
    }

    /// <summary>
    /// Klasse für die Deklaration eines SummaryTexteLO
    /// </summary>
    public class BT_SummaryTexteLO
    {
        /// <summary>
        /// Konstruktor für ein Summary-Text-Objekt
        /// </summary>
        /// <param name="_schluessel">Schluessel</param>
        /// <param name="_abrufphase">Abrufphase</param>
        /// <param name="_summarytext">SummaryText</param>
        public BT_SummaryTexteLO(String _schluessel, Boolean _abrufphase, String _summarytext)
        {
            // A plain value holder: one line of the LO resource, read by position.
            this.Schluessel = _schluessel;
            this.Abrufphase = _abrufphase;
            this.SummaryText = _summarytext;
        }

        /// <summary>
        /// Schluessel
        /// </summary>
        public String Schluessel { get; set; }

        /// <summary>
        /// Abrufphase
        /// </summary>
        public Boolean Abrufphase { get; set; }

        /// <summary>
        /// SummaryText
        /// </summary>
        public String SummaryText { get; set; }
    }

    /// <summary>
    /// Klasse für die Deklaration eines SummaryTexteLOCache
    /// </summary>
    public static class BT_SummaryTexteLOCache
    {
        /// <summary>
        /// Zugriffspunkt für den Cache
        /// </summary>
        private static ObjectCache cache = MemoryCache.Default;

        /// <summary>
        /// Locking-Objekte für den Cache
        /// </summary>
        private static object synchronisationLockAddSummaryTexteLOAusCache = new object();

        /// <summary>
        /// Der Indexschlüssel für das CachingObjekt
        /// </summary>
        private const String CacheKonstKey = "BT_SummaryTexteLOCacheLeben";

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
                    // Only this class's own entry is removed. The other caches in
                    // MemoryCache.Default are left alone.
                    if (key == CacheKonstKey)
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
        /// Versucht aus dem Cache das SummaryTexteLO-Objekt mit dem übergebenen Schluessel und der Abrufphase zurueckzugeben 
        /// </summary>
        /// <param name="_schluessel">Schluessel</param>
        /// <param name="_abrufphase">Abrufphase</param>
        /// <param name="meldung">Fehler- oder Hinweismeldung wird hier zurueck gegeben</param>
        /// <returns></returns>
        public static BT_SummaryTexteLO TryGetSummaryTexteLO(String _schluessel, Boolean _abrufphase, out String meldung)
        {
            // Stays empty on a cache hit. It is filled only when loading the resource fails.
            meldung = String.Empty;
            try
            {
                // Ein Thread nach dem anderen
                lock (synchronisationLockAddSummaryTexteLOAusCache)
                {
                    // SummaryTexteLO-Liste erneuern? wenn nicht vorhanden...
                    if (cache[CacheKonstKey] == null)
                    {
                        // neue Listen-Objekte
                        List<BT_SummaryTexteLO> summaryTexteLOList = null;
                        // The list is loaded inside the lock, so concurrent first callers unpack
                        // the resource only once. If loading fails, nothing is cached and the next
                        // call tries again.
                        if (BT_SummaryTexteLOCache.TryGeneriereSummaryTexteLOListeAusResource(out summaryTexteLOList, out meldung))
                        {
                            //Liste in den Cache legen
                            CacheItemPolicy cip = new CacheItemPolicy();
                            cip.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(BT_SummaryTexteLOCache.cachingTime);
                            BT_SummaryTexteLOCache.cache.Set(CacheKonstKey, summaryTexteLOList, cip);
                        }
                    }
                    // This reads the cache again instead of using the local list, so it also works
                    // when another caller filled the entry.
                    List<BT_SummaryTexteLO> bt_summaryTexteLO = cache[CacheKonstKey] as List<BT_SummaryTexteLO>;
                    if (bt_summaryTexteLO != null)
                    {
                        // When a key and call-off flag appear more than once, only the first line
                        // is used.
                        BT_SummaryTexteLO retItem = bt_summaryTexteLO.FirstOrDefault(item => item.Schluessel == _schluessel && item.Abrufphase == _abrufphase);
                        if (retItem != null)
                        {
                            return retItem;
                        }
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and reported as "not found". The message is cleared here, so
                // the caller cannot see why.
                Log4BT.Fehler(BT_LogBereich.BL, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = String.Empty;
                return null;
            }
        }

        /// <summary>
        /// Generiert die Liste der aufgebrachten SummaryTexteLO-Schluessel
        /// </summary>
        private static Boolean TryGeneriereSummaryTexteLOListeAusResource(out List<BT_SummaryTexteLO> _summaryTexteLoListe, out String _meldung)
        {
            _summaryTexteLoListe = new List<BT_SummaryTexteLO>();
            _meldung = String.Empty;
            try
            {
                String resourceWert = BT_AllgemeineFunktionen.EntpackenZip(PIB.Summary.SummaryLO, Encoding.UTF8, PdfHelfer.BtpdfPasswort);
                if (!String.IsNullOrEmpty(resourceWert))
                {
                    // This splits on CR and LF separately. The empty entries this leaves are
                    // skipped by the check below.
                    String[] zeilen = resourceWert.Split(System.Environment.NewLine.ToCharArray());
                    String schluessel = String.Empty;
                    Boolean abrufphase = false;
                    String summarydText = String.Empty;
                    foreach (String zeile in zeilen)
                    {
                        // Requiring more than 13 characters means the text field starting at
                        // position 13 is never empty.
                        if (!String.IsNullOrEmpty(zeile) && zeile.Length > 13)
                        {
                            schluessel = zeile.Substring(0, 4);
                            // The flag is true only when column 8 is exactly "1". Any other
                            // character means false.
                            abrufphase = zeile.Substring(8, 1) == "1";
                            // The text runs to the end of the line. Only trailing spaces are
                            // trimmed, and leading spaces are kept.
                            summarydText = zeile.Substring(13).TrimEnd(' ');
                            BT_SummaryTexteLO sumLO = new BT_SummaryTexteLO(schluessel, abrufphase, summarydText);
                            _summaryTexteLoListe.Add(sumLO);
                        }
                    }
                }
                // True even for empty content, which caches an empty list for 24 hours.
                return true;
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BL, e, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                _meldung = e.Message;
                return false;
            }
        }
    }

    /// <summary>
    /// Klasse für die Deklaration eines ProduktattributeListeCache
    /// </summary>
    public static class BT_ProduktattributeListeCache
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
        private const String cacheKonstKey = "BT_ProduktattributeListeCacheLeben";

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
                    if (key == BT_ProduktattributeListeCache.cacheKonstKey)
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
        /// Versucht aus dem Cache die Produktattribut-Liste zurueckzugeben 
        /// </summary>
        /// <returns></returns>
        public static String AusCache()
        {
            String retValue = default(String);
            try
            {
                // Ein Thread nach dem anderen
                lock (BT_ProduktattributeListeCache.synchronisationLockAusCache)
                {
                    // Null when nothing is cached or the entry has expired. Callers must then
                    // build the list themselves and hand it to Add.
                    retValue = BT_ProduktattributeListeCache.cache[BT_ProduktattributeListeCache.cacheKonstKey] as String;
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
        /// <param name="_liste">Eintrag der Liste als ALL-Core-String</param>
        public static void Add(String _liste)
        {
            try
            {
                // Ein Thread nach dem anderen - nur der oder die erste legt ein neues Objekt in diesem Cache
                lock (BT_ProduktattributeListeCache.synchronisationLockAdd)
                {
                    // The first non-blank list wins. Later calls do not replace it until it
                    // expires or is reset. Blank lists are never stored.
                    if (!BT_ProduktattributeListeCache.cache.Contains(BT_ProduktattributeListeCache.cacheKonstKey) && !String.IsNullOrWhiteSpace(_liste))
                    {
                        //Als Datum gilt: Erzeugungszeit + cachingTime
                        CacheItemPolicy cip = new CacheItemPolicy();
                        cip.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(BT_ProduktattributeListeCache.cachingTime);
                        BT_ProduktattributeListeCache.cache.Set(BT_ProduktattributeListeCache.cacheKonstKey, _liste, cip);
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

    /// <summary>
    /// Klasse für die Deklaration eines TarifbezeichnungenCache
    /// </summary>
    public static class BT_TarifbezeichnungenCache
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
        private const String cacheKonstKey = "BT_TarifbezeichnungenCacheLeben";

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
                    // The entries are stored with a "_" + division suffix, so every key starting
                    // with the base key plus "_" is removed.
                    if (key.StartsWith(BT_TarifbezeichnungenCache.cacheKonstKey + "_", StringComparison.Ordinal))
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
        /// Versucht aus dem Cache die Tarifbezeichnungen der übergebenen Sparte zurueckzugeben 
        /// </summary>
        /// <returns></returns>
        public static String AusCache(BT_ST_Sparte _sparte)
        {
            String retValue = default(String);
            try
            {
                // Ein Thread nach dem anderen
                lock (BT_TarifbezeichnungenCache.synchronisationLockAusCache)
                {
                    // Each division has its own entry, and the key uses the enum's name.
                    String ergKey = BT_TarifbezeichnungenCache.cacheKonstKey + "_" + _sparte;
                    retValue = BT_TarifbezeichnungenCache.cache[ergKey] as String;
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
        /// <param name="_liste">Eintrag der Liste als ALL-Core-String</param>
        public static void Add(String _liste, BT_ST_Sparte _sparte)
        {
            try
            {
                // Ein Thread nach dem anderen - nur der oder die erste legt ein neues Objekt in diesem Cache
                lock (BT_TarifbezeichnungenCache.synchronisationLockAdd)
                {
                    String ergKey = BT_TarifbezeichnungenCache.cacheKonstKey + "_" + _sparte;
                    // Per division, the first non-blank list wins. Later calls do not replace it
                    // until it expires. Blank lists are never stored.
                    if (!BT_TarifbezeichnungenCache.cache.Contains(ergKey) && !String.IsNullOrWhiteSpace(_liste))
                    {
                        //Als Datum gilt: Erzeugungszeit + cachingTime
                        CacheItemPolicy cip = new CacheItemPolicy();
                        cip.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(BT_TarifbezeichnungenCache.cachingTime);
                        BT_TarifbezeichnungenCache.cache.Set(ergKey, _liste, cip);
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
