/*
 * Holds two optional settings, an integer UebergangsalterKind and a boolean
 * VersorgerMitversichern, with plain get and set and no range check. Both are nullable, so an
 * unset value stays null, and the XML serializer writes it as a nil element instead of leaving it
 * out. The flagged constructor calls Initialize after the base constructor, which fills both
 * settings with fixed test values.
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
    [XmlType(TypeName = "BieneMajaDaten", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_BieneMajaDaten : BT_Objekt
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_BieneMajaDaten()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_BieneMajaDaten(bool _initFlag)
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
        private Int32? m_UebergangsalterKind;
        /// <summary>
        /// No validation attribute or setter check applies, so any Int32 value is stored as given,
        /// including a negative one.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "UebergangsalterKind", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Int32? UebergangsalterKind
        {
            set
            {
                this.m_UebergangsalterKind = value;
            }
            get
            {
                return this.m_UebergangsalterKind;
            }
        }

        [XmlIgnore]
        private Boolean? m_VersorgerMitversichern;
        [DataMember]
        [XmlElement(ElementName = "VersorgerMitversichern", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public Boolean? VersorgerMitversichern
        {
            set
            {
                this.m_VersorgerMitversichern = value;
            }
            get
            {
                return this.m_VersorgerMitversichern;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
            // Sets the fixed sample values 1 and false. Here false is a real value, distinct from
            // null, which means unset.
            this.UebergangsalterKind = 1;
            this.VersorgerMitversichern = false;
        }

        #endregion
    }
}
