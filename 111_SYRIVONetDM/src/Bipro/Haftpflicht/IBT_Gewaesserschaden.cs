/*
 * Declares nullable Einbaujahr and Trinkwasserschutzgebiet values plus one BT_Wagnisanschrift
 * reference.
 */
namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  public interface IBT_Gewaesserschaden
  {
    int? Einbaujahr { get; set; }
    bool? Trinkwasserschutzgebiet { get; set; }
    BT_Wagnisanschrift Wagnisanschrift { get; set; }
  }
}
