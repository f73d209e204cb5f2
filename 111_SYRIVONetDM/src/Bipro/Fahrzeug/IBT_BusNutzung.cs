/*
 * Declares a nullable BT_ST_Fahrgebiet value and a Verwendung string.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_BusNutzung
  {
    BT_ST_Fahrgebiet? Fahrgebiet { get; set; }
    string Verwendung { get; set; }
  }
}
