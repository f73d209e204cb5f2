/*
 * This is the abstract base for the caches. It holds the capacity, the strategy and the hit, miss,
 * read and write counters that subclasses update. It also declares the operations every cache must
 * supply: put, pull, garbage collection, weighting, statistics and reset. CachingStrategies lists
 * the strategies a cache can be built with.
 */
using System;

namespace SYRIVO.Net.Global.Caching.BasisCache
{
	public abstract class BT_BasisCache
	{
	  protected int MaxEntries;
	  protected int Entries;
	  protected int CacheHits;
	  protected int CacheMisses;
	  protected int CacheReads;
	  protected int CacheWrites;
	  protected CachingStrategies Strategy;

	  public BT_BasisCache()
		: base()
		{}
	  
	  protected BT_BasisCache(int _maxEntries, CachingStrategies _cachingStrategy)
		{
		  MaxEntries = _maxEntries;
		  Strategy = _cachingStrategy;
		}

	  public abstract void CollectGarbage();
	  public abstract int GetWeight(Int64 _objectSize, int _objectAgeSeconds);
	  public abstract bool Put(String _hashkey, object _element);
	  public abstract object Pull(String _hashkey);
	  public abstract BT_CacheStatistics GetCacheStats();
	  public abstract void Reset();

	  /// <summary>
	  /// This zeroes only the four traffic counters; MaxEntries, Entries and Strategy keep their
	  /// values.
	  /// </summary>
	  protected void ResetStatistics()
		{
		  CacheWrites = 0;
		  CacheReads = 0;
		  CacheMisses = 0;
		  CacheHits = 0;
		}
	}
  
  public enum CachingStrategies
  {
	Standard = 0,
	BigInput = 1,
	BigOutput = 2,
	Volatile = 3,
	LongLasting = 4,
	/// <summary>
	/// Least recently used: requested by the cached MELTENEX communicator.
	/// </summary>
	LRU = 5
  }
}
