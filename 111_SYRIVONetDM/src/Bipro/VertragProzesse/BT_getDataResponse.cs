/*
 * XML wrapper element getDataResponse that holds one BT_VertragsauskunftResponse under Response.
 * No constructor fills it, so Response starts null.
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
    #region BT_getDataResponse

    [XmlType(TypeName = "getDataResponse", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_getDataResponse
    {
        [XmlIgnore]
        private BT_VertragsauskunftResponse m_Response;

        /// <summary>
        /// IsNullable = false: a null Response is simply left out of the serialized XML.
        /// </summary>
        [XmlElement(ElementName = "Response", IsNullable = false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_VertragsauskunftResponse Response
        {
            get { return m_Response; }
            set { m_Response = value; }
        }
    }

    #endregion
}
