/*
 * Declares nullable Baujahr, mileage and date properties plus Reimport and ManuelleTypklasse
 * flags. Usage data is nested in a BT_PKWNutzung reference.
 */
using System;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_PKW
  {
    int? Baujahr { get; set; }
    DateTime? ErsteZulassungAufDenVNOderHalter_DateTime { get; set; }
    int? Kilometerstand { get; set; }
    DateTime? KilometerstandDatum_DateTime { get; set; }
    bool? Reimport { get; set; }
    bool? ManuelleTypklasse { get; set; }
    BT_PKWNutzung PKWNutzung { get; set; }
  }
}
