/*
 * Configuration of the service logger with its required EndpunktName, which BT_LogToDienstService
 * passes to ChannelFactory to choose the named client endpoint.
 */
using System.Configuration;

namespace SYRIVO.Net.Global.Logging
{
    public class BT_LogToDienstServiceKonfiguration : BT_LogServiceKonfigurationBasis
    {
        [ConfigurationProperty("EndpunktName", IsRequired = true)]
        public string EndpunktName
        {
            get
            {
                return (string)this["EndpunktName"];
            }
            set
            {
                this["EndpunktName"] = value;
            }
        }
    }
}
