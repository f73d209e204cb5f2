/*
 * Adds two nullable flags, Wiederholbar and Optional, to BT_ElementErweiterung, and Initialize
 * sets both to false.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [DataContract, Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", TypeName = "FrageErweiterung")]
    public partial class BT_FrageErweiterung : BT_ElementErweiterung
    {
        #region Innere Variable
        [XmlIgnore] private bool? m_Wiederholbar;
        [XmlIgnore] private bool? m_Optional;
        #endregion

        #region Constructor
        public BT_FrageErweiterung() : base() { }
        /// <summary>
        /// BT_ElementErweiterung's bool constructor calls the virtual Initialize, which dispatches
        /// to the override here. With true, this override therefore runs more than once and the
        /// inherited Initialize never runs during construction, so TechnischeInfo is not prefilled
        /// and only appears, empty, on first read.
        /// </summary>
        public BT_FrageErweiterung(bool _initFlag) : base(_initFlag) { if (_initFlag == true) { Initialize(); } }
        #endregion

        #region Properties
        /// <summary>
        /// Null means unset; with IsNullable=true, a null is written as an xsi:nil element rather
        /// than left out.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Wiederholbar", IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public bool? Wiederholbar
        {
		    get
		    {
		   	    return m_Wiederholbar;
		    }
		    set
		    {
		   	    m_Wiederholbar = value;
		    }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Optional", IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-allgemein") ]
        public bool? Optional
        {
		    get
		    {
		   	    return m_Optional;
		    }
		    set
		    {
		   	    m_Optional = value;
		    }
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            Optional = false;
            Wiederholbar = false;
        }
        #endregion
    }
}
