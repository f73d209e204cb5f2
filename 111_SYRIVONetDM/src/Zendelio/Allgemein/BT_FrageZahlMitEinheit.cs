/*
 * Extends BT_EinfacheFrage with a BT_AntwortZahlMitEinheit and a list of BT_WertMitID entries. The
 * nested object exists only once it is assigned or created by Initialize, while the list is
 * created on first read. After Initialize, the nested object carries a fixed Zahl and one
 * BT_WertMitID, and this class's list holds one more initialized entry.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", TypeName = "FrageZahlMitEinheit")]
    public partial class BT_FrageZahlMitEinheit : SYRIVO.Net.DM.Bipro.Allgemein.BT_EinfacheFrage
    {
        #region Innere Variable
        /// <summary>
        /// Reading members through AntwortZahlMitEinheit needs a null check when the object came
        /// from the parameterless constructor.
        /// </summary>
        [XmlIgnore] private BT_AntwortZahlMitEinheit m_AntwortZahlMitEinheit;
        [XmlIgnore] private BT_List<BT_WertMitID> m_WertMitID;
        #endregion

        #region Constructor
        public BT_FrageZahlMitEinheit() : base() { }
        public BT_FrageZahlMitEinheit(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        [BT_NichtOeffentlich]
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "AntwortZahlMitEinheit", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public BT_AntwortZahlMitEinheit AntwortZahlMitEinheit
        {
		    get
		    {
		   	    return m_AntwortZahlMitEinheit;
		    }
		    set
		    {
		   	    m_AntwortZahlMitEinheit = value;
		    }
        }

        [BT_NichtOeffentlich]
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "WertMitID", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public BT_List<BT_WertMitID> WertMitID
        {
		    get
		    {
		   	    // Lazy creation keeps this getter from returning null, even after the setter has
		   	    // stored null.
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
            AntwortZahlMitEinheit = new BT_AntwortZahlMitEinheit(true);
            // This replaces the list, so repeated Initialize calls do not accumulate entries.
            WertMitID = new BT_List<BT_WertMitID>();
            WertMitID.Add(new BT_WertMitID(true));
        }
        #endregion
    }
}
