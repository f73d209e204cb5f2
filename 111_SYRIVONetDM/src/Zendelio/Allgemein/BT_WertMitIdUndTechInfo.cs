/*
 * Adds a lazily created list of BT_WertMitID entries, serialized as TechnischeInfo, to
 * BT_WertMitID.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", TypeName = "WertMitIdUndTechInfo")]
    public partial class BT_WertMitIdUndTechInfo : BT_WertMitID
    {
        #region Innere Variable
        [XmlIgnore] private BT_List<BT_WertMitID> m_TechnischeInfo;
        #endregion

        #region Constructor
        public BT_WertMitIdUndTechInfo() : base() { }
        /// <summary>
        /// BT_WertMitID's bool constructor calls the virtual Initialize, which lands on the
        /// override here, so the inherited Initialize never runs. After construction with true,
        /// TechnischeInfo holds one entry while ID and Wert stay null.
        /// </summary>
        public BT_WertMitIdUndTechInfo(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        [BT_NichtOeffentlich]
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "TechnischeInfo", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public BT_List<BT_WertMitID> TechnischeInfo
        {
		    get
		    {
		   	    if (m_TechnischeInfo == null) m_TechnischeInfo = new BT_List<BT_WertMitID>();
		   	    return m_TechnischeInfo;
		    }
		    set
		    {
		   	    m_TechnischeInfo = value;
		    }
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            // Each call creates a new list, so the second run from this constructor discards the
            // first list and leaves exactly one entry.
            TechnischeInfo = new BT_List<BT_WertMitID>();
            TechnischeInfo.Add(new BT_WertMitID(true));
        }
        #endregion
    }
}
