using System.Configuration;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Konfiguration des Ziels, das Logdaten in eine Datei schreibt.
    /// </summary>
    public class BT_LogToDateiKonfiguration : BT_LogServiceKonfigurationBasis
    {
        /// <summary>
        /// Pfad der Logdatei; die Einträge werden angehängt.
        /// </summary>
        [ConfigurationProperty("Datei", IsRequired = true)]
        public string Datei
        {
            get { return (string)this["Datei"]; }
            set { this["Datei"] = value; }
        }
    }
}
