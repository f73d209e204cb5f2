/*
 * Holds a string key and a string value as a serializable object derived from BT_Objekt.
 * BT_TechnischeDaten keeps a list of these and finds, updates and removes entries by comparing
 * Schluessel with exact string equality.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", TypeName = "SchluesselWert")]
    public partial class BT_SchluesselWert : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
    {
        #region Innere Variable
        [XmlIgnore] private string m_Schluessel;
        [XmlIgnore] private string m_Wert;
        #endregion

        #region Constructor
        public BT_SchluesselWert() : base() { }
        public BT_SchluesselWert(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        /// <summary>
        /// Unlike BT_WertMitID, this setter does no validation, so any string, empty or null, is
        /// stored as given.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Schluessel", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public string Schluessel
        {
		    get
		    {
		   	    return m_Schluessel;
		    }
		    set
		    {
		   	    m_Schluessel = value;
		    }
        }

        /// <summary>
        /// With IsNullable=false, XmlSerializer leaves a null Wert out of the XML instead of
        /// writing it as nil.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Wert", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public string Wert
        {
		    get
		    {
		   	    return m_Wert;
		    }
		    set
		    {
		   	    m_Wert = value;
		    }
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            // Both fields get the same fixed string, so several initialized entries share one key.
            Schluessel = "Test";
            Wert = "Test";
        }
        #endregion
    }
}
