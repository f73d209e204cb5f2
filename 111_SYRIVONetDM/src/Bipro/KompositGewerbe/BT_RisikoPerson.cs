/*
 * Adds a body description to additional partner data, serialized as a Koerper element in the
 * composite commercial namespace. The reference is stored as given and may be null, in which case
 * XmlSerializer omits the element because IsNullable is false. The bool constructor runs
 * Initialize after the base constructor.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Besondere personenbezogene Daten
    ///
    /// XSD-Type: RisikoPerson
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="RisikoPerson", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_RisikoPerson 
        : DM.Bipro.Partner.BT_ZusaetzlichePartnerdaten
    {
         #region Properties
        // Property Koerper
        [XmlIgnore()]
        private BT_Koerper m_Koerper;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Koerper", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_Koerper Koerper 
        { 
            get{ return this.m_Koerper; }
            set{ this.m_Koerper = value; }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              RisikoPerson.
        /// </summary>
        public BT_RisikoPerson() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              RisikoPerson.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_RisikoPerson(bool _initFlag) :base(_initFlag)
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
			
			// Passing true makes the nested BT_Koerper set its own size and weight, so a person
			// built with true carries a body with both values at 1.
			this.Koerper = new BT_Koerper(true);
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
