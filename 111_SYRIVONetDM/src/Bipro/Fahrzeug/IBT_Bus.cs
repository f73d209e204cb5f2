/*
 * Declares a nullable seat count plus a BT_BusNutzung reference.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_Bus
  {
    int? AnzahlPlaetze { get; set; }
    BT_BusNutzung BusNutzung { get; set; }
  }
}
