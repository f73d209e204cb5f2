/*
 * Describes a special device as an object with a nullable value-type designation and a reference
 * to a technical description, both stored without checks. A null designation is written as a nil
 * element, while a null description is omitted. The bool constructor calls Initialize after the
 * base constructor.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Zusätzliche Angaben zu einem Sondergerät
    ///
    /// XSD-Type: Sondergeraet
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="Sondergeraet", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_Sondergeraet 
        : DM.Bipro.Allgemein.BT_Objekt
    {
         #region Properties
        // Property Bezeichnung
        [XmlIgnore()]
        private BT_ST_Geraet? m_Bezeichnung;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Bezeichnung", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_Geraet? Bezeichnung 
        { 
            get{ return this.m_Bezeichnung; }
            set{ this.m_Bezeichnung = value; }
        }

        // Property Beschreibung
        [XmlIgnore()]
        private BT_TechnischesObjektBeschreibung m_Beschreibung;
        /// <summary>
        /// Stored by reference, so changes made through another holder of the same description
        /// object show up here too.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Beschreibung", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_TechnischesObjektBeschreibung Beschreibung 
        { 
            get{ return this.m_Beschreibung; }
            set{ this.m_Beschreibung = value; }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              Sondergeraet.
        /// </summary>
        public BT_Sondergeraet() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              Sondergeraet.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_Sondergeraet(bool _initFlag) :base(_initFlag)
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
			
			// Bezeichnung is left null here and so is written as nil, while Beschreibung gets a
			// nested description built with its own true flag.
			this.Beschreibung = new BT_TechnischesObjektBeschreibung(true);
			
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
