namespace SYRIVO.Net.Global.Version
{
    /// <summary>
    /// Verwaltung der Versionsnummern; die Abfragen selbst stellt BT_Version bereit.
    /// Wird bisher nur als Alias (using V = ...) eingebunden, ohne dass Member benutzt werden.
    /// </summary>
    public static class BT_VersionManager
    {
    }
}
