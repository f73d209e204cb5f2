/*
 * Declares two nullable integers, Hoechstgeschwindigkeit and Baujahr, with no nested usage type.
 */
namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_LeichtKradRoller
  {
    int? Hoechstgeschwindigkeit { get; set; }
    int? Baujahr { get; set; }
  }
}
