using System;

namespace SYRIVO.Meltenex.Global.Caching.BasisCache
{
    /// <summary>
    /// Alle drin gecachten Objekte müssen ein einen
    /// solchen Eintrag eingpackt werden.
    /// </summary>
    public class BT_CacheEntry
    {
         /// <summary>
        /// Hält fest wann das Objekt in den Cache kam
        /// </summary>
        public DateTime MovedIn { get; set; }

        /// <summary>
        /// Hält fest wann das Objekt das letzte mal angefragt wurde 
        /// (für LRU-Strategien)
        /// </summary>
        public DateTime LastTouched { get; set; }

        /// <summary>
        /// Die Byte-Größe eines Elementes ( für Strategien)
        /// </summary>
        public long Size { get; set; }
		
        /// <summary>
        /// Count der reads für diesen Eintrag (für Stragegien)
        /// </summary>
        public int ReadCount { get; set; }
       
        /// <summary>
        /// Das zu cachende Element
        /// </summary>
        public object Element { get; set; }
    }


    /// <summary>
    /// Basierend auf dem E-Com3Cachekonzept eine basisklasse für einen Cache im Server, der per
    /// Datentyp zu befüllen ist u.ä.
    /// </summary>
    public abstract class BT_BasisCache
    {
        #region protected Felder
        /// <summary>
        /// Angabe der Max Anzahl der Einträge im Cache
        /// </summary>
        protected int MaxEntries;

        protected int Entries;
        protected int CacheHits;
        protected int CacheMisses;
        protected int CacheReads;
        protected int CacheWrites;
        protected CachingStrategies Strategy;
        #endregion //protected Felder

        #region Abstract
        /// <summary>
        /// Sammelt die Elements im Cache ein , die wegorten müssen
        /// </summary>
        public abstract void CollectGarbage();

        /// <summary>
        /// Errechnen die Gewichtung eines Eintrags 
        /// </summary>
        /// <param name="_objectSize">Die Bytegröße eines Elements</param>
        /// <param name="_objectAgeSeconds">Das Alter des Ojekkts in Sekunden</param>
        /// <returns></returns>
        public abstract int GetWeight(long _objectSize, int _objectAgeSeconds);

        
        /// <summary>
        /// Ein Element usn 
        /// </summary>
        /// <param name="_hashkey">Der ermittelte Hashcode</param>
        /// <param name="_element">Das einzuspeichernde Element</param>
        /// <returns>true bei Erfolg, false bei Fehler</returns>
        public abstract bool Put(string _hashkey, object _element);

        /// <summary>
        /// Sucht ein Element anhand seines Hashcodes und liefer select auch zurück.
        /// </summary>
        /// <param name="_hashkey">der zugeorndete Hashcode des Elements</param>
        /// <returns></returns>
        public abstract object Pull(string _hashkey);

        /// <summary>
        /// Snapshot of counters and occupancy; implementations decide on locking.
        /// </summary>
        public abstract BT_CacheStatistics GetCacheStats();

        /// <summary>
        /// Clears entries and counters together.
        /// </summary>
        public abstract void Reset();

        #endregion Abstract

        #region ctor
        
        /// <summary>
        /// Leaves MaxEntries at 0 and Strategy at its default value; a subclass using this
        /// constructor must set both itself.
        /// </summary>
        public BT_BasisCache()
        {
        }

        protected BT_BasisCache(int _maxEntries, CachingStrategies _cachingStrategy)
        {
            this.MaxEntries = _maxEntries;
            this.Strategy = _cachingStrategy;
        }
        #endregion

        /// <summary>
        /// Does not touch Entries; callers reset storage separately.
        /// </summary>
        protected void ResetStatistics()
        {
            this.CacheWrites = 0;
            this.CacheReads = 0;
            this.CacheMisses = 0;
            this.CacheHits = 0;
        }
    }
}
