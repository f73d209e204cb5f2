/*
 * Describes one product assignment with a name, display name, navigation point, MappedToRechner
 * value and description. The private fields are excluded from XML. XmlSerializer writes the public
 * properties instead, each under the element name in its XmlElement attribute, within the type
 * name and namespace given on the class. BT_BestandsaktionLebenProduktZuordnungCache builds its
 * cache key from Name.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.XPath;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    [Serializable()]
    [XmlType(TypeName="BT_BestandsaktionLebenProduktZuordnung", Namespace="http://www.w3.org/2001/XMLSchema-instance")]
    public class BT_BestandsaktionLebenProduktZuordnung
    {
        #region Membervariablen

        /// <summary>
        /// Der Name der Produktzuordnung
        /// </summary>
        [XmlIgnore]
        private string name = String.Empty;

        /// <summary>
        /// Der Anzeigename der Produktzuordnung
        /// </summary>
        [XmlIgnore]
        private string anzeigename = String.Empty;

        /// <summary>
        /// Like every string field here, it starts as an empty string. A default-constructed
        /// instance therefore returns "" rather than null until a value is set.
        /// </summary>
        [XmlIgnore]
        private string mappedToRechner = String.Empty;

        /// <summary>
        /// Die Beschreibung der Bestandsaktionart
        /// </summary>
        [XmlIgnore]
        private string beschreibung = String.Empty;

        /// <summary>
        /// The four-argument constructor does not set this field, so it stays empty unless
        /// NavigationsPunkt is assigned afterwards.
        /// </summary>
        [XmlIgnore]
        private string navigationsPunkt = String.Empty;

        [XmlIgnore]
        private bool bestandsaktionsRelevant = true;


        #endregion Membervariablen

        #region Konstruktor

        /// <summary>
        /// Default Konstruktor
        /// </summary>
        public BT_BestandsaktionLebenProduktZuordnung()
        {
            
        }

        /// <summary>
        /// Passing null for an argument stores null and replaces the empty-string default of that
        /// field.
        /// </summary>
        public BT_BestandsaktionLebenProduktZuordnung(string name, string anzeigename, 
                   string mappedToRechner, string beschreibung)
        {
            this.Name = name;
            this.Anzeigename = anzeigename;
            this.MappedToRechner = mappedToRechner;
            this.Beschreibung = beschreibung;
        }
        #endregion Konstruktor

        /// <summary>
        /// Der Name der Produktzuordnung
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Der Anzeigename der Produktzuordnung
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Anzeigename")]
        public string Anzeigename
        {
            get
            {
                return anzeigename;
            }
            set
            {
                anzeigename = value;
            }
        }
        /// <summary>
        /// Der Navigationspunkt der Produktzuordnung
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "NavigationsPunkt")]
        public string NavigationsPunkt
        {
            get
            {
                return navigationsPunkt;
            }
            set
            {
                navigationsPunkt = value;
            }
        }


        [DataMember]
        [XmlElement(ElementName = "MappedToRechner")]
        public string MappedToRechner
        {
            get
            {
                return mappedToRechner;
            }
            set
            {
                mappedToRechner = value;
            }
        }

        /// <summary>
        /// Die Beschreibung der Bestandsaktionsart
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Beschreibung")]
        public String Beschreibung
        {
            get
            {
                return this.beschreibung;
            }
            set
            {
                this.beschreibung = value;
            }
        }
    }
}
