/*
 * Serves as the outer getEVB element, holding one BT_getEVBRequest under a Request child in the
 * evb namespace.
 */
namespace SYRIVO.Net.DM.Bipro.Evb
{
    using System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    [XmlType ("getEVB", Namespace = "http://www.bipro.net/namespace/evb")]
    public class BT_getEVB
    {
        #region Class-Level Fields
        [XmlIgnore()]
        private BT_getEVBRequest m_Request;
        #endregion


        [DataMember()]
        [XmlElement(ElementName = "Request", Namespace = "http://www.bipro.net/namespace/evb", IsNullable = false)]
        public BT_getEVBRequest Request
        {
            get { return this.m_Request; }
            set { this.m_Request = value; }
        }
    }
}
