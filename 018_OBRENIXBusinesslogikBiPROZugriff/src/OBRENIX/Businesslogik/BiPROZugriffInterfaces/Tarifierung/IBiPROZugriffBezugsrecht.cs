/*
 * Exposes a beneficiary object read-only and sets its index beneficiary and its individual
 * deduction.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung
{
  public interface IBiPROZugriffBezugsrecht
  {
    BT_Bezugsrecht Bezugsrecht { get; }

    void SetIndexBerechtigter(BT_ST_Bezugsrecht indexBerechtigter);

    void SetIndividualabzug(string individualabzug);
  }
}
