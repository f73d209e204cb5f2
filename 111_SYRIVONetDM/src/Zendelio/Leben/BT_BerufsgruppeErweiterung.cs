/*
 * Adds one optional value, Ermittlung, to the BT_Erweiterung base, and both the data-contract
 * serializer and the XML serializer read and write it under the zendelio-leben namespace. The
 * flagged constructor first hands the flag to the base constructor and then runs the local
 * Initialize. That Initialize sets nothing, so Ermittlung stays null whichever constructor is
 * used.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.DM.Bipro.Allgemein;

    #region DataMember
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "BerufsgruppeErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
    public class BT_BerufsgruppeErweiterung : BT_Erweiterung
    #endregion
    {
        #region constructor

        /// <summary>
        /// Standard Konstruktor
        /// </summary>
        public BT_BerufsgruppeErweiterung()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">
        /// true     - alle Attribute plus Unterstrukturen mit Testwerten initialisieren
        /// false    - alle Attribute plus Unterstrukturen ohne Testwerten initialisieren
        ///</param>
        public BT_BerufsgruppeErweiterung(bool _initFlag)
            : base(_initFlag)
        {
            // The base constructor has already run with the same flag, so this step only adds this
            // class's own test values.
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        #endregion

        #region properties

        [XmlIgnore]
        private BT_ST_ErmittlungsartBerufsgruppe? m_Ermittlung;
        /// <summary>
        /// Because IsNullable is true, the XML serializer writes a null value as an explicit nil
        /// element instead of leaving the element out.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Ermittlung", IsNullable = true, Namespace = "http://services.evrador.de/bipro/zendelio-leben")]
        public BT_ST_ErmittlungsartBerufsgruppe? Ermittlung
        {
            set
            {
                this.m_Ermittlung = value;
            }
            get
            {
                return this.m_Ermittlung;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        public override void Initialize()
        {
        }

        #endregion
    }
}
