/*
 * Declares one settable property, a nullable BT_ST_Gefahrgut value.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_AnhaengerNutzung
  {
    BT_ST_Gefahrgut? Gefahrgut { get; set; }
  }
}
