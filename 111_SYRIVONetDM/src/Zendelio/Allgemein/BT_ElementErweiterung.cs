/*
 * Extends BT_Erweiterung with a list of BT_WertMitID entries serialized as TechnischeInfo
 * elements. The getter creates the list on first read, and Initialize replaces it with a list
 * holding one initialized entry. BT_FrageErweiterung derives from this class and overrides
 * Initialize, which changes what the bool constructor fills in for that subtype.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ElementErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein")]
    public partial class BT_ElementErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
    {
        #region Innere Variable
        [XmlIgnore] private BT_List<BT_WertMitID> m_TechnischeInfo;
        #endregion

        #region Constructor
        public BT_ElementErweiterung() : base() { }
        public BT_ElementErweiterung(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        [BT_NichtOeffentlich]
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "TechnischeInfo", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public BT_List<BT_WertMitID> TechnischeInfo
        {
		    get
		    {
		   	    // The getter never returns null; a null stored through the setter becomes a new
		   	    // empty list on the next read.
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
            TechnischeInfo = new BT_List<BT_WertMitID>();
            TechnischeInfo.Add(new BT_WertMitID(true));
        }
        #endregion
    }
}
