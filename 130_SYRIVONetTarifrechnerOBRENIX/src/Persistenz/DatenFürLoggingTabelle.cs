using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// Enthält die notwendigen Daten, um in die Loggingtabelle zu schreiben.
    /// </summary>
    internal class DatenFürLoggingTabelle
    {
        /// <summary>
        /// Initialisiert eine neue Instanz des Typs DatenFürLoggingTabelle mit einigen Standardwerten.
        /// </summary>
        public DatenFürLoggingTabelle()
        {
            // The timestamp defaults to construction time in local server time, not the moment of
            // logging; set it explicitly if the two differ.
            this.ZeitpunktDesFehlerauftritts = DateTime.Now;
        }

        #region Properties

        /// <summary>
        /// Der aufgetretene Fehler.
        /// </summary>
        public Exception AufgetretenerFehler
        { get; set; }

        /// <summary> BiPRO mit dem Fehler </summary>
        public string BiPROModellAlsString
        { get; set; }

        /// <summary>
        /// Die Nutzerkennung des Befehlausländes.
        /// </summary>
        public string Nutzerkennung
        { get; set; }

        /// <summary>
        /// Die Serverkennung des Programmlaufs.
        /// </summary>
        public string Serverkennung
        { get; set; }

        /// <summary> Zeitstempel desAuftretens des Fehlers </summary>
        public DateTime ZeitpunktDesFehlerauftritts
        { get; set; }

        #endregion Properties

        #region Methoden

        /// <summary>
        /// Gibt die Fehlermeldung des aufgetretenen Fehlers zurück.
        /// </summary>
        /// <returns>Die Fehlermeldung des aufgetretenen Fehlers.</returns>
        public string GetFehlermeldungsNachricht()
        {
            // Without an exception the placeholder text for null is stored instead of null, so the
            // log columns always get a value.
            if (this.AufgetretenerFehler == null)
            {
                return AllgemeineMeldungstexte.StringDarstellungVonNull;
            }

            return this.AufgetretenerFehler.Message;
        }

        /// <summary>
        /// Gibt den Typ des aufgetretenen Fehlers zurück.
        /// </summary>
        /// <returns>Der Typ des aufgetretenen Fehlers.</returns>
        public string GetFehlermeldungsTyp()
        {
            if (this.AufgetretenerFehler == null)
            {
                return AllgemeineMeldungstexte.StringDarstellungVonNull;
            }

            // Stores the full type name including the namespace.
            return this.AufgetretenerFehler.GetType().ToString();
        }

        /// <summary>
        /// Gibt den StackTrace mit der Information der Fehlerquelle zurück.
        /// </summary>
        /// <returns>Der StackTrace aus dem aufgetretenen Fehler.</returns>
        public string GetStackTrace()
        {
            if (this.AufgetretenerFehler == null)
            {
                return AllgemeineMeldungstexte.StringDarstellungVonNull;
            }

            // StackTrace can still be null for an exception that was never thrown.
            return this.AufgetretenerFehler.StackTrace;
        }

        #endregion Methoden
    }
}
