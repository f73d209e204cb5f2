/*
 * Declares an empty cache class with no members or base type.
 */
namespace SYRIVO.Net.Global.Caching.BasisCache
{
  public class BT_WeightedCache
  {}
}
