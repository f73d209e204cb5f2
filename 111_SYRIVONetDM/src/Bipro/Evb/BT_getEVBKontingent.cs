/*
 * Serves as the outer getEVBKontingent element, holding one BT_getEVBKontingentRequest under a
 * Request child in the evb namespace.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [DataContract(Namespace="http://www.bipro.net/namespace/evb")]
    [Serializable()]
    [XmlType ("getEVBKontingent", Namespace = "http://www.bipro.net/namespace/evb")]
    public class BT_getEVBKontingent
    {
        [XmlIgnore()]
        private BT_getEVBKontingentRequest m_Request;

        [DataMember()]
        [XmlElement(ElementName = "Request", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        public BT_getEVBKontingentRequest Request
        {
            get { return this.m_Request; }
            set { this.m_Request = value; }
        }
    }
}
