/*
 * Enumerates scoring outcomes; ScoringErfolgreich is first, so it is the default value zero.
 */
namespace SYRIVO.Net.BL.BerufsgruppenScoring
{
    public enum BT_Status
    {
      ScoringErfolgreich,
      UngueltigeClusterId,
      UngueltigeAntwort,
      PunkteNichtVorhanden,
      ScoringFehlerhaft,
      UngueltigePasswort,
      BerufsgruppeAblehner
    }


}
