/*
 * Declares nullable Gefahrgut and Fahrgebiet enum values, both settable.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_LKWNutzung
  {
    BT_ST_Gefahrgut? Gefahrgut { get; set; }
    BT_ST_Fahrgebiet? Fahrgebiet { get; set; }
  }
}
