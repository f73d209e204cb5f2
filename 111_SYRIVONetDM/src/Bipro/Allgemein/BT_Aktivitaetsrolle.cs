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
    ///Aktivitaetsrolle (z.B.:in der jeweiligen Aktivität dargestellten Personen oder Unternehmen) bei der bestimmte Rechte zugelassen oder untersagt werden
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    [XmlType(TypeName = "Aktivitaetsrolle", Namespace = "http://www.bipro.net/namespace/allgemein")]
    public abstract class BT_Aktivitaetsrolle : BT_Objekt
    {
        [XmlIgnore]
        private System.String m_AktivitaetID;
        public BT_Aktivitaetsrolle()
        {
            // tu nix
        }
       /// <summary>
        /// <para>
        /// Initialisierender Konstruktor zur Erzeugung einer Instanz der abgeleiteten Klasse BT_Aktivitaetsrolle  aus der aktuellen Klasse BT_Objekt .
        /// </para>
        /// </summary>
        /// <param name="_initFlag">Flag ob eine Standardinitialisierung mit Dummy-Werten erfolgen soll.</param>
        public BT_Aktivitaetsrolle(System.Boolean _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                this.Initialize();
        }
        #region Properties und indizierte Properties
        ///<summary>
        /// <para>
        /// Property AktivitaetID.
        /// </para>
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "AktivitaetID", Namespace = "http://www.bipro.net/namespace/allgemein", IsNullable = false)]
        [BT_ValidAttribute(MinLaenge = "1")]
        public System.String AktivitaetID
        {
            get { return m_AktivitaetID; }
            set
            {
                BT_Exception ex;
                // Null clears the ID without a check; any other changed value must pass the ID
                // check or the setter throws and keeps the old value.
                if (m_AktivitaetID != value && value != null && !BT_ST_ID.IsValid(value, out ex)) throw ex;
 
                m_AktivitaetID = value;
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
            // Dummy ID for test instances; it has to satisfy the ID check in the setter.
            this.AktivitaetID = "Test";
        }
        #endregion //Methoden
    }
}
