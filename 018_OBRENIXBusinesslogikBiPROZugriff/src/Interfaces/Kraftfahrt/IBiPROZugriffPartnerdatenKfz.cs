/*
 * Exposes a vehicle-specific partner data object and lets callers set its tariff group and its
 * relation to the policyholder.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
  public interface IBiPROZugriffPartnerdatenKfz
  {
    BT_PartnerdatenKfz PartnerdatenKfz { get; }
    void SetTarifgruppe(BT_EnumTarifgruppeBasis tarifgruppe);
    void SetBezugZuVN(BT_ST_BezugZuVN bezugZuVN);
  }
}
