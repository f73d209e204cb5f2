using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;

namespace SYRIVO.Net.Global.Caching.BasisCache
{
  /// <summary>
  /// Dictionary cache that drops entries not touched within MaxAgeSeconds, checked on a full Put
  /// and on every CheckAfterXcalls-th call.
  /// </summary>
  public class BT_AgingCache : BT_BasisCache
  {
	#region Felder

	/// <summary>
	/// The default maximum age of 32767 seconds is a little over 9 hours.
	/// </summary>
	protected const int MAX_AGE_SECONDS = 32767;
	protected const int MAX_ENTRIES = 1000;
	protected const int CHECK_AFTER_X_CALLS = 100;

	protected readonly object mutex = new object();

	protected int counterGC = 0;
	protected int MaxAgeSeconds = MAX_AGE_SECONDS;
	protected int CheckAfterXcalls = CHECK_AFTER_X_CALLS;
	protected ConcurrentDictionary<String, BT_CacheEntry> CacheTable;
 
	#endregion

	/// <summary>
	/// Erzeugt einen Cache mit dem Standard-Algorithmus (auf Basis von Nutzung incl. Eintrittsdatum).
	/// </summary>
	public BT_AgingCache()
		: this(MAX_ENTRIES, MAX_AGE_SECONDS, CHECK_AFTER_X_CALLS, CachingStrategies.Standard)
	  {}

	/// <summary>
	/// Erstellt einen Cache mit alternativen Strategien hinsichtlich der verwendeten Algorithmen.
	/// </summary>
		public BT_AgingCache(int _maxEntries, int _maxAgeSeconds, int _checkAfterXcalls, 
		CachingStrategies _cachingStrategy)
	  : base(_maxEntries, _cachingStrategy)
	{
	  CheckAfterXcalls = _checkAfterXcalls; 
	  MaxAgeSeconds = _maxAgeSeconds;
	  // The dictionary is thread-safe, but compound steps here still take mutex so counting and
	  // eviction stay consistent.
	  this.CacheTable = new ConcurrentDictionary<String, BT_CacheEntry>();
	}

	#region Methoden
	/// <summary>
	/// Entfernt alle Eintragungen aus dem Cache.
	/// </summary>
	public override void Reset()
	{
	  lock (mutex)
	  {
		counterGC = 0;
		CacheTable.Clear();
		ResetStatistics();
	  }
	}

	/// <summary>
	/// Sammelt Müll im Cache ein und löscht dabei alle als veraltet markierte Elemente.
	/// </summary>
	public override void CollectGarbage()
	{
	  lock (mutex)
	  {
		CollectGarbageAlreadyLocked();
	  }
	}
	// Nur aufrufbar, wenn Monitor bereits angeforderterwurde.
	protected virtual void CollectGarbageAlreadyLocked()
	{
	  // Removing while enumerating is allowed on a ConcurrentDictionary. The evicted element is
	  // nulled so a caller still holding the entry sees no value.
	  foreach (KeyValuePair<string, BT_CacheEntry> pair in this.CacheTable)
	  {
		// Stale when LastTouched plus MaxAgeSeconds lies in the past. For example, touched at
		// 10:00 with 3600 s becomes removable after 11:00.
		if ((pair.Value.LastTouched.AddSeconds(MaxAgeSeconds)).CompareTo(DateTime.Now) < 0)
		{
		  BT_CacheEntry exElement;
		  if (this.CacheTable.TryRemove(pair.Key, out exElement))
		  {
			  exElement.Element = null;
		  }
		}
	  }
	  counterGC = 0;
	}

	private void CheckGC()
	{
	  // Every (CheckAfterXcalls+1)-th call runs a sweep, which resets the counter. This method
	  // runs outside the lock.
	  if (counterGC < CheckAfterXcalls)
	  {
		counterGC++;
		return;
	  }

	  CollectGarbage();
	}

	/// <summary>
	/// Liefert die Gewichtung eines Eintrags (derzeit konstant 1).
	/// </summary>
		public override int GetWeight(Int64 _objectSize, int _objectAgeSeconds)
	 {
		return 1;
	}

	/// <summary>
	/// Legt ein neues Objekt im Cache ab oder ersetzt ein vorhandenes. Bei vollem Cache werden zuvor veraltete
	/// Objekte gelöscht.
	/// </summary>
	public override bool Put(string _hashkey, Object _element)
	{
	  // Writes are counted even when the input is rejected, and outside the lock.
	  CacheWrites++;
	  if (String.IsNullOrEmpty(_hashkey) || _element == null)
		    return false;

	  bool r = false;
	  DateTime now = DateTime.Now;
 
	  lock (mutex)
	  {
		// A sweep on a full cache may free slots. If nothing is stale, the Put of a new key fails
		// and returns false.
		if (this.CacheTable.Count >= MaxEntries)
		    CollectGarbageAlreadyLocked(); 

		if (this.CacheTable.Count < MaxEntries || this.CacheTable.ContainsKey(_hashkey))
		{
		  BT_CacheEntry entry = new BT_CacheEntry();
		  entry.Element = _element;
		  entry.MovedIn = now;
		  entry.LastTouched = now;
		  // An existing key is replaced with a fresh entry, which resets MovedIn and ReadCount.
		  this.CacheTable.AddOrUpdate(_hashkey, entry, (_key, _existingVal) => entry);
		  // Size holds the string length for strings and -1 for everything else.
		  entry.Size = (_element is String) ? ((String)_element).Length : -1;
		  r = true;
		}
	  }

	  CheckGC();
	  return r;
	}

	/// <summary>
	/// Die Methode dient zum Einlesen eines zwischengespeicherten Objektes aus einem Webcache.
	/// </summary>
	public override Object Pull(string _hashKey)
	{
	  CacheReads++;
	  Object o = null;
 
	  lock (mutex)
	  {
		if (CacheTable.ContainsKey(_hashKey))
		{
		  BT_CacheEntry entry = CacheTable[_hashKey];
		  o = entry.Element;
		  // A read renews the age, so an entry that is read often is never evicted for age.
		  entry.LastTouched = System.DateTime.Now;
		  int cnt = entry.ReadCount;
		  entry.ReadCount = ++cnt;
		  CacheHits++;
		}
		else
		  CacheMisses++;
	  }

	  CheckGC();
	  return o;
	}

	/// <summary>
	/// Listet Zeilenweise alle Inhalte des Cache auf jeweils mit: "Länge, Zeitstempel, ReadCount, Key".
	/// </summary>
	public String DumpExtendedCacheStatistic()
	{
	  StringBuilder sb = new StringBuilder();
 
	  lock (mutex)
	  {
		foreach (KeyValuePair<string, BT_CacheEntry> pair in this.CacheTable)
		{ 
		  BT_CacheEntry ce = pair.Value;
		  sb.AppendLine("Entry: " + pair.Key + " since: " + GetTimestamp(ce.MovedIn) + " last touched: " + GetTimestamp(ce.LastTouched) + " recalls: " + ce.ReadCount + " size: " + ce.Size);
		}
	  }

	  return sb.ToString();
	}

	private static String GetTimestamp(DateTime _date)
	{
	  return _date.ToString("G");
	}


	public override BT_CacheStatistics GetCacheStats()
	{
	  return new BT_CacheStatistics()
		  {
			CacheHits = CacheHits,
			CacheMisses = CacheMisses,
			CacheReads = CacheReads,
			CacheWrites = CacheWrites,
			EmptyElements = MaxEntries - CacheTable.Count,
			OccupiedElements = CacheTable.Count
		  };
	}
	#endregion

  }
}
