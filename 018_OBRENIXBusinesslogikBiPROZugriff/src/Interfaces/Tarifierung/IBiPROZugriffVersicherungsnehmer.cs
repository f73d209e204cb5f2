/*
 * Wraps a single policyholder object and exposes it read-only.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung
{
  public interface IBiPROZugriffVersicherungsnehmer
  {
    BT_Versicherungsnehmer Versicherungsnehmer { get; }
  }
}
