/*
 * Holds an ID and a Wert string as a serializable object derived from BT_Objekt. Both setters
 * check new text through a validator and throw the exception it reports. BT_WertMitIdUndTechInfo
 * derives from this class, and several classes in this namespace keep lists of it.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", TypeName = "WertMitID")]
    public partial class BT_WertMitID : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        #region Innere Variable
        [XmlIgnore] private string m_ID;
        [XmlIgnore] private string m_Wert;
        #endregion

        #region Constructor
        public BT_WertMitID() : base() { }
        public BT_WertMitID(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        [DataMember]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge = "1")]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ID", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public string ID
        {
		    get
		    {
		   	    return m_ID;
		    }
		    set
		    {
		        SYRIVO.Net.Global.Meldung.BT_Exception ausnahme;
		        // The check is skipped when the value is unchanged or null, so assigning null
		        // always clears the field. Otherwise BT_ST_ID.IsValid decides, and on failure its
		        // exception is thrown before assignment, leaving the old ID in place.
		        if(m_ID != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_ID.IsValid(value, out ausnahme))
		   	    {
		   	    	throw ausnahme;
		   	    }
		        m_ID = value;
		    }
        }

        [DataMember]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Wert", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public string Wert
        {
		    get
		    {
		   	    return m_Wert;
		    }
		    set
		    {
		        SYRIVO.Net.Global.Meldung.BT_Exception ausnahme;
		        // The same rule applies with BT_ST_Text255.IsValid: when it rejects a new non-null
		        // value, its exception is thrown and Wert keeps its previous text.
		        if(m_Wert != value && value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out ausnahme))
		   	    {
		   	    	throw ausnahme;
		   	    }
		        m_Wert = value;
		    }
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            ID = "Test";
            Wert = "Test";
        }
        #endregion
    }
}
