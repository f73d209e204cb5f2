using System;
using System.Threading;

namespace SYRIVO.Meltenex.Global.Caching.BasisCache
{
    /// <summary>
    /// Ein in-memory-Cache, der KEIN LRU-Modell vorh#lt, sondern
    /// bei erreichem der MaxEntries das erste Objekt im Cache ersetzt.
    /// </summary>
    public class BT_SimpleCache : BT_BasisCache
    {
        #region interne Werte
        /// <summary>
        /// Parallel arrays: the key at index i belongs to the element at index i. A null key marks
        /// a free slot.
        /// </summary>
        private string[] hashKeys;
        private object[] elements;

        /// <summary>
        /// Next slot to write, always in 0..MaxEntries-1. It wraps around, so once full the oldest
        /// position is overwritten first.
        /// </summary>
        private int pointer;
        #endregion

        #region Threading
        /*
         * Thread-Safety:
         * Mit diesem Mutex-Objekt werden alle schreibenden Zugriff auf den Cache geregelt.
         * Zugriff auf das Cache erfordert immer einen vorherigen Zugriff auf das Mutex-Objekt.
         * */
        private readonly object mutex = new object();

        #endregion

        /// <summary>
        /// _maxEntries must be at least 1: 0 makes the modulo in the put paths throw
        /// DivideByZeroException and the arrays empty.
        /// </summary>
        public BT_SimpleCache(int _maxEntries, CachingStrategies _strategy)
            : base(_maxEntries, _strategy)
        {
            this.Init();
        }

        #region privat Methods
        private void Init()
        {
            this.hashKeys = new string[this.MaxEntries];
            this.elements = new object[this.MaxEntries];
            this.pointer = 0;
        }
        #endregion

        #region Override
        public override void CollectGarbage()
        {
        }

        /// <summary>
        /// Offengelegtes Interne für Tests
        /// </summary>
        /// <returns></returns>
        public int GetWritePosition()
        {
            int retVal = -1;
            lock (mutex)
            {
                retVal = this.pointer;
            }
            return retVal;
        }

        public override int GetWeight(long _objectSize, int _objectAgeSeconds)
        {
            return 1;
        }

        /// <summary>
        /// The counter is updated under a separate lock from the store, so the two are not atomic
        /// with each other; writes always report true.
        /// </summary>
        public override bool Put(string _hashkey, object _element)
        {
            lock (mutex)
            {
                ++this.CacheWrites;
            }
            // LongLasting moves an existing key to the write position; any other strategy updates
            // it in place.
            if (this.Strategy.Equals(CachingStrategies.LongLasting))
                return this.PutAndForward(_hashkey, _element);
            else
                return this.PutWithOverwrite(_hashkey, _element);
        }

        public override object Pull(string _hashkey)
        {
            lock (mutex)
            {
                ++this.CacheReads;
            }

            // Only PullAndRenew counts hits and misses; with other strategies CacheHits and
            // CacheMisses stay 0.
            if (this.Strategy.Equals(CachingStrategies.LongLasting))
                return this.PullAndRenew(_hashkey);
            else  
                return this.PullOnly(_hashkey);
        }

        public override BT_CacheStatistics GetCacheStats()
        {
            BT_CacheStatistics retVal = new BT_CacheStatistics();

            retVal.CacheHits = this.CacheHits;
            retVal.CacheMisses= this.CacheMisses;
            retVal.CacheReads= this.CacheReads;
            retVal.CacheWrites = this.CacheWrites;
            // Occupancy is inferred from the pointer slot alone: a null key there means the cache
            // has not wrapped yet. Slots freed by LongLasting moves are not counted. Example with
            // MaxEntries 100 and pointer 30, not yet wrapped: 70 empty, 30 occupied.
            retVal.EmptyElements = this.hashKeys[this.pointer] == null ? this.MaxEntries - this.pointer : 0;
            retVal.OccupiedElements = this.hashKeys[this.pointer] == null ? this.pointer : this.MaxEntries;

            return retVal;
        }

        /// <summary>
        /// Reset soll / darf nur eingesetzt werden,
        /// wenn der Aufrufer sicher ist, daß die Datenstrukturen nicht zur gleichen Zeit
        /// von einem anderen Thread angefasst werden; z.B. wie hier in einem Testsetup
        /// </summary>
        public override void Reset()
        {
            lock (mutex)
            {
                this.Init();
                this.ResetStatistics();
            }
        }
        #endregion //Ovveride

        #region CachingStrategies
        // Hier die versch. Verfahren mit denen das Array im SimpleCache verwaltet wird.

        /// <summary>
        /// Einfaches Speicherverfahren, bei dem Elemente im Cache nicht über die Zeit halten und
        /// einfach überschrieben werden, wenn es im Array an der Stelle ein Element gibt, aber
        /// noch Platz im Cache ist.
        /// Einträge werden also nicht verschoben.
        /// </summary>
        /// <param name="_hashkey"></param>
        /// <param name="_element"></param>
        /// <returns></returns>
        private bool PutWithOverwrite(string _hashkey, object _element)
        {
            lock (mutex)
            {
                // A linear scan of all MaxEntries keys on every put, which is O(n).
                int index = Array.IndexOf(this.hashKeys, _hashkey);
                if (index >= 0)
                {
                    this.elements[index] = _element;
                }
                else
                {
                    // A new key goes to the pointer slot whether or not that slot is full, so once
                    // wrapped the entry written MaxEntries puts ago is evicted.
                    this.hashKeys[this.pointer] = _hashkey;
                    this.elements[this.pointer] = _element;
                    this.pointer = (this.pointer + 1) % this.MaxEntries;
                }
            }
            return true;
        }

        /// <summary>
        /// Einträge halten lange und werden verschoben (sind also länger im Cache).
        /// </summary>
        /// <param name="_hashkey"></param>
        /// <param name="_element"></param>
        /// <returns></returns>
        private bool PutAndForward(string _hashkey, object _element)
        {
            lock (mutex)
            {
                int index = Array.IndexOf(this.hashKeys, _hashkey);
                // Clearing the old slot and writing at the pointer can leave holes; if the old
                // slot equals the pointer it is simply rewritten.
                if (index >= 0)
                {
                    // Eintrag löschen, da der neue Eintrag abgelegt wird.
                    this.hashKeys[index] = null;
                    this.elements[index] = null;
                }
                // Eintrag abspeichern  in der pointer-Pos im Array und pointer inkremlentieren und ggf
                // auf 0 setzen.
                this.hashKeys[this.pointer] = _hashkey;
                this.elements[this.pointer] = _element;
                // Each put advances the pointer even when the key already existed, so repeated
                // puts of one key still evict other entries.
                this.pointer = (this.pointer + 1) % this.MaxEntries;
            }
            return true;
        }

        /// <summary>
        /// Nur ein Auslesen (Stellvertreter für LeastRecentlyUse...)
        /// </summary>
        /// <param name="_hashkey"></param>
        /// <returns></returns>
        private object PullOnly(string _hashkey)
        {
            object retVal = null;

            lock (mutex)
            {
                int index = Array.IndexOf(this.hashKeys, _hashkey);
                if (index >= 0)
                {
                    retVal = this.elements[index];
                }
            }

            return retVal;
        }


        private object PullAndRenew(string _hashkey)
        {
            object retVal = null;

            lock (mutex)
            {
                // A hit moves the entry to the pointer slot, which evicts whatever was stored
                // there. A cache of 3 keys A,B,C with the pointer at 0: pulling C stores C at 0,
                // overwriting A.
                int index = Array.IndexOf(this.hashKeys, _hashkey);
                if (index >= 0)
                {
                    // return des bereitgestellten Elements
                    retVal = this.elements[index];

                    // Eintrag in temporärem Array muss gelöscht werden, da neuer Eintrag
                    // an der pointer-position einzutragen ist.
                    this.hashKeys[index] = null;

                    // Der alte Eintrag wird rausgelöscht, da er am Ende der Liste eingetragen wird
                    this.elements[index] = null;

                    // Eintrag wird an der pointer-Stelle eingetragen
                    this.hashKeys[this.pointer] = _hashkey;
                    this.elements[this.pointer] = retVal;
                    
                    // neue Stelle des Eintrags im Array wird an pointer gesetzt
                    this.pointer = (this.pointer + 1) % this.MaxEntries;
                    ++this.CacheHits;
                }
                else
                {
                    ++this.CacheMisses;
                }

            }

            return retVal;
        }
        #endregion //CahcingStrategies
    }
}
