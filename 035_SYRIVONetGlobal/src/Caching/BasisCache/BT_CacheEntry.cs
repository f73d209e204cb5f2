namespace SYRIVO.Net.Global.Caching.BasisCache
{
  using System;

  /// <summary>
  /// Entry with bookkeeping times. Expires is only used by the element cache; elsewhere it keeps
  /// its default.
  /// </summary>
  public class BT_CacheEntry
  {
	public DateTime MovedIn { get; set; }
	public DateTime LastTouched { get; set; }
	/// <summary>
	/// Holds the string length, or -1 for elements that are not strings.
	/// </summary>
	public Int64 Size { get; set; }
	public int ReadCount { get; set; }
	
	public object Element { get; set; }

	/// <summary>
	/// Gibt die gültigkeit für einzelne Elemente an, definiert wird dabie die Zeit, bis zu
	/// der der Eintrag veraltet ist. Ist von der Cachestrategie fast unabhängig.
	/// </summary>
	public DateTime Expires { get; set; }
  }
}
