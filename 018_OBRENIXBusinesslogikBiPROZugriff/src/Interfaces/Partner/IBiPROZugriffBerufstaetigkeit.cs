/*
 * Wraps a single occupation object and exposes it read-only.
 */
using SYRIVO.Net.DM.Bipro.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner
{
  public interface IBiPROZugriffBerufstaetigkeit
  {
    BT_Berufstaetigkeit Berufstaetigkeit { get; }
  }
}
