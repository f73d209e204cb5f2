/*
 * Response message for a contract change: a BT_ProzessAntwort carrying one
 * BT_AenderungsantragVertrag. With the true flag, the base part is built first and Initialize then
 * attaches a fully initialized change application with prefilled date, contract number, contract
 * and insurer. Without the flag, the application is null, and because IsNullable is false, the
 * element is omitted from the XML.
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
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
    #region BT_ChangeResponse

    [XmlType(TypeName = "ChangeResponse", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_ChangeResponse : BT_ProzessAntwort
    {
        [XmlIgnore]
        private BT_AenderungsantragVertrag m_AenderungsantragVertrag;

        public BT_ChangeResponse()
            : base()
        {
        }

        public BT_ChangeResponse(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
            {
                Initialize();
            }
        }

        [XmlElement(ElementName = "AenderungsantragVertrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
        [DataMember]
        public BT_AenderungsantragVertrag AenderungsantragVertrag
        {
            get { return m_AenderungsantragVertrag; }
            set { m_AenderungsantragVertrag = value; }
        }

        public override void Initialize()
        {
            AenderungsantragVertrag = new BT_AenderungsantragVertrag(true);
        }
    }

    #endregion
}
