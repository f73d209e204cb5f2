/*
 * Holds a partner's prior claims for one insurance line: the line and the claim counts for the
 * current year and the previous year. The counts are plain nullable ints with no range check, so
 * any int, including negative values, is accepted. The bool constructor sets both counts through
 * Initialize after the base constructor has run.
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
    [XmlType(TypeName="Vorschaeden", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
    public class BT_Vorschaeden :
        SYRIVO.Net.DM.Bipro.Partner.BT_ZusaetzlichePartnerdaten {
    
        #region -------------------- Variablendeklaration --------------------
        
        
    
        [XmlIgnore()]
        private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte> m_Sparte;
        
        
        [XmlIgnore()]
        private Nullable<int> m_AnzSchaedenLaufendesJahr;
        
        
        [XmlIgnore()]
        private Nullable<int> m_AnzSchaedenVorjahr;

        
        #endregion
    
        #region -------------------- Konstruktoren --------------------
    
        public BT_Vorschaeden() {
        }
    
        public BT_Vorschaeden(bool _initFlag)
            : base(_initFlag) {
            if (_initFlag) Initialize();
        }

        #endregion
    
        #region -------------------- Properties --------------------
        
        /// <summary>
        /// Sparte (KFZ HP, KFZ Teilkasko, KFZ Vollkasko)
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="Sparte", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte> Sparte
        {
            get { return m_Sparte; }
            set { m_Sparte = value; }
        }
        
        
        /// <summary>
        /// Anzahl der Schäden im laufenden Jahr zum Stichtag
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="AnzSchaedenLaufendesJahr", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<int> AnzSchaedenLaufendesJahr
        {
            get { return m_AnzSchaedenLaufendesJahr; }
            set { m_AnzSchaedenLaufendesJahr = value; }
        }
        
        
        /// <summary>
        /// Anzahl der Schäden im Vorjahr
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName="AnzSchaedenVorjahr", IsNullable=true, Namespace="http://www.bipro.net/namespace/kraftfahrt")]
        public Nullable<int> AnzSchaedenVorjahr
        {
            get { return m_AnzSchaedenVorjahr; }
            set { m_AnzSchaedenVorjahr = value; }
        }

        #endregion
    
        /// <summary>
        /// Sets both counts to 1 and leaves Sparte null. The parameterless constructor leaves all
        /// three values null, and a null count is written to XML as a nil element because of
        /// IsNullable=true.
        /// </summary>
        public override void Initialize() {
            this.AnzSchaedenLaufendesJahr = 1;
            this.AnzSchaedenVorjahr = 1;
        }
    }
}
