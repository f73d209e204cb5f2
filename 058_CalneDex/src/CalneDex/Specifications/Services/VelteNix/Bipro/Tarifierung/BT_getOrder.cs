/*
 * Wraps a BT_OrderRequest as the Request element of the getOrder message in the tarifierung XML
 * namespace; the Request property stores and returns the value as given, with no conversion or
 * validation.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
using CalneDex.Specifications.Services.VelteNix.Bipro.Kranken;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "getOrder", Namespace = "http://www.bipro.net/namespace/tarifierung")]
    [DataContract]
    public class BT_getOrder
    {

        [XmlIgnore]
        private BT_OrderRequest m_Request;

        [DataMember]
        [XmlElement(ElementName = "Request", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_OrderRequest Request
        {
            get { return this.m_Request; }
            set { this.m_Request = value; }
        }
    }
}
