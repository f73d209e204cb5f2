/*
 * Adds two optional string settings to the base configuration element, each kept in the element's
 * property collection under the attribute name its property uses.
 */
using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.CytaVio
{
    public class BT_BrainForceKonfiguration : BT_BasisKonfiguration
    {
        /// <summary>
        /// The attribute name here must match the indexer key in both accessors, or they read and
        /// write a different entry.
        /// </summary>
        [ConfigurationProperty("ExePfad", IsRequired = false)]
        public string ExePfad
        {
            get { return (string)this["ExePfad"]; }
            set { this["ExePfad"] = value; }
        }

        [ConfigurationProperty("BerechnungsGrundlagenPfad", IsRequired = false)]
        public string BerechnungsGrundlagenPfad
        {
            get { return (string)this["BerechnungsGrundlagenPfad"]; }
            set { this["BerechnungsGrundlagenPfad"] = value; }
        }
    }
}
