/*
 * Serves as the reply body for setOrder, wrapping one BT_OrderResponse under a Response element in
 * the tarifierung namespace. Nothing initializes Response, so it remains null until it is
 * assigned. With IsNullable false, XmlSerializer omits a null Response.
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
    [XmlType(TypeName = "setOrderResponse", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public class BT_setOrderResponse
    {
        [XmlIgnore]
        private BT_OrderResponse m_Response;

        [DataMember()]
		[XmlElement(ElementName = "Response", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_OrderResponse Response
		{
			get {return this.m_Response;}
			set {this.m_Response = value;}
		}


    }
}
