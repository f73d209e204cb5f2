/*
 * Abstract base for one contract change. It holds only the nullable ArtID, and each subclass adds
 * the fields of one kind of change. The bool constructor runs Initialize only when the flag is
 * true, and this Initialize is empty, so ArtID starts out null.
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
#region BT_AenderungVertrag
    [XmlType(TypeName = "AenderungVertrag", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public abstract class BT_AenderungVertrag : BT_Objekt {
        [XmlIgnore]
        private Bipro.Datentypen.BT_ST_GeVoArt ? m_ArtID;
   
        public BT_AenderungVertrag() : base() { }

        public BT_AenderungVertrag(bool _initFlag) : base(_initFlag) {
            if (_initFlag) {
                Initialize();
            }
        }
        
        /// <summary>
        /// IsNullable = true makes XmlSerializer write a null ArtID as an element marked xsi:nil
        /// rather than leaving it out.
        /// </summary>
        [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public Bipro.Datentypen.BT_ST_GeVoArt ? ArtID { 
			get{return m_ArtID;}
			set{ m_ArtID = value;}
        }
        
		public override void Initialize() {
        }
    }
    #endregion

}
