/*
 * A plain snapshot of a cache's occupancy and its read, write, hit and miss counters.
 */
namespace SYRIVO.Net.Global.Caching.BasisCache
{
  public class BT_CacheStatistics
  {
	public int OccupiedElements { get; set; }
	public int EmptyElements { get; set; }
	public int CacheReads { get; set; }
	public int CacheWrites { get; set; }
	public int CacheHits { get; set; }
	public int CacheMisses { get; set; }
  }
}
