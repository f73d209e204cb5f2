/*
 * Declares settable properties for nullable weights, a BT_EnumAufbautenBasis body type with free
 * text, and a nested BT_AnhaengerNutzung reference.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_Anhaenger
  {
    decimal? ZulaessigesGesamtgewicht { get; set; }
    decimal? Nutzlast { get; set; }
    BT_EnumAufbautenBasis Aufbauten { get; set; }
    string AufbautenText { get; set; }
    bool? ZiehendesKfzBeiVUVersichert { get; set; }
    BT_AnhaengerNutzung AnhaengerNutzung { get; set; }
  }
}
