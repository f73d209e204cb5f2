/*
 * Configuration section for the Leben Bestandsaktionen. It holds a required export directory, an
 * optional description and two optional nested collections, one of actions and one of product
 * mappings. The items in these collections are turned into business objects by the extension
 * methods in BT_BestandsaktionLebenErweiterungsmethodenXMLSpezifisch.
 */
using System;
using System.Configuration;


namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Konfigurationssektion für die Bestandsaktionen im Leben
    /// </summary>
    public class BestandsaktionLebenAktionSektion : ConfigurationSection
    {
        /// <summary>
        /// Beschreibung
        /// </summary>
        [ConfigurationProperty("Beschreibung", IsRequired = false, DefaultValue = "")]
        public virtual String Beschreibung
        {
            get { return (String)this["Beschreibung"]; }
            set { this["Beschreibung"] = value; }
        }

        /// <summary>
        /// Exportverzeichnis für die Logging CSV Dateien der Bestandsaktionen
        /// </summary>
        [ConfigurationProperty("ExportVerzeichnis", IsRequired = true)]
        public String ExportVerzeichnis
        {
            // This attribute is required, so the configuration system rejects the section when it
            // is missing.
            get { return (String)this["ExportVerzeichnis"]; }
            set { this["ExportVerzeichnis"] = value; }
        }

        /// <summary>
        /// Sektion mit allen Bestandsaktionen
        /// </summary>
        [ConfigurationProperty("Bestandsaktionen", IsRequired = false)]
        public BT_BestandsaktionLebenAktionKonfigurationElementCollection Bestandsaktionen
        {
            // The collection is optional, so the section stays valid without a Bestandsaktionen
            // entry.
            get { return (BT_BestandsaktionLebenAktionKonfigurationElementCollection)this["Bestandsaktionen"]; }
            set { this["Bestandsaktionen"] = value; }
        }

        /// <summary>
        /// Sektion mit allen Produktzuordnungen
        /// </summary>
        [ConfigurationProperty("ProduktZuordnungen", IsRequired = false)]
        public BT_BestandsaktionLebenProduktZuordnungElementCollection ProduktZuordnungen
        {
            // The items can be read through
            // AsEnumerable<BT_BestandsaktionLebenProduktZuordnungElement>() and converted with
            // ToBestandsaktionLebenProduktZuordnung. Lookups by name use the Name key.
            get { return (BT_BestandsaktionLebenProduktZuordnungElementCollection)this["ProduktZuordnungen"]; }
            set { this["ProduktZuordnungen"] = value; }
        }
    }
}
