/*
 * Configuration section with the optional Zugriffsinformation attribute, which holds the
 * connection string and reads as an empty string when absent.
 */
using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.Kranken.Datenbank
{
    public class BT_KrankenDBKonfiguration : BT_BasisKonfiguration
    {
        [ConfigurationProperty("Zugriffsinformation", IsRequired = false, DefaultValue = "")]
        public string Zugriffsinformation
        {
            get { return (string)this["Zugriffsinformation"]; }
            set { this["Zugriffsinformation"] = value; }
        }
    }
}
