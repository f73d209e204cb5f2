/*
 * Request message for a contract change: a BT_ProzessAnfrage that adds one
 * BT_AenderungsantragVertrag. Built with true, the base part gets the flag first and then
 * Initialize creates an initialized change application, which prefills its own date, contract
 * number, contract and insurer. The parameterless constructor leaves the application null, and
 * since IsNullable is false, XmlSerializer then writes no AenderungsantragVertrag element.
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
    #region BT_ChangeRequest

    [XmlType(TypeName = "ChangeRequest", Namespace = "http://www.bipro.net/namespace/vertrag-prozesse")]
    [DataContract]
    [Serializable]
    public class BT_ChangeRequest : BT_ProzessAnfrage
    {
        [XmlIgnore]
        private BT_AenderungsantragVertrag m_AenderungsantragVertrag;

        public BT_ChangeRequest()
            : base()
        {
        }

        public BT_ChangeRequest(bool _initFlag)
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
