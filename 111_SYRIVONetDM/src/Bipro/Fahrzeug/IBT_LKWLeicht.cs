/*
 * Declares weight, Aufbauten and AnhaengerBetrieb properties and a BT_LKWNutzung reference. Unlike
 * IBT_LKWSchwer, it has no Nutzlast.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_LKWLeicht
  {
    decimal? ZulaessigesGesamtgewicht { get; set; }
    BT_EnumAufbautenBasis Aufbauten { get; set; }
    string AufbautenText { get; set; }
    BT_ST_JaNeinKeineAntwort? AnhaengerBetrieb { get; set; }
    BT_LKWNutzung LKWNutzung { get; set; }
  }
}
