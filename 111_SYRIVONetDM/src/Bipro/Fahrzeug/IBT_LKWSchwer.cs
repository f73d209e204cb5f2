/*
 * Declares the same members as IBT_Zugmaschine, property for property: weights, Aufbauten with
 * text, AnhaengerBetrieb and a BT_LKWNutzung reference.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_LKWSchwer
  {
    decimal? ZulaessigesGesamtgewicht { get; set; }
    decimal? Nutzlast { get; set; }
    BT_EnumAufbautenBasis Aufbauten { get; set; }
    string AufbautenText { get; set; }
    BT_ST_JaNeinKeineAntwort? AnhaengerBetrieb { get; set; }
    BT_LKWNutzung LKWNutzung { get; set; }
  }
}
