/*
 * Selects liability, partial or comprehensive cover as the elementary motor product to search for.
 */
namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
  public enum ElementarproduktSuche {KH, KT, KV}
}
