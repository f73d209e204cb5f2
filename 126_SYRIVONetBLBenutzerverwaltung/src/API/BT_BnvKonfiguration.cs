using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    /// <summary>
    /// Bietet eine Schnittstelle, um auf die Konfigurations-Datei zuzugreifen.
    /// </summary>
    internal class BT_BnvKonfiguration : BT_BasisKonfiguration
    {
        /// <summary>
        /// Marked required, so loading the configuration section fails when the attribute is
        /// missing rather than yielding a null server name.
        /// </summary>
        [ConfigurationProperty("BnvSmtpServer", IsRequired = true)]
        public string BnvSmtpServer
        {
            get { return (string)this["BnvSmtpServer"]; }
            set { this["BnvSmtpServer"] = value; }
        }
    } // class
} // namespace 
