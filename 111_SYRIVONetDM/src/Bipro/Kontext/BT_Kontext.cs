/*
 * Holds a query context in the BiPRO kontext namespace: one optional filter and a list of result
 * entries. Both are typed by abstract bases, so concrete subtypes fill them. The two public
 * properties expose this data to both data-contract and XML serialization, while the private
 * backing fields are kept out of XML.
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

namespace SYRIVO.Net.DM.Bipro.Kontext
{
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="Kontext", Namespace="http://www.bipro.net/namespace/kontext")]
    public class BT_Kontext {
    
        #region -------------------- Variablendeklaration --------------------
        
        
    
        [XmlIgnore()]
        private BT_Filter m_Filter;
        
        
        [XmlIgnore()]
        private SYRIVO.Net.DM.Basis.BT_List<BT_Ergebniseintrag> m_Ergebniseintrag;

        
        #endregion
    
        #region -------------------- Konstruktoren --------------------
    
        /// <summary>
        /// Unlike the other model types here, this one has no bool init constructor, so a new
        /// context starts with no filter and no list.
        /// </summary>
        public BT_Kontext() {
        }

        #endregion
    
        #region -------------------- Properties --------------------
        
        /// <summary>
        /// With IsNullable=false, a null filter leaves the Filter element out of the XML instead of
        /// writing a nil element.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="Filter", IsNullable=false, Namespace="http://www.bipro.net/namespace/kontext")]
        public BT_Filter Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }
        
        
        [DataMember()]
        [XmlElement(ElementName="Ergebniseintrag", IsNullable=false, Namespace="http://www.bipro.net/namespace/kontext")]
        public SYRIVO.Net.DM.Basis.BT_List<BT_Ergebniseintrag> Ergebniseintrag
        {
            // Creates the list on first read, so a read never returns null. Assigning null only
            // drops the list, and the next read makes a fresh empty one.
            get
                    {
                        if (m_Ergebniseintrag == null)
                            m_Ergebniseintrag = new SYRIVO.Net.DM.Basis.BT_List<BT_Ergebniseintrag>();
                        return m_Ergebniseintrag;
                    }
            set { m_Ergebniseintrag = value; }
        }
        
        
        #endregion
    
    }
}
