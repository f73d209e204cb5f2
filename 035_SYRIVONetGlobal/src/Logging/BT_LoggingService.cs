using System;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Basis der Logging-Ziele: ein Ziel schreibt Logdaten an seinen Ort und trägt seine eigene
    /// Konfiguration (Level, Bereich).
    /// </summary>
    public abstract class BT_LoggingService : IBT_LoggingService
    {
        /// <summary>
        /// Schreibt die Logdaten an das Ziel.
        /// </summary>
        public abstract void Log(IBT_LogDaten _logDaten);

        /// <summary>
        /// Die Konfiguration des Ziels.
        /// </summary>
        public abstract IBT_LogServiceKonfiguration Konfiguration { get; set; }

        /// <summary>
        /// Klasse, Level und Bereich des Ziels.
        /// </summary>
        public override string ToString()
        {
            if (Konfiguration == null)
            {
                return GetType().FullName;
            }
            return String.Format("{0}; LogLevel: {1}; LogBereich: {2}", GetType().FullName, Konfiguration.LogLevel, Konfiguration.LogBereich);
        }
    }
}
