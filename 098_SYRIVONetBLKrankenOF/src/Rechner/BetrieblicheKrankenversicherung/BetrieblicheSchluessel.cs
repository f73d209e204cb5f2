namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    /// <summary>
    /// Fachliche Schlüssel der Erfassungsfelder der betrieblichen Krankenversicherung (AKM/PP).
    /// </summary>
    public static class FachlicheSchluesselAkmPp
    {
        public const string Versicherungsbeginn = "Versicherungsbeginn";
    }

    /// <summary>
    /// Abschnitte der Ausgabe zum Standard-Beratungsbedarf; der Name ist die Überschrift.
    /// </summary>
    public enum Standardberatungsbedarf
    {
        Zusammenfassung
    }
}
