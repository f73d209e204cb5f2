namespace SYRIVO.Net.Global.Konfiguration
{
    /// <summary>
    /// Namen der Konfigurationsabschnitte, die das Framework selbst liest.
    /// </summary>
    public static class KonfigurationStrings
    {
        /// <summary>
        /// Name des CalneDex-Abschnitts (BT_CalneDexKonfigurationSection) in der Konfigurationsdatei.
        /// </summary>
        public const string CalneDexSection = "CalneDex";
    }
}
