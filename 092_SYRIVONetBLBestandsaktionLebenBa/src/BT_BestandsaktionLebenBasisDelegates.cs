using System.Diagnostics;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Alle Delegates in der BestandsaktionLebenBasis.
    /// </summary>
    public class BT_BestandsaktionLebenBasisDelegates
    {
        /// <summary>
        /// Delegate für die Weitergabe von Logging-Meldungen.
        /// </summary>
        /// <param name="meldung">Der Logging-Text.</param>
        /// <param name="titel">Der Titel (Methodenname).</param>
        /// <param name="eventType">Der Event-Typ.</param>
        public delegate void TryLogDelegate(string meldung, string titel, TraceEventType eventType);
    }
}
