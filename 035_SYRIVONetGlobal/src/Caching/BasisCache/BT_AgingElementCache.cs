using System;
using System.Collections.Generic;

namespace SYRIVO.Net.Global.Caching.BasisCache
{
  /// <summary>
  /// Adds an absolute expiry time per entry on top of the idle age.
  /// </summary>
  public class BT_AgingElementCache: BT_AgingCache
  {
	/// <summary>
	/// 86400 seconds is one day.
	/// </summary>
	private const int SECONDS_VALID = 86400;

	  public override void CollectGarbage()
	  {
	    lock (mutex)
	    {
	      CollectGarbageAlreadyLocked2();
	    }
	  }

	  /// <summary>
	  /// Removes an entry once it is idle too long or past Expires; it stays only while both still
	  /// hold.
	  /// </summary>
	  protected void CollectGarbageAlreadyLocked2()
	    {
		foreach (KeyValuePair<string, BT_CacheEntry> pair in this.CacheTable)
		{
		  if ((pair.Value.LastTouched.AddSeconds(MaxAgeSeconds)).CompareTo(DateTime.Now) >= 0)
		    { // Eintrag kann zwar lang im Cache sein, wird aber immer schon benutzt.
			  if (pair.Value.Expires.CompareTo(DateTime.Now) >= 0)
			    { // Element ist trotzdem noch nicht veraltet
			      continue;
			    } 
		    }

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

	  /// <summary>
	  /// This hides the base CheckGC, so the calls here run the overridden CollectGarbage.
	  /// </summary>
	  private void CheckGC()
	  {
	    if (counterGC < CheckAfterXcalls)
	      {
		counterGC++;
		    return;
	      }

	    CollectGarbage();
	  }

	  /// <summary>
	/// Legt ein neues Objekt im Cache ab oder ersetzt ein vorhandenes. Bei vollem Cache werden zuvor veraltete
	/// Objekte gelöscht.
	/// </summary>
	public override bool Put(string _hashkey, Object _element)
	{
	  return Put(_hashkey, _element, DateTime.Now.AddSeconds(SECONDS_VALID)); // Cache für einen Tag gültig
	}
	/// <summary>
	/// Legt ein neues Objekt im Cache ab oder ersetzt ein vorhandenes. Bei vollem Cache werden zuvor veraltete
	/// Objekte gelöscht.
	/// </summary>
	public bool Put(string _hashkey, Object _element, DateTime _expires)
	  {
		CacheWrites++;
		if (String.IsNullOrEmpty(_hashkey) || _element == null)
		    return false;
		
		bool r = false;
		DateTime now = DateTime.Now;
 
		lock (mutex)
		{
		  // A full cache is swept with the element rule, which looks at idle age and Expires.
		  if (this.CacheTable.Count >= MaxEntries)
		      CollectGarbageAlreadyLocked2(); 

		  if (this.CacheTable.Count < MaxEntries || this.CacheTable.ContainsKey(_hashkey))
		  {
			BT_CacheEntry entry = new BT_CacheEntry();
			entry.Element = _element;
			entry.MovedIn = now;
			entry.LastTouched = now;
			entry.Expires = _expires;
			this.CacheTable.AddOrUpdate(_hashkey, entry, (_key,_existingVal) => entry);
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
		// An expired entry counts as a miss but stays stored until a sweep removes it.
		if (entry.Expires.CompareTo(DateTime.Now) >= 0)
		{ // Element ist noch nicht veraltet
		    o = entry.Element;
		    entry.LastTouched = System.DateTime.Now;
		    entry.ReadCount++;
		    CacheHits++;
		  }
		  else
		    CacheMisses++;
	      }
	      else
		CacheMisses++;
	    }

	    CheckGC();
	    return o;
	  }
  }
}
