namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    /// <summary>
    /// Gefahren des Hausrat-Tarifs 2016-04. Der Zahlenwert ist die Gruppe, unter der der Grundbeitrag
    /// der Gefahr in der Beitragstabelle steht; er folgt den BiPRO-Gefahrenschlüsseln, die auch die
    /// Gefahrenzonen dieses Projekts tragen (Feuer 101, Leitungswasser 104, Sturm 105).
    /// </summary>
    internal enum EGefahr
    {
        FEUER = 101,
        EINBRUCHDIEBSTAHL = 102,
        LEITUNGSWASSER = 104,
        STURM = 105,
        ÜBERSPANNUNG = 106,
    }

    /// <summary>
    /// Umwandlung der Gefahr in die Gruppe der Beitragstabelle.
    /// </summary>
    internal static class EGefahrErweiterungen
    {
        internal static int ToInt32(this EGefahr gefahr)
        {
            return (int) gefahr;
        }
    }
}
