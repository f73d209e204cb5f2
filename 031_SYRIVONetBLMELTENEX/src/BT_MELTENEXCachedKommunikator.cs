namespace SYRIVO.Net.BL.MELTENEX
{
    using SYRIVO.MELTENEX.Kommunikation;
    using SYRIVO.MELTENEX;
    using SYRIVO.Net.Global.Caching.BasisCache;
    using SYRIVO.Net.Global.Konfiguration;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Caches engine replies keyed on a hash of the request, in one static LRU cache shared by all
    /// instances.
    /// </summary>
    public class BT_MELTENEXCachedKommunikator : BT_MELTENEXKommunikator
    {
        /// <summary>
        /// Zentraler Cache für alle meltenex-Anfragen
        /// </summary>
        private static BT_SimpleCache _cache;

        /// <summary>
        /// Lock-Objekt (Static für alle NoResets gleich) fürs Zugriffe auf den meltenex kommunikation abzusichern
        /// </summary>
        private static object _lockObject = new object();

        /// <summary>
        /// Standardkonstruktor für die <see cref="BT_MELTENEXCachedKommunikator"/>-Klasse
        /// <param name="_komDaten">Komunikationsdaten zum meltenex</param>
        /// </summary>
        public BT_MELTENEXCachedKommunikator(BT_MELTENEXKommuinikatorDatenBasis _komDaten) : base(_komDaten)
        {
           
            // prüfen ob caching aktiv
            // prüfen ob Cache aufgebaut wird
            try{
                BT_MeltenexProxyKonfiguration lMeltenexProxyKonfig = BT_Konfiguration.GetKonfiguration<BT_MeltenexProxyKonfiguration>("MeltenexProxyKonfiguration");

                if (lMeltenexProxyKonfig.Cached)
                {
                    // The null check runs outside the lock, so two constructors racing here can
                    // each create a cache and the later one replaces the earlier.
                    if (_cache == null)
                        lock (_lockObject)
                        {
                            _cache = new BT_SimpleCache(lMeltenexProxyKonfig.CacheKonfiguration.MaximaleEintraege, SYRIVO.Net.Global.Caching.BasisCache.CachingStrategies.LRU);
                        }

                }
            }
            catch
            {
              
            }
        }
        /// <summary>
        /// Greift auf ein IAVB-Objekt zu und kommuiziert mit diesem.
        /// Im Prinzip ist die Klasse dazu gedacht, die interne Kommunikation in Richtung meltenex zu übernehmen, damit ein Dienst wie V30, V40 nichts von der Art des meltenex-Zugriffs (direkt oder über Named Pipes) zu wissen braucht.
        /// </summary>
        /// <param name="_initClass">Init_Class die an meltenex geschickt wird.</param>
        /// <returns>Antwort des meltenex</returns>
        public override Init_Ergebnis SprichMitMELTENEX(InitClass _initClass)
        {

            bool caching = false;
            Init_Ergebnis lRet = null;
            // prüfen ob caching aktiv
            try
            {
                // The setting is read on every call, so switching caching off takes effect without
                // a restart even if a cache exists.
                caching = BT_Konfiguration.GetKonfiguration<BT_MeltenexProxyKonfiguration>("MeltenexProxyKonfiguration").Cached;
            }
            catch
            {
                caching = false;
            }

            if (caching && _cache != null)
            {
                // Hash-Wert für Initclass
                MD5CryptoServiceProvider lMd5CryptoServiceProvider = new MD5CryptoServiceProvider();
                StringBuilder lSb = new StringBuilder();
                // Only these fields form the key; requests differing in other fields, such as
                // output_art, share a cache entry.
                lSb.Append(_initClass.DopeFormatEigenschaft.ToString());
                lSb.Append(_initClass.input_art.ToString());
                lSb.Append(_initClass.pdfjanein.ToString());
                lSb.Append(_initClass.SteuerArt.ToString());

                lSb.Append(_initClass.xmlart.ToString());
                lSb.Append(_initClass.xml_input);
                byte[] lHash = lMd5CryptoServiceProvider.ComputeHash(Encoding.Default.GetBytes(lSb.ToString()));
                lMd5CryptoServiceProvider.Clear();
                // The raw hash bytes are turned into text as hex, so every hash gives a distinct key.
                string lCacheKey = System.BitConverter.ToString(lHash);

                // Init_Ergebnis aus dem cache lesen
                object lCacheErgebnis = _cache.Pull(lCacheKey);

                // prüfen ob init_ergebnis vorhanden
                if (lCacheErgebnis == null)
                {
                    // Aufruf des Standards
                    lRet = base.SprichMitMELTENEX(_initClass);
                    // das zurückbekommene Init_Ergebnis im cache ablegen 
                    _cache.Put(lCacheKey, lRet);
                }
                else
                {
                    lRet = lCacheErgebnis as Init_Ergebnis;
                }
            }
            else // Wenn nicht cached dann diesen Aufruf durchschleifen
            {
                lRet = base.SprichMitMELTENEX(_initClass);
            }

            return lRet;
        }
    }
}
