/*
 * Describes a body by a nullable integer weight and size, each serialized under its own element in
 * the composite commercial namespace. Both are plain storage without range checks, and because
 * IsNullable is true, XmlSerializer writes a null value as a nil element rather than omitting it.
 * The bool constructor calls Initialize after the base constructor, setting both values to 1.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Besondere Körperbeschreibung
    ///
    /// XSD-Type: Koerper
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="Koerper", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_Koerper 
        : DM.Bipro.Allgemein.BT_Objekt
    {
         #region Properties
        // Property Gewicht
        [XmlIgnore()]
        private int? m_Gewicht;
        /// <summary>
        /// Any int is accepted, including zero and negatives; no unit or range is enforced here.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Gewicht", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public int? Gewicht 
        { 
            get{ return this.m_Gewicht; }
            set{ this.m_Gewicht = value; }
        }

        // Property Groesse
        [XmlIgnore()]
        private int? m_Groesse;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Groesse", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public int? Groesse 
        { 
            get{ return this.m_Groesse; }
            set{ this.m_Groesse = value; }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              Koerper.
        /// </summary>
        public BT_Koerper() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              Koerper.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_Koerper(bool _initFlag) :base(_initFlag)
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
			
			// Only the two properties declared here are set; anything inherited from BT_Objekt
			// keeps what the base constructor gave it.
			this.Groesse = 1;
			this.Gewicht = 1;
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
