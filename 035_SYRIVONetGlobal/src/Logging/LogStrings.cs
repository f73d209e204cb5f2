namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Feste Texte und Namen des Loggings.
    /// </summary>
    internal static class LogStrings
    {
        /// <summary>
        /// Umgebungsvariable mit dem LogLevel des Standard-Loggers (leer: kein Standard-Logger).
        /// </summary>
        public const string DEFAULT_LOGGER_ENVIRONMENTVARIABLE = "SYRIVO_DEFAULT_LOGLEVEL";

        /// <summary>
        /// Name des Standard-Loggers.
        /// </summary>
        public const string DEFAULT_LOGGER_NAME = "StandardLogger";

        /// <summary>
        /// Typ des Standard-Loggers ("Typ, Assembly").
        /// </summary>
        public const string DEFAULT_LOGGER_TYPE = "SYRIVO.Net.Global.Logging.BT_LogToDateiService, SYRIVO.Net.Global";

        /// <summary>
        /// Dateiname des Standard-Loggers im temporären Verzeichnis.
        /// </summary>
        public const string DEFAULT_LOGGER_DATEINAME = "SYRIVO.log";

        /// <summary>
        /// Meldung, wenn ein konfigurierter Logging-Service nicht erzeugt werden konnte.
        /// </summary>
        public const string FEHLERMELDUNG_INSTANZIIERUNG_FEHLGESCHLAGEN = "Der Logging-Service konnte nicht instanziiert werden: der Typ implementiert IBT_LoggingService nicht.";
    }
}
