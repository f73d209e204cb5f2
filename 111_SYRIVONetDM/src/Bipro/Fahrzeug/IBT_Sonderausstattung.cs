/*
 * Declares an ArtID of type BT_EnumSonderausstattungBasis, a Beschreibung string and a nullable
 * decimal Betrag.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_Sonderausstattung
  {
    BT_EnumSonderausstattungBasis ArtID { get; set; }
    string Beschreibung { get; set; }
    decimal? Betrag { get; set; }
  }
}
