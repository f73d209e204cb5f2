/*
 * XML wrapper element getChange that holds one BT_ChangeRequest under Request. It has no
 * constructor logic, so Request stays null until assigned.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
    #region BT_getChange

    [XmlType(TypeName = "getChange", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_getChange
    { 
        [XmlIgnore]
        private BT_ChangeRequest m_Request;

        /// <summary>
        /// IsNullable = false: a null Request is left out of the XML. setChange wraps the same
        /// request type.
        /// </summary>
        [XmlElement(ElementName = "Request", IsNullable = false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_ChangeRequest Request
        {
            get { return m_Request; }
            set { m_Request = value; }
        }

    }

    #endregion
}
