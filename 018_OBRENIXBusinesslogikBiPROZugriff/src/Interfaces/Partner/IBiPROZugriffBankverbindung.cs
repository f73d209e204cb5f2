/*
 * Wraps a single bank connection object and exposes it read-only.
 */
using SYRIVO.Net.DM.Bipro.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner
{
  public interface IBiPROZugriffBankverbindung
  {
    BT_Bankverbindung Bankverbindung { get; }
  }
}
