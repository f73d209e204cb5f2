using System.Configuration;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.Global.Konfiguration
{
    /// <summary>
    /// Der CalneDex-Abschnitt der Konfigurationsdatei (Name: KonfigurationStrings.CalneDexSection).
    /// Er enthält die Logging-Konfiguration, z.B.
    /// &lt;CalneDex&gt;&lt;Logging&gt;&lt;Allgemein Applikation="..."/&gt;&lt;Services&gt;&lt;Service name="..." type="..." .../&gt;&lt;/Services&gt;&lt;/Logging&gt;&lt;/CalneDex&gt;
    /// </summary>
    public class BT_CalneDexKonfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Die Logging-Konfiguration (Ziele und allgemeine Einstellungen).
        /// </summary>
        [ConfigurationProperty("Logging", IsRequired = false)]
        public BT_LogKonfigurationBasis Logging
        {
            get
            {
                return (BT_LogKonfigurationBasis)this["Logging"];
            }
            set
            {
                this["Logging"] = value;
            }
        }
    }
}
