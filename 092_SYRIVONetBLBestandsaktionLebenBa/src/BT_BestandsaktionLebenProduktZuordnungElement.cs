/*
 * Configuration element for one product mapping with a name, a display name, the MappedToRechner
 * value and an optional description. Name overrides the base class property and is the key that
 * BT_BestandsaktionLebenProduktZuordnungElementCollection uses for lookups and removal by name.
 */
using System;
using System.Configuration;

using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Konfigurationselement für Produktzuordnungen
    /// </summary>
    public class BT_BestandsaktionLebenProduktZuordnungElement : BT_BasisKonfiguration
    {
        /// <summary>
        /// Wert
        /// </summary>
        [ConfigurationProperty("Name", IsRequired = true)]
        public override String Name
        {
            // The getter and setter use the "Name" attribute directly. This value is the
            // collection key.
            get { return (String)this["Name"]; }
            set { this["Name"] = value; }
        }

        /// <summary>
        /// Wert
        /// </summary>
        [ConfigurationProperty("Anzeigename", IsRequired = true)]
        public String Anzeigename
        {
            get { return (String)this["Anzeigename"]; }
            set { this["Anzeigename"] = value; }
        }
        /// <summary>
        /// Wert
        /// </summary>
        [ConfigurationProperty("MappedToRechner", IsRequired = true)]
        public String MappedToRechner
        {
            // This is required text that is copied unchanged into
            // BT_BestandsaktionLebenProduktZuordnung.
            get { return (String)this["MappedToRechner"]; }
            set { this["MappedToRechner"] = value; }
        }

        /// <summary>
        /// Beschreibung des Wertes für den Kunden
        /// </summary>
        [ConfigurationProperty("Beschreibung", IsRequired = false, DefaultValue = "")]
        public String Beschreibung
        {
            // This attribute is optional and yields an empty string when it is missing.
            get { return (String)this["Beschreibung"]; }
            set { this["Beschreibung"] = value; }
        }
    }
}
