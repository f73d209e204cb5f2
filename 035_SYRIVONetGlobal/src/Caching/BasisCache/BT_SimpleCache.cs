using System;

namespace SYRIVO.Net.Global.Caching.BasisCache
{


/// <summary>
/// Fixed-size ring buffer with linear key lookup; when full, the oldest slot is overwritten.
/// </summary>
public class BT_SimpleCache: BT_BasisCache
{
  private String[] hashKeys;
  private Object[] elements;
  private int pointer;

  readonly object mutex = new object();

  /// <summary>
  /// Erstellt einen Cache mit alternativen Strategien hinsichtlich der verwendeten Algorithmen.
  /// </summary>
  public BT_SimpleCache(int _maxEntries, CachingStrategies _strategy)
    : base(_maxEntries, _strategy)
    {
      Init();
    }
 
  private void Init()
    {
      // MaxEntries must be positive; with 0 the modulo in Put divides by zero.
      hashKeys = new String[MaxEntries];
      elements = new Object[MaxEntries];
      pointer = 0;
    }

  /// <summary>
  /// Does nothing; the ring overwrites old slots itself.
  /// </summary>
  public override void CollectGarbage()
    {
    }

  public int GetWritePosition()
    {
      int i_RC = -1;

      lock (mutex)
	i_RC = pointer;  // Diese Stelle wird nachfolgend nicht benutzt, nur die Vorhergehende ist belegt.

      return i_RC;
    }

  /// <summary>
  /// Liefert die Gewichtung eines Eintrags (derzeit konstant 1).
  /// </summary>
  public override int GetWeight(Int64 _objectSize, int _objectAgeSeconds)
    {
	  return 1;
}

  /// <summary>
  /// Legt ein neues Objekt im Cache ab oder ersetzt ein vorhandenes. Für spezielle Strategien werden auch veraltete
  /// Objekte bevorzugt gelöscht.
  /// </summary>
  public override bool Put(string _hashkey, Object _element)
    {
      // LongLasting moves a key to the front on every write and read; the other strategies keep
      // keys in place.
      if (Strategy.Equals(CachingStrategies.LongLasting))
	return PutAndForward(_hashkey, _element);

      return PutWithOverwrite(_hashkey, _element);
    }

  /// <summary>
  /// Die Methode dient zum Einlesen eines zwischengespeicherten Objektes aus einem Webcache.
  /// </summary>
  public override Object Pull(string _hashkey)
    {
      if (Strategy.Equals(CachingStrategies.LongLasting))
	return PullAndRenew(_hashkey);
      
      return PullOnly(_hashkey);
    }

  public override BT_CacheStatistics GetCacheStats()
  {
	return new BT_CacheStatistics()
		{
		  CacheHits = CacheHits,
		  CacheMisses = CacheMisses,
		  CacheReads = CacheReads,
		  CacheWrites = CacheWrites,
		  EmptyElements = hashKeys[pointer] == null ? (MaxEntries - pointer) : 0,
		  OccupiedElements = hashKeys[pointer] == null ? pointer : MaxEntries
		};
  }

  public override void Reset()
  {
  // Reallocates the arrays, which drops every entry.
  lock (mutex)
  {
	Init();
	ResetStatistics();
  }
  }
#region internal helper methods

  // Im Gegensatz zur weltgrößten Suchmaschine wollen wir vorhandene Einträge
  // bearbeiten, so daß wir die Suche etwas anders angehen.
  private bool PutWithOverwrite(String _hashkey, Object _element)
    {
      lock (mutex)
      {
	// The search is linear, O(MaxEntries) per call.
	int i2 = Array.IndexOf<String>(hashKeys, _hashkey);

	if (i2 >= 0)
	{ // Lautet der Key auf die gleiche Abfrage, soll nur das Ergebnis
	  // überschrieben werden. Deswegen gibt es keine Änderung im pointer
	  elements[i2] = _element;
	}
	else // Ansonsten den nächsten nächsten mit der klassischen Strategie überschreiben.
	{
	  hashKeys[pointer] = _hashkey;
	  elements[pointer] = _element;
	  // For example, with MaxEntries 3 the pointer wraps 2 to 0 and overwrites the oldest slot.
	  pointer = (pointer + 1) % MaxEntries;
	}
      }

      return true;
    }
  
  // Gefundene Einträge werden ersetzt, als wären sie neu hinzugenommen, also wird der
  // vorhandene Eintrag gelöscht und am nächsten Platz neu eingetragen.
  private bool PutAndForward(String _hashkey, Object _element)
    {
      lock (mutex)
      {
	int i2 = Array.IndexOf<String>(hashKeys, _hashkey);

	if (i2 >= 0)
	{ // Vorhandenen Eintrag entfernen
	  // Clearing the old slot keeps each key in at most one slot.
	  hashKeys[i2] = null; // Der Wert wird gleich neu geschrieben.
	  elements[i2] = null;  // Dieser wird auch neu mit dem Key eingetragen
	}
    
	// daher auf alle Fälle am nächsten Platz im Array
	hashKeys[pointer] = _hashkey;
	elements[pointer] = _element;
	pointer = (pointer + 1) % MaxEntries;
      }

      return true;
    }

  private Object PullOnly(String _hashkey)
  {
    // Does not update any hit, miss or read counters.
    Object val = null;

    lock (mutex)
    {
	int i = Array.IndexOf<String>(hashKeys, _hashkey);
	if (i >= 0)
	   val = elements[i];
      }
    
      return val;
    }

  private Object PullAndRenew(String _hashkey)
    {
      Object val = null;

      lock (mutex)
      {
	int i = Array.IndexOf<String>(hashKeys, _hashkey);
 
	if (i >= 0)
	{
	  Object found = elements[i];
	  // Moves the key to the pointer, overwriting whatever that slot held. If i equals pointer,
	  // the clearing happens before the writes, so the entry survives.
	  hashKeys[i] = null; // Der Wert wird gleich neu geschrieben.
	  hashKeys[pointer] = _hashkey; // Den Key einfach umschaufeln
	  elements[i] = null;  // Dieser wird auch neu mit dem Key eingetragen
	  elements[pointer] = found; // und das auch im Content-Array.

	  val = elements[pointer];
	  pointer = (pointer + 1) % MaxEntries;
	}
      }

    return val;
  }
	 #endregion
  }
}
