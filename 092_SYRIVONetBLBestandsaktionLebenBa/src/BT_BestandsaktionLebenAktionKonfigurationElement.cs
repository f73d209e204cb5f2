/*
 * Describes one Bestandsaktion as an element in the application configuration. Each property reads
 * and writes an attribute of the same name through the ConfigurationElement indexer, with a cast
 * to the property type. ToBestandsaktionLebenAktion turns such an element into a
 * BT_BestandsaktionLebenAktion, and ToBestandsaktionLebenAktionKonfigurationElement builds one
 * back.
 */
using System;
using System.Configuration;


namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Konfigurationselement
    /// </summary>
    public class BT_BestandsaktionLebenAktionKonfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Name der Bestandsaktion
        /// </summary>
        [ConfigurationProperty("Name", IsRequired = true)]
        public String Name
        {
            get { return (String)this["Name"]; }
            set { this["Name"] = value; }
        }

        /// <summary>
        /// Aktionsnummer der Bestandsaktion
        /// </summary>
        [ConfigurationProperty("Aktionsnummer", IsRequired = true)]
        public String Aktionsnummer
        {
            get { return (String)this["Aktionsnummer"]; }
            set { this["Aktionsnummer"] = value; }
        }

        /// <summary>
        /// This is a required text attribute, stored under its own name like the other properties.
        /// </summary>
        [ConfigurationProperty("KBMAVnummer", IsRequired = true)]
        public String KBMAVnummer
        {
            get { return (String)this["KBMAVnummer"]; }
            set { this["KBMAVnummer"] = value; }
        }

        /// <summary>
        /// Produktzuordnung is kept as plain text. This element does not link it to the product
        /// mapping collection.
        /// </summary>
        [ConfigurationProperty("Produktzuordnung", IsRequired = true)]
        public String Produktzuordnung
        {
            get { return (String)this["Produktzuordnung"]; }
            set { this["Produktzuordnung"] = value; }
        }

        /// <summary>
        /// The enum value is read from the attribute text. NichtGesetzt is the default that an
        /// element holds before the value is set.
        /// </summary>
        [ConfigurationProperty("Aktionstyp", IsRequired = true, DefaultValue = BT_BestandsaktionenLebenAktionsTyp.NichtGesetzt)]
        public BT_BestandsaktionenLebenAktionsTyp Aktionstyp
        {
            get { return (BT_BestandsaktionenLebenAktionsTyp)this["Aktionstyp"]; }
            set { this["Aktionstyp"] = value; }
        }

        /// <summary>
        /// This is a flag with a default of false. It is copied unchanged into the business object
        /// and back.
        /// </summary>
        [ConfigurationProperty("CalneDexDateiAnfuegen", IsRequired = true, DefaultValue = false)]
        public bool CalneDexDateiAnfuegen
        {
            get { return (bool)this["CalneDexDateiAnfuegen"]; }
            set { this["CalneDexDateiAnfuegen"] = value; }
        }

        /// <summary>
        /// On the way back from the business object, this property is filled from
        /// EvradorBestandsaktion.
        /// </summary>
        [ConfigurationProperty("NuernbergerBestandsaktion", IsRequired = true, DefaultValue = false)]
        public bool NuernbergerBestandsaktion
        {
            get { return (bool)this["NuernbergerBestandsaktion"]; }
            set { this["NuernbergerBestandsaktion"] = value; }
        }

        /// <summary>
        /// This attribute is optional and yields an empty string when it is missing.
        /// </summary>
        [ConfigurationProperty("Beschreibung", IsRequired = false, DefaultValue = "")]
        public String Beschreibung
        {
            get { return (String)this["Beschreibung"]; }
            set { this["Beschreibung"] = value; }
        }

        /// <summary>
        /// The default is given as the text 01.01.1900, which the configuration system converts to
        /// a DateTime because the property type is DateTime.
        /// </summary>
        [ConfigurationProperty("Bearbeitungsdatum", IsRequired = false, DefaultValue = "01.01.1900")]
        public DateTime Bearbeitungsdatum
        {
            get { return (DateTime)this["Bearbeitungsdatum"]; }
            set { this["Bearbeitungsdatum"] = value; }
        }
    }
}
