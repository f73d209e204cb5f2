/*
 * Contract change that carries a free text, Aenderungstext, besides the inherited ArtID. The
 * initializing constructor runs Initialize, which sets the text to the fixed string Test. The
 * parameterless constructor, which XmlSerializer uses, leaves the text null.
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
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.VertragProzesse {
#region BT_AenderungVertragSonderfall
    [XmlType(TypeName = "AenderungVertragSonderfall", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_AenderungVertragSonderfall : BT_AenderungVertrag {
        [XmlIgnore]
        private String m_Aenderungstext;
   
        public BT_AenderungVertragSonderfall() : base() { }

        public BT_AenderungVertragSonderfall(bool _initFlag) : base(_initFlag) {
            if (_initFlag) {
                Initialize();
            }
        }
        
        /// <summary>
        /// IsNullable = false, so a null text produces no element. Because it is declared with new,
        /// code holding a base-typed reference does not reach this property.
        /// </summary>
        [XmlElement(ElementName="Aenderungstext", IsNullable=false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public new String Aenderungstext { 
			get{return m_Aenderungstext;}
			set{ m_Aenderungstext = value;}
        }
        
		public override void Initialize() {
			Aenderungstext = "Test";
		}
    }
    #endregion

}
