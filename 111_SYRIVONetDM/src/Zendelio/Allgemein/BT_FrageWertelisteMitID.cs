/*
 * Derives from BT_EinfacheFrage and holds a BT_AntwortWertelisteMitID, a list of BT_WertMitID
 * entries and a nullable MehrfachAntwortErlaubt flag, all serialized as elements. Initialize
 * builds the whole tree. The nested object gets its own one-entry list through its bool
 * constructor, and this class gets a separate one-entry list, so the two lists are distinct
 * objects.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", TypeName = "FrageWertelisteMitID")]
    public partial class BT_FrageWertelisteMitID : SYRIVO.Net.DM.Bipro.Allgemein.BT_EinfacheFrage
    {
        #region Innere Variable
        /// <summary>
        /// Unlike the list, this object is not created lazily and stays null until it is assigned
        /// or initialized.
        /// </summary>
        [XmlIgnore] private BT_AntwortWertelisteMitID m_AntwortWertelisteMitID;
        [XmlIgnore] private BT_List<BT_WertMitID> m_WertMitID;
        [XmlIgnore] private bool? m_MehrfachAntwortErlaubt;
        #endregion

        #region Constructor
        public BT_FrageWertelisteMitID() : base() { }
        public BT_FrageWertelisteMitID(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        [BT_NichtOeffentlich]
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "AntwortWertelisteMitID", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public BT_AntwortWertelisteMitID AntwortWertelisteMitID
        {
		    get
		    {
		   	    return m_AntwortWertelisteMitID;
		    }
		    set
		    {
		   	    m_AntwortWertelisteMitID = value;
		    }
        }

        [BT_NichtOeffentlich]
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "WertMitID", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public BT_List<BT_WertMitID> WertMitID
        {
		    get
		    {
		   	    // Reading this property never yields null, and a stored null becomes a new empty
		   	    // list on the next read.
		   	    if (m_WertMitID == null) m_WertMitID = new BT_List<BT_WertMitID>();
		   	    return m_WertMitID;
		    }
		    set
		    {
		   	    m_WertMitID = value;
		    }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "MehrfachAntwortErlaubt", IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public bool? MehrfachAntwortErlaubt
        {
		    get
		    {
		   	    return m_MehrfachAntwortErlaubt;
		    }
		    set
		    {
		   	    m_MehrfachAntwortErlaubt = value;
		    }
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            MehrfachAntwortErlaubt = false;
            // Passing true makes the nested object initialize itself, which gives it one entry in
            // its own WertMitID list.
            AntwortWertelisteMitID = new BT_AntwortWertelisteMitID(true);
            // Assigning a new list discards any entries added before Initialize, leaving exactly
            // one.
            WertMitID = new BT_List<BT_WertMitID>();
            WertMitID.Add(new BT_WertMitID(true));
        }
        #endregion
    }
}
