/*
 * Carries a flat-rate sum determination made of nullable integer sums, nullable value-type
 * selectors, a decimal provision value and a list of per-operation entries. All scalar properties
 * are plain storage with no checks, and each null is written as a nil element because IsNullable
 * is true. The list getter creates an empty list on first read, so it never returns null.
 * BT_SummenermittlungDetailliert derives from this class, so for such instances the virtual
 * Initialize called from this constructor runs the derived override instead of the one below.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Summenermittlung der versicherten Sachen
    ///                            durch projektbezogene Berechnungseinheiten
    ///                         und gemeinsamen Quadratmeterpreisen
    ///
    /// XSD-Type: SummenermittlungPauschal
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="SummenermittlungPauschal", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_SummenermittlungPauschal 
        : DM.Bipro.Allgemein.BT_Objekt
    {
         #region Properties
        // Property GesamtSumme
        [XmlIgnore()]
        private int? m_GesamtSumme;
        /// <summary>
        /// Stored independently of the three partial sums: nothing here adds them up or checks them
        /// against this total, so keeping them consistent is up to the caller. Values are whole
        /// numbers limited to the int range.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="GesamtSumme", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public int? GesamtSumme 
        { 
            get{ return this.m_GesamtSumme; }
            set{ this.m_GesamtSumme = value; }
        }

        // Property SummeBetriebseinrichtung
        [XmlIgnore()]
        private int? m_SummeBetriebseinrichtung;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="SummeBetriebseinrichtung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public int? SummeBetriebseinrichtung 
        { 
            get{ return this.m_SummeBetriebseinrichtung; }
            set{ this.m_SummeBetriebseinrichtung = value; }
        }

        // Property SummeErtragsausfall
        [XmlIgnore()]
        private int? m_SummeErtragsausfall;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="SummeErtragsausfall", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public int? SummeErtragsausfall 
        { 
            get{ return this.m_SummeErtragsausfall; }
            set{ this.m_SummeErtragsausfall = value; }
        }

        // Property SummenanpassungBetriebseinrichtung
        [XmlIgnore()]
        private BT_ST_Summenanpassung? m_SummenanpassungBetriebseinrichtung;
        /// <summary>
        /// Betriebseinrichtung and Vorrat each have their own adjustment and insured-value
        /// selector; setting one pair leaves the other unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="SummenanpassungBetriebseinrichtung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_Summenanpassung? SummenanpassungBetriebseinrichtung 
        { 
            get{ return this.m_SummenanpassungBetriebseinrichtung; }
            set{ this.m_SummenanpassungBetriebseinrichtung = value; }
        }

        // Property SummenanpassungVorrat
        [XmlIgnore()]
        private BT_ST_Summenanpassung? m_SummenanpassungVorrat;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="SummenanpassungVorrat", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_Summenanpassung? SummenanpassungVorrat 
        { 
            get{ return this.m_SummenanpassungVorrat; }
            set{ this.m_SummenanpassungVorrat = value; }
        }

        // Property SummeVorraete
        [XmlIgnore()]
        private int? m_SummeVorraete;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="SummeVorraete", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public int? SummeVorraete 
        { 
            get{ return this.m_SummeVorraete; }
            set{ this.m_SummeVorraete = value; }
        }

        // Property VersicherungswertBetriebseinrichtung
        [XmlIgnore()]
        private BT_ST_Versicherungswert? m_VersicherungswertBetriebseinrichtung;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="VersicherungswertBetriebseinrichtung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_Versicherungswert? VersicherungswertBetriebseinrichtung 
        { 
            get{ return this.m_VersicherungswertBetriebseinrichtung; }
            set{ this.m_VersicherungswertBetriebseinrichtung = value; }
        }

        // Property VersicherungwertVorraete
        [XmlIgnore()]
        private BT_ST_Versicherungswert? m_VersicherungwertVorraete;
        /// <summary>
        /// The element name matches the property name exactly, spelling included, so renaming
        /// either one changes the XML that is read and written.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="VersicherungwertVorraete", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_Versicherungswert? VersicherungwertVorraete 
        { 
            get{ return this.m_VersicherungwertVorraete; }
            set{ this.m_VersicherungwertVorraete = value; }
        }

        // Property VorsorgeWaehrung
        [XmlIgnore()]
        private BT_ST_Waehrungsschluessel? m_VorsorgeWaehrung;
        /// <summary>
        /// Currency, value and unit of the provision are three separate nullable members; nothing
        /// here requires them to be set together.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="VorsorgeWaehrung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_Waehrungsschluessel? VorsorgeWaehrung 
        { 
            get{ return this.m_VorsorgeWaehrung; }
            set{ this.m_VorsorgeWaehrung = value; }
        }

        // Property VorsorgeWert
        [XmlIgnore()]
        private decimal? m_VorsorgeWert;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="VorsorgeWert", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public decimal? VorsorgeWert 
        { 
            get{ return this.m_VorsorgeWert; }
            set{ this.m_VorsorgeWert = value; }
        }

        // Property VorsorgeWerteinheit
        [XmlIgnore()]
        private BT_ST_Werteinheit? m_VorsorgeWerteinheit;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="VorsorgeWerteinheit", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_Werteinheit? VorsorgeWerteinheit 
        { 
            get{ return this.m_VorsorgeWerteinheit; }
            set{ this.m_VorsorgeWerteinheit = value; }
        }

        // Property ArtDerSummenermittlung
        [XmlIgnore()]
        private BT_ST_Summenermittlung? m_ArtDerSummenermittlung;
        /// <summary>
        /// The kind of determination is not tied to which sums are filled; any combination of these
        /// members is accepted.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="ArtDerSummenermittlung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_Summenermittlung? ArtDerSummenermittlung 
        { 
            get{ return this.m_ArtDerSummenermittlung; }
            set{ this.m_ArtDerSummenermittlung = value; }
        }

        // Property SummenermittlungFuerBetrieb
        [XmlIgnore()]
        private DM.Basis.BT_List<BT_SummenermittlungFuerBetrieb> m_SummenermittlungFuerBetrieb;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="SummenermittlungFuerBetrieb", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public DM.Basis.BT_List<BT_SummenermittlungFuerBetrieb> SummenermittlungFuerBetrieb 
        { 
            get
            {
                // Lazy creation means XmlSerializer and callers always see a list object; a null
                // assigned through the setter is turned back into an empty list on the next read.
                if(this.m_SummenermittlungFuerBetrieb == null)
                {
                    this.m_SummenermittlungFuerBetrieb = new DM.Basis.BT_List<BT_SummenermittlungFuerBetrieb>();
                }
                return this.m_SummenermittlungFuerBetrieb; 
            }
            set{ this.m_SummenermittlungFuerBetrieb = value; }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              SummenermittlungPauschal.
        /// </summary>
        public BT_SummenermittlungPauschal() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              SummenermittlungPauschal.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_SummenermittlungPauschal(bool _initFlag) :base(_initFlag)
        {
        	// When this constructor runs as the base of BT_SummenermittlungDetailliert, the call
        	// below runs the derived override, so the assignments in this class's Initialize are
        	// skipped for that type.
        	if(_initFlag == true)
			{
			    Initialize();
			}
        }
        #endregion // constructors

        #region Validation Methods
        #endregion // Validation Methods

    
		#region BT_object Members

		/// <summary>
		/// Initialisiert die Attribute mit Beispieldaten.
		/// </summary>
		override public void Initialize()
		{
			
			// Every sum is set to 1, so GesamtSumme (1) does not equal the three partial sums
			// added together (1 + 1 + 1 = 3); these values keep no total relationship.
			this.GesamtSumme = 1;
			this.SummeBetriebseinrichtung = 1;
			this.SummeErtragsausfall = 1;
			this.SummeVorraete = 1;
			// Only the provision value is set; its currency and unit, the adjustment and
			// insured-value selectors and the kind of determination stay null and are written as
			// nil elements.
			this.VorsorgeWert = 1.99M;
			// A fresh list replaces any earlier one, so repeated calls leave exactly one entry,
			// built with true and so running its own empty Initialize.
			this.SummenermittlungFuerBetrieb = new  DM.Basis.BT_List<BT_SummenermittlungFuerBetrieb>();
			this.SummenermittlungFuerBetrieb.Add(new BT_SummenermittlungFuerBetrieb(true));
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
