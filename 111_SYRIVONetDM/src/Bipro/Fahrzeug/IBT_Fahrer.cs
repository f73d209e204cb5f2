/*
 * Declares one nullable flag, UeberwiegenderFahrer, which can stay null.
 */
namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
  public interface IBT_Fahrer
  {
    bool? UeberwiegenderFahrer { get; set; }
  }
}
