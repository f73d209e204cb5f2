/*
 * Contract change that carries an optional Zahlungsweise value alongside the inherited ArtID.
 * Initialize is empty here, so even an instance built with the true flag starts with both
 * Zahlungsweise and ArtID null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using System.Xml.Schema;
using SYRIVO.Net.Global.Meldung;
using System.ServiceModel;
using SYRIVO.Net.Global;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.VertragProzesse {
#region BT_AenderungVertragZahlungsweise
    [XmlType(TypeName = "AenderungVertragZahlungsweise", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_AenderungVertragZahlungsweise : BT_AenderungVertrag {
        [XmlIgnore]
        private Bipro.Datentypen.BT_ST_Zahlungsweise ? m_Zahlungsweise;
   
        public BT_AenderungVertragZahlungsweise() : base() { }

        public BT_AenderungVertragZahlungsweise(bool _initFlag) : base(_initFlag) {
            if (_initFlag) {
                Initialize();
            }
        }
        
        /// <summary>
        /// IsNullable = true: XmlSerializer writes a null value as an element marked xsi:nil rather
        /// than leaving it out, so the element is present in both cases.
        /// </summary>
        [XmlElement(ElementName = "Zahlungsweise", IsNullable = true, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public Bipro.Datentypen.BT_ST_Zahlungsweise ? Zahlungsweise { 
			get{return m_Zahlungsweise;}
			set{ m_Zahlungsweise = value;}
        }
        
		public override void Initialize() {
        }
    }
    #endregion

}
