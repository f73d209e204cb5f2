/*
 * Declares a nullable ABS flag, Baujahr, mileage and date properties, and a nested
 * BT_KradTrikeQuadNutzung reference, in the same pattern as IBT_PKW.
 */
using System;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_KradTrikeQuad
  {
    bool? ABS { get; set; }
    int? Baujahr { get; set; }
    DateTime? ErsteZulassungAufDenVNOderHalter_DateTime { get; set; }
    int? Kilometerstand { get; set; }
    DateTime? KilometerstandDatum_DateTime { get; set; }
    BT_KradTrikeQuadNutzung KradTrikeQuadNutzung { get; set; }
  }
}
