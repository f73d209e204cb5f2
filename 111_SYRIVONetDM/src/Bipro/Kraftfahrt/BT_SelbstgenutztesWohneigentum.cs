/*
 * Describes owner-occupied residential property as additional partner data for a motor tariff: the
 * applicant's legal position, an ownership flag and the insurer of the building. All three are
 * plain pass-through properties without checks. Only the bool constructor sets defaults, through
 * Initialize, after the base constructor has run.
 */
using System;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Properties;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName="SelbstgenutztesWohneigentum", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
    public class BT_SelbstgenutztesWohneigentum :
        SYRIVO.Net.DM.Bipro.Partner.BT_ZusaetzlichePartnerdaten {
    
        #region -------------------- Variablendeklaration --------------------
        
        
    
        [XmlIgnore()]
        private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Wohneigentum> m_ArtID;
        
        
        [XmlIgnore()]
        private Nullable<bool> m_VersichertBeiEigenemVU;
        
        
        /// <summary>
        /// Unlike the two nullable values, this one is written with IsNullable=false. A null
        /// insurer therefore leaves the WohngebaeudeVU element out of the XML rather than writing a
        /// nil element.
        /// </summary>
        [XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen m_WohngebaeudeVU;

        
        #endregion
    
        #region -------------------- Konstruktoren --------------------
    
        public BT_SelbstgenutztesWohneigentum() {
        }
    
        public BT_SelbstgenutztesWohneigentum(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion
    
        #region -------------------- Properties --------------------
        
        /// <summary>
        /// Dieses Element beschreibt die Rechtsposition des Antragstellers innerhalb des Wohneigentums.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Wohneigentum> ArtID
        {
            get { return m_ArtID; }
            set { m_ArtID = value; }
        }
        
        
        /// <summary>
        /// Dieses Element gibt an, ob das Wohneigentum im Eigentum der VN-Gesellschaft, unabhängig von der Rechtsform, steht.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="VersichertBeiEigenemVU", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<bool> VersichertBeiEigenemVU
        {
            get { return m_VersichertBeiEigenemVU; }
            set { m_VersichertBeiEigenemVU = value; }
        }
        
        
        /// <summary>
        /// Name des Versicherers.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="WohngebaeudeVU", IsNullable=false, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen WohngebaeudeVU
        {
            get { return m_WohngebaeudeVU; }
            set { m_WohngebaeudeVU = value; }
        }
        
        #endregion
    
        /// <summary>
        /// Sets the ownership flag to false and gives the object its own freshly initialized
        /// BT_Versicherungsunternehmen, so WohngebaeudeVU is not null and appears in the XML. ArtID
        /// stays null. The parameterless constructor does none of this and leaves all three values
        /// unset.
        /// </summary>
        public override void Initialize() {
            this.VersichertBeiEigenemVU = false;
            this.WohngebaeudeVU = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen(true);
        }
    }
}
