using System.Diagnostics;

namespace SYRIVO.Helper.Diagnostics
{
    /// <summary>
    /// Zentrale Ablaufverfolgung: leitet die Meldungen an die konfigurierten Trace-Listener weiter.
    /// </summary>
    public static class LoggingManager
    {
        /// <summary>
        /// Schreibt eine Informationsmeldung in die Ablaufverfolgung.
        /// </summary>
        /// <param name="message">Die Meldung.</param>
        public static void TraceInformation(string message)
        {
            Trace.TraceInformation(message);
        }

        /// <summary>
        /// Schreibt eine kritische Meldung (als Fehler) in die Ablaufverfolgung.
        /// </summary>
        /// <param name="message">Die Meldung.</param>
        public static void TraceCritical(string message)
        {
            Trace.TraceError(message);
        }
    }
}
