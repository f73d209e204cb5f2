/*
 * Wraps a file request as the single Request element of a getFile message in the allgemein
 * namespace. Unlike the other types it has no base class and no Initialize hook.
 */
namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    using global::System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM;

    [Serializable]
    [DataContract]
    [XmlType(TypeName = "getFile",
    Namespace = "http://www.bipro.net/namespace/allgemein")]
    public  class BT_getFile 
    {
        
        [XmlIgnore]
        private BT_FileRequest m_Request;        
        
        /// <summary>
        /// Stays null until assigned, and while it is null XmlSerializer leaves the element out.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Request", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public BT_FileRequest Request
        { 
            get
            {
                return m_Request;
             }
            set
            {
                m_Request = value;
             }
        }
    }
}
