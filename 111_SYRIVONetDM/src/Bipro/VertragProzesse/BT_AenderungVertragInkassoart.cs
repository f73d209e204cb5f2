/*
 * Contract change that carries a partner object alongside the inherited ArtID. Constructing with
 * true runs Initialize, which fills Partner with a new BT_JuristischePerson built through its own
 * initializing constructor. A fresh instance therefore has a complete partner tree ready to
 * serialize, while the parameterless constructor leaves Partner null.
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
#region BT_AenderungVertragInkassoart
    [XmlType(TypeName = "AenderungVertragInkassoart", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_AenderungVertragInkassoart : BT_AenderungVertrag {
        [XmlIgnore]
        private Bipro.Partner.BT_Partner m_Partner;
   
        public BT_AenderungVertragInkassoart() : base() { }

        public BT_AenderungVertragInkassoart(bool _initFlag) : base(_initFlag) {
            if (_initFlag) {
                Initialize();
            }
        }
        
        /// <summary>
        /// IsNullable = false: XmlSerializer omits the Partner element when the property is null.
        /// Because it is declared with new, code holding a base-typed reference does not reach this
        /// property.
        /// </summary>
        [XmlElement(ElementName="Partner", IsNullable=false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public new Bipro.Partner.BT_Partner Partner { 
			get{return m_Partner;}
			set{ m_Partner = value;}
        }
        
		public override void Initialize() {
			Partner = new Bipro.Partner.BT_JuristischePerson(true);
		}
    }
    #endregion

}
