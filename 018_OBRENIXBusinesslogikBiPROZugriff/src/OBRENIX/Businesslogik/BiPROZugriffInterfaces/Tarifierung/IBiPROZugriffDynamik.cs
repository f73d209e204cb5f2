/*
 * Wraps a single dynamic adjustment object and exposes it read-only.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung
{
  public interface IBiPROZugriffDynamik
  {
    BT_Dynamik Dynamik { get; }
  }
}
