/*
 * Adds the underlying property insurance object to the general product and product-module access
 * contracts.
 */
using SYRIVO.Net.DM.Bipro.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach
{
  public interface IBiPROZugriffSach : IBiPROZugriffSUHProdukt, IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein
  {
    BT_SUHVersicherung SachVersicherung { get; }
  }
}
