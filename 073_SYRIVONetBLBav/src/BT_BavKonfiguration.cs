/*
 * Exposes the required GutachtenPfad setting of the BAV area as a typed string property, reading
 * and writing it through the configuration indexer under the same key; loading fails when the
 * attribute is missing.
 */
using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BAV
{
    /// <summary>
    /// Konfiguration des BAV Bereichs
    /// </summary>
    public class BT_BavKonfiguration : BT_BasisKonfiguration
    {
        /// <summary>
        /// Pfad der Gutachten
        /// </summary>
        [ConfigurationProperty("GutachtenPfad", IsRequired = true)]
        public string GutachtenPfad
        {
            get
            {
                return (string)this["GutachtenPfad"];
            }

            set
            {
                this["GutachtenPfad"] = value;
            }
        }
    }
}
