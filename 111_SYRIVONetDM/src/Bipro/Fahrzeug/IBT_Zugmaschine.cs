/*
 * Declares weight, Nutzlast, Aufbauten and AnhaengerBetrieb properties. It reuses BT_LKWNutzung
 * for usage rather than a type of its own.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_Zugmaschine
  {
    decimal? ZulaessigesGesamtgewicht { get; set; }
    decimal? Nutzlast { get; set; }
    BT_EnumAufbautenBasis Aufbauten { get; set; }
    string AufbautenText { get; set; }
    BT_ST_JaNeinKeineAntwort? AnhaengerBetrieb { get; set; }
    BT_LKWNutzung LKWNutzung { get; set; }
  }
}
