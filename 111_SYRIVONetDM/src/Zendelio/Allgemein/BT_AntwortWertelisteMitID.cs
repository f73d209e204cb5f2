/*
 * Holds a list of BT_WertMitID entries as a serializable type derived from BT_Antwort. The list
 * getter creates an empty list on demand, and the bool constructor fills it with one initialized
 * entry.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", TypeName = "AntwortWertelisteMitID")]
    public partial class BT_AntwortWertelisteMitID : SYRIVO.Net.DM.Bipro.Allgemein.BT_Antwort
    {
        #region Innere Variable
        [XmlIgnore] private BT_List<BT_WertMitID> m_WertMitID;
        #endregion

        #region Constructor
        public BT_AntwortWertelisteMitID() : base() { }
        public BT_AntwortWertelisteMitID(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        [BT_NichtOeffentlich]
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "WertMitID", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public BT_List<BT_WertMitID> WertMitID
        {
		    get
		    {
		   	    // The getter never returns null: after the setter stores null, the next read
		   	    // yields a fresh empty list, not the old contents.
		   	    if (m_WertMitID == null) m_WertMitID = new BT_List<BT_WertMitID>();
		   	    return m_WertMitID;
		    }
		    set
		    {
		   	    m_WertMitID = value;
		    }
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            // This assigns a new list instead of appending, so calling Initialize again still
            // leaves exactly one entry.
            WertMitID = new BT_List<BT_WertMitID>();
            WertMitID.Add(new BT_WertMitID(true));
        }
        #endregion
    }
}
