/*
 * XML wrapper element setChangeResponse that holds one BT_ChangeResponse under Response. Nothing
 * initializes it, so Response starts null.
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
    #region BT_setChangeResponse

    [XmlType(TypeName = "setChangeResponse", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_setChangeResponse
    {
        [XmlIgnore]
        private BT_ChangeResponse m_Response;

        /// <summary>
        /// IsNullable = false: a null Response writes no element. getChangeResponse carries the
        /// same BT_ChangeResponse type.
        /// </summary>
        [XmlElement(ElementName = "Response", IsNullable = false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_ChangeResponse Response
        {
            get { return m_Response; }
            set { m_Response = value; }
        }
    }

    #endregion
}
