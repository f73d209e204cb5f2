/*
 * Pairs a nullable decimal with a single BT_WertMitID as a serializable type derived from
 * BT_Antwort. Unlike the list properties elsewhere, neither property creates a value on read, so
 * both stay null until they are set or until the bool constructor runs Initialize.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", TypeName = "AntwortZahlMitEinheit")]
    public partial class BT_AntwortZahlMitEinheit : SYRIVO.Net.DM.Bipro.Allgemein.BT_Antwort
    {
        #region Innere Variable
        [XmlIgnore] private decimal? m_Zahl;
        [XmlIgnore] private BT_WertMitID m_WertMitID;
        #endregion

        #region Constructor
        public BT_AntwortZahlMitEinheit() : base() { }
        public BT_AntwortZahlMitEinheit(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        /// <summary>
        /// Null means unset; with IsNullable=true, XmlSerializer writes a null Zahl as an xsi:nil
        /// element instead of leaving it out.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Zahl", IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public decimal? Zahl
        {
		    get
		    {
		   	    return m_Zahl;
		    }
		    set
		    {
		   	    m_Zahl = value;
		    }
        }

        /// <summary>
        /// This property is not created lazily, so check it for null before reading its members.
        /// </summary>
        [BT_NichtOeffentlich]
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "WertMitID", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public BT_WertMitID WertMitID
        {
		    get
		    {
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
            // The M suffix keeps the fixed literal a decimal, and the nested BT_WertMitID
            // initializes itself through its bool constructor.
            Zahl = 1.99M;
            WertMitID = new BT_WertMitID(true);
        }
        #endregion
    }
}
