namespace SYRIVO.Service.Config
{
    /// <summary>
    /// Einstellungen der Dienste: Arten der Protokolleinträge.
    /// </summary>
    public static class SVConfig
    {
        /// <summary>
        /// Art eines Protokolleintrags: LOG_* sind Ablaufmeldungen, EH_* Ausnahmen der Fehlerbehandlung.
        /// </summary>
        public enum LogTypes
        {
            LOG_bipro_fa_end,
            EH_EXC
        }
    }

    /// <summary>
    /// Kategorien der Protokolleinträge.
    /// </summary>
    public enum Log_cats
    {
        sonstiges = 0
    }
}
