namespace SYRIVO.Net.DB
{
    /// <summary>
    /// Allgemeiner Datenprovider über den Konfigurationsabschnitt DB_Konfiguration; bietet die
    /// gemeinsamen Hilfen der Datenprovider, z.B. EntschluesselePasswortAusConString.
    /// </summary>
    public class BT_AllgemeinerDataProvider : BT_DataProvider
    {
    }
}
