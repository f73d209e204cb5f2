namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.GewässerschadenHaftpflicht.TarifVersion201701
{
  using SYRIVO.Net.DM.Bipro.Datentypen;
  using SYRIVO.Net.DM.Zendelio.Haftpflicht;
  using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
  using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
  using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
  using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701;

  /// <summary>
  /// Die Klasse stellt Funktionen für die Berechnung eines Produkts der Sparte Haftpflicht
  /// bereit.
  /// </summary>
  internal class Produktrechner
  {
  }
}
