using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz
{
    /// <summary>
    /// One row from the error log table, as read from the database.
    /// </summary>
    internal struct DatenAusLoggingtabelle
    {
        /// <summary>
        /// Zugehörige Id in der Logtabelle
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Auslösender Fehlertext
        /// </summary>
        public string Fehlermeldungstext { get; set; }

        /// <summary>
        /// Datensatz der bei Auftrittt des Fehlers vorlag (als String)
        /// </summary>
        public string BiPROModellAlsString { get; set; }

        /// <summary>
        /// Nutzerkennung des fehlerhaften Aufrufs.
        /// </summary>
        public string Nutzerkennung { get; set; }

        /// <summary>
        /// Kennung des Servers, auf dem der Fehler auftrat.
        /// </summary>
        public string Serverkennung { get; set; }

        /// <summary>
        /// Zeitpunkt des Fehlerauftritts.
        /// </summary>
        public DateTime ZeitpunktDesFehlerauftritts { get; set; }

        /// <summary>
        /// Typ der Fehlermeldung
        /// </summary>
        public string Fehlermeldungstyp { get; set; }
    }
}
