using System;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    ///Numerischer Einzelwert
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "AntwortZahl", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_AntwortZahl : BT_Antwort
    {
        [XmlIgnore]
        private System.Nullable<System.Decimal> m_Zahl;
        public BT_AntwortZahl()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_AntwortZahl  aus der aktuellen Klasse BT_Antwort .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_AntwortZahl(System.Boolean _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                this.Initialize();
        }
        #region Properties und indizierte Properties
        ///<summary>
        /// <para>
        /// Property Zahl.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Zahl", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = true)]
        public System.Nullable<System.Decimal> Zahl
        {
            get { return m_Zahl; }
            set
            {
            // Stored without any check; null is serialized as an explicit nil element.
            m_Zahl = value;
            }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// <para>
        /// Initialisierungsmethode.
        /// </para>
        /// </summary>
        public override void Initialize()
        {
            // Dummy number for test instances.
            this.Zahl = 1.99M;
        }
        #endregion //Methoden
    }
}
