/*
 * Holds the general logging setting Applikation, stored through the base configuration indexer
 * under the attribute name "Applikation".
 */
using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.Global.Logging
{
    public class BT_LogAllgemeinKonfiguration : BT_BasisKonfiguration
    {
        [ConfigurationProperty("Applikation")]
        public string Applikation
        {
            get
            {
                return (string)this["Applikation"];
            }
            set
            {
                this["Applikation"] = value;
            }
        }
    }
}
