/*
 * Wraps a file response as the single Response element of a getFileResponse message, the
 * counterpart of BT_getFile. It has no base class and no Initialize hook.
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
    [XmlType(TypeName = "getFileResponse",
    Namespace = "http://www.bipro.net/namespace/allgemein")]
    public  class BT_getFileResponse 
    {
        
        [XmlIgnore]
        private BT_FileResponse m_Response;        
        
        /// <summary>
        /// Null unless set, and a null value is omitted from the XML because IsNullable is false.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Response", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
        public BT_FileResponse Response
        { 
            get
            {
                return m_Response;
             }
            set
            {
                m_Response = value;
             }
        }
    }
}
