/*
 * Adds an owner flag and a turnover share to a partner role. Inhaber is stored as given, while
 * every changed non-null Umsatzanteil is checked by the percent validator before it is stored, and
 * the validator's exception is thrown if the check fails. The bool constructor calls Initialize
 * after the base constructor to set both properties.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.Global.Serialisierung;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Zusätzliche personenbezogene Daten
    ///
    /// XSD-Type: Mitarbeiter
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="Mitarbeiter", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_Mitarbeiter 
        : DM.Bipro.Partner.BT_Partnerrolle
    {
         #region Properties
        // Property Inhaber
        [XmlIgnore()]
        private bool? m_Inhaber;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Inhaber", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public bool? Inhaber 
        { 
            get{ return this.m_Inhaber; }
            set{ this.m_Inhaber = value; }
        }

        // Property Umsatzanteil
        [XmlIgnore()]
        private decimal? m_Umsatzanteil;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Umsatzanteil", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        [BT_ValidAttribute( MinWert="0" )]
        public decimal? Umsatzanteil 
        { 
            get{ return this.m_Umsatzanteil; }
            set
            {
                global::SYRIVO.Net.Global.Meldung.BT_Exception ue1a2_exception;
                // Re-assigning the current value or assigning null skips validation; only a
                // changed non-null share is checked, and the attribute declares a minimum of 0.
                if (this.m_Umsatzanteil != value)
                {
				    if(value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out ue1a2_exception) == false)
				    {
				      // The throw comes before the assignment below, so a rejected share leaves
				      // the previous value in place.
				      throw ue1a2_exception;
				    }
                }
                this.m_Umsatzanteil = value;
            }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              Mitarbeiter.
        /// </summary>
        public BT_Mitarbeiter() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              Mitarbeiter.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_Mitarbeiter(bool _initFlag) :base(_initFlag)
        {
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
			
			// This goes through the validating setter, so 1.99 is checked like any caller value,
			// and construction with true throws if the validator rejects it.
			this.Umsatzanteil = 1.99M;
			this.Inhaber = false;
			
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
