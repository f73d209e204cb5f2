/*
 * Declares two independent nullable flags, BegleitetesFahrenVN and BegleitetesFahrenNutzer.
 */
namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_PKWNutzung
  {
    bool? BegleitetesFahrenVN { get; set; }
    bool? BegleitetesFahrenNutzer { get; set; }
  }
}
