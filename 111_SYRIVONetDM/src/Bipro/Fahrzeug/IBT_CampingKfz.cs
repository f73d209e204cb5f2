/*
 * Declares nullable weight, Baujahr, mileage and date properties, and a nested
 * BT_CampingKfzNutzung reference. Kilometerstand and its date are separate properties.
 */
using System;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_CampingKfz
  {
    decimal? ZulaessigesGesamtgewicht { get; set; }
    int? Baujahr { get; set; }
    DateTime? ErsteZulassungAufDenVNOderHalter_DateTime { get; set; }
    int? Kilometerstand { get; set; }
    DateTime? KilometerstandDatum_DateTime { get; set; }
    BT_CampingKfzNutzung CampingKfzNutzung { get; set; }
  }
}
