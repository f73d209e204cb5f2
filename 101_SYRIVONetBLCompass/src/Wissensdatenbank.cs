namespace SYRIVO.Net.BL.Compass
{
    /// <summary>
    /// Compass-Wissensdatenbanken fuer die Suche. Der Zahlwert ist die Gruppen-ID der Datenbank,
    /// die <see cref="CompassWsTransportLayer.Suche"/> an den Such-Service uebergibt.
    /// </summary>
    public enum Wissensdatenbank
    {
        Sport_DB = 2108,
        Branchen_DB = 2123,
        Versicherungsunternehmen_DB = 2127,
        Erkrankungs_DB = 2128,
        Berufe_DB = 2139,
        Land_DB = 2141,
        Medikamente_DB = 2158,
    }
}
