/*
 * Holds a nullable BT_ST_VorgabeArt selection and a nullable decimal VorgabeWert, both stored
 * without any check. With the init flag, the base constructor runs first and Initialize then sets
 * only VorgabeWert. VorgabeArt therefore stays null in both flagged and unflagged instances.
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
    [XmlType(TypeName = "Hinterbliebenenversorgung", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_Hinterbliebenenversorgung : BT_Objekt
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_Hinterbliebenenversorgung()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_Hinterbliebenenversorgung(bool _initFlag)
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
        private BT_ST_VorgabeArt? m_VorgabeArt;
        /// <summary>
        /// Because IsNullable is true, the XML serializer writes a nil element for null instead of
        /// leaving the element out.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VorgabeArt", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public BT_ST_VorgabeArt? VorgabeArt
        {
            set
            {
                this.m_VorgabeArt = value;
            }
            get
            {
                return this.m_VorgabeArt;
            }
        }

        [XmlIgnore]
        private Decimal? m_VorgabeWert;
        /// <summary>
        /// Unlike the amounts in BT_Bilanz, this decimal has no BT_Valid attribute and no setter
        /// check. Any decimal is stored, with any number of decimal places.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VorgabeWert", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Decimal? VorgabeWert
        {
            set
            {
                this.m_VorgabeWert = value;
            }
            get
            {
                return this.m_VorgabeWert;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
            // The value 1.99 is sample data only and goes directly into the field through the
            // plain setter.
            this.VorgabeWert = 1.99M;
        }

        #endregion
    }
}
