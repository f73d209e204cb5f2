/*
 * Adds the nullable flag MehrfachAntwortErlaubt to BT_FrageErweiterung, and its Initialize sets
 * only that flag to false.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", TypeName = "FrageWertelisteErweiterung")]
    public partial class BT_FrageWertelisteErweiterung : BT_FrageErweiterung
    {
        #region Innere Variable
        [XmlIgnore] private bool? m_MehrfachAntwortErlaubt;
        #endregion

        #region Constructor
        public BT_FrageWertelisteErweiterung() : base() { }
        /// <summary>
        /// Both base bool constructors call the virtual Initialize, and each call lands here.
        /// BT_FrageErweiterung's Initialize does not run, so after construction with true, Optional
        /// and Wiederholbar stay null while MehrfachAntwortErlaubt is false.
        /// </summary>
        public BT_FrageWertelisteErweiterung(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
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
            // Only this flag is set, so callers who need the inherited flags false must set them.
            MehrfachAntwortErlaubt = false;
        }
        #endregion
    }
}
