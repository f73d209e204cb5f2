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
    ///Entscheidungsabfrage (ja/nein)
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "AntwortJaNein", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_AntwortJaNein : BT_Antwort
    {
        [XmlIgnore]
        private System.Nullable<System.Boolean> m_Entscheidung;
        public BT_AntwortJaNein()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_AntwortJaNein  aus der aktuellen Klasse BT_Antwort .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_AntwortJaNein(System.Boolean _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                this.Initialize();
        }
        #region Properties und indizierte Properties
        ///<summary>
        /// <para>
        /// Property Entscheidung.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Entscheidung", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = true)]
        public System.Nullable<System.Boolean> Entscheidung
        {
            get { return m_Entscheidung; }
            set
            {
            // Stored without any check; null is serialized as an explicit nil element.
            m_Entscheidung = value;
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
            // Dummy decision for test instances.
            this.Entscheidung = false;
        }
        #endregion //Methoden
    }
}
