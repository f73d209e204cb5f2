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
    ///Antwortliste aus der von diesem Gesprächspartner ein oder mehrere Werte gewählt werden können
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "AntwortWerteliste", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public class BT_AntwortWerteliste : BT_Antwort
    {
        [XmlIgnore]
        private SYRIVO.Net.DM.Basis.BT_List<string> m_Listeneintrag;
        public BT_AntwortWerteliste()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_AntwortWerteliste  aus der aktuellen Klasse BT_Antwort .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_AntwortWerteliste(System.Boolean _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                this.Initialize();
        }
        #region Properties und indizierte Properties
        ///<summary>
        /// <para>
        /// Property Listeneintrag.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Listeneintrag", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        public SYRIVO.Net.DM.Basis.BT_List<string> Listeneintrag
        {
            get
            {
                // Created on first read, so callers never get null back and can add entries at
                // once, even after null was assigned.
                if (m_Listeneintrag == null)
                {
                    this.m_Listeneintrag = new SYRIVO.Net.DM.Basis.BT_List<string>();
                }
                return m_Listeneintrag;
            }
            set
            {
            // Null is accepted and the next read replaces it with a new empty list.
            m_Listeneintrag = value;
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
            // Replaces any existing list, then adds one dummy entry, so the list always ends with
            // exactly one entry.
            this.Listeneintrag = new SYRIVO.Net.DM.Basis.BT_List<string>();
            this.Listeneintrag.Add("Test");
        }
        #endregion //Methoden
    }
}
