/*
 * Extends the tariff product with a nullable category that XmlSerializer writes under the
 * composite commercial namespace, while inherited members keep their own. The category is stored
 * without checks, and a null category is written as a nil element because IsNullable is true.
 * Initialize is overridden with an empty body.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Erweiterung Produkt
    ///
    /// XSD-Type: Produkt
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="Produkt", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_Produkt 
        : DM.Bipro.Tarifierung.BT_Produkt
    {
         #region Properties
        // Property Kategorie
        [XmlIgnore()]
        private BT_ST_Kategorie? m_Kategorie;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Kategorie", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_Kategorie? Kategorie 
        { 
            get{ return this.m_Kategorie; }
            set{ this.m_Kategorie = value; }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              Produkt.
        /// </summary>
        public BT_Produkt() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              Produkt.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_Produkt(bool _initFlag) :base(_initFlag)
        {
        	// Initialize here assigns nothing, so with true the instance holds only what the base
        	// constructor set, and Kategorie stays null.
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
			
			
			
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
