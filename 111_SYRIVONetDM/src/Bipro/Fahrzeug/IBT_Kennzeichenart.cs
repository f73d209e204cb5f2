/*
 * Declares a single nullable MerkmalKennzeichenart property of type BT_ST_Kennzeichenart.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_Kennzeichenart
  {
    BT_ST_Kennzeichenart? MerkmalKennzeichenart { get; set; }
  }
}
