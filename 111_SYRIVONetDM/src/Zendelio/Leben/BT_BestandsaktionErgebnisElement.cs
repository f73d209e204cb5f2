/*
 * Represents one entry of a result list: a key string, a string value and a nullable decimal
 * value. There is no validation and no lazy creation, and every setter stores its value unchanged.
 * BT_BestandsaktionEinzelErgebnis and BT_BestandsaktionGesamtErgebnis both hold lists of this type
 * and build one with the init flag in their own Initialize methods. Changing the test values here
 * therefore changes their samples as well.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;

    #region DataMember
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "BestandsaktionErgebnisElement", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_BestandsaktionErgebnisElement : BT_Objekt
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_BestandsaktionErgebnisElement()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_BestandsaktionErgebnisElement(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        #endregion

        #region properties

        [XmlIgnore]
        private String m_Schluessel;
        /// <summary>
        /// IsNullable is false, so the XML serializer leaves a null string out of the output
        /// instead of writing a nil element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Schluessel", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public String Schluessel
        {
            set
            {
                this.m_Schluessel = value;
            }
            get
            {
                return this.m_Schluessel;
            }
        }

        [XmlIgnore]
        private String m_StringWert;
        [DataMember]
        [XmlElement(ElementName = "StringWert", IsNullable = false, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public String StringWert
        {
            set
            {
                this.m_StringWert = value;
            }
            get
            {
                return this.m_StringWert;
            }
        }

        [XmlIgnore]
        private Decimal? m_DecimalWert;
        /// <summary>
        /// This is the only value-type field here. Being nullable, it stays null unless set, and
        /// the XML serializer writes a null as a nil element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "DecimalWert", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Decimal? DecimalWert
        {
            set
            {
                this.m_DecimalWert = value;
            }
            get
            {
                return this.m_DecimalWert;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
            this.Schluessel = "Test";
            this.StringWert = "Test";
            // All three fields get test values, so an element built with the flag has its key, its
            // string value and its decimal value filled.
            this.DecimalWert = 1.99M;
        }

        #endregion
    }
}
