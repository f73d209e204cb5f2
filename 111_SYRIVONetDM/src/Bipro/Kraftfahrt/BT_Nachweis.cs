/*
 * Holds one proof entry among the additional application data of a motor tariff: the kind of proof
 * as ArtID and an optional status. Both properties pass values through without checks. They are
 * serialized under their own names in the kraftfahrt XML namespace, where IsNullable=true writes a
 * nil element for a null value instead of leaving it out.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Properties;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="Nachweis", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
    public class BT_Nachweis :
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_ZusaetzlicheAntragsdaten {
    
        #region -------------------- Variablendeklaration --------------------
        
        
    
        [XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumNachweisartBasis m_ArtID;
        
        
        [XmlIgnore()]
        private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Nachweisstatus> m_Status;

        
        #endregion
    
        #region -------------------- Konstruktoren --------------------
    
        public BT_Nachweis() {
        }
    
        public BT_Nachweis(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion
    
        #region -------------------- Properties --------------------
        
        [DataMember()]
        [XmlElement(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumNachweisartBasis ArtID
        {
            get { return m_ArtID; }
            set { m_ArtID = value; }
        }
        
        
        [DataMember()]
        [XmlElement(ElementName="Status", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Nachweisstatus> Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        
        #endregion
    
        /// <summary>
        /// Sets nothing, so an instance built with the init flag still has ArtID at its default and
        /// Status null until someone assigns them.
        /// </summary>
        public override void Initialize() {
        }
    }
}
