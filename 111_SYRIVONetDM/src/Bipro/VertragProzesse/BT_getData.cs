/*
 * XML wrapper element getData that holds one BT_VertragsauskunftRequest under Request. No
 * constructor sets it, so Request is null until assigned.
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
    #region BT_getData

    [XmlType(TypeName = "getData", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_getData
    { 
        [XmlIgnore]
        private BT_VertragsauskunftRequest m_Request;

        /// <summary>
        /// IsNullable = false: when Request is null, XmlSerializer writes no Request element at
        /// all.
        /// </summary>
        [XmlElement(ElementName = "Request", IsNullable = false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_VertragsauskunftRequest Request
        {
            get { return m_Request; }
            set { m_Request = value; }
        }

    }

    #endregion
}
