/*
 * Base logging configuration with two optional parts: the Services collection, whose items are
 * written as Service elements, and the general Allgemein element.
 */
using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.Global.Logging
{
    public class BT_LogKonfigurationBasis: BT_BasisKonfiguration
    {
        [ConfigurationProperty("Services", IsRequired = false)]
        [ConfigurationCollection(typeof(BT_LogServiceKonfigurationCollection), AddItemName = "Service")]
        public BT_LogServiceKonfigurationCollection Services
        {
            get
            {
                return (BT_LogServiceKonfigurationCollection)this["Services"];
            }
            set
            {
                this["Services"] = value;
            }
        }

        /// <summary>
        /// Supplies the Applikation setting of BT_LogAllgemeinKonfiguration; the names given in the
        /// attributes are the element names in the configuration file.
        /// </summary>
        [ConfigurationProperty("Allgemein", IsRequired = false)]
        public BT_LogAllgemeinKonfiguration Allgemein
        {
            get
            {
                return (BT_LogAllgemeinKonfiguration)this["Allgemein"];
            }
            set
            {
                this["Allgemein"] = value;
            }
        }
    }
}
