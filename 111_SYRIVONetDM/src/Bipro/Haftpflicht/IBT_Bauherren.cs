/*
 * Declares a nullable Fertigstellung date, an ArtEigenleistung string and a BT_Wagnisanschrift
 * reference.
 */
using System;

namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  public interface IBT_Bauherren
  {
    DateTime? Fertigstellung_DateTime { get; set; }
    string ArtEigenleistung { get; set; }
    BT_Wagnisanschrift Wagnisanschrift { get; set; }
  }
}
