/*
 * Serves as the message body for setOrderQualified, holding one BT_OrderRequest under a Request
 * element in the tarifierung namespace. Nothing initializes Request, so it stays null until it is
 * assigned. With IsNullable false, XmlSerializer omits a null Request instead of writing a nil
 * element.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "setOrderQualified", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public class BT_setOrderQualified
    {
        [XmlIgnore]
        private BT_OrderRequest m_Request;

        [DataMember()]
		[XmlElement(ElementName = "Request", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_OrderRequest Request
		{
			get {return this.m_Request;}
			set {this.m_Request = value;}
		}

    }
}
