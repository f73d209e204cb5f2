using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  /// <summary>
  /// Base usage data holding only the garage kind.
  /// </summary>
  public interface IBT_Fahrzeugnutzung
  {
    BT_EnumGarageBasis Garage { get; set; }
  }
}
