/*
 * Extends an address with a nullable integer ZuersZone, stored without a range check and written
 * as a nil element when null because IsNullable is true. The bool constructor calls Initialize
 * after the base constructor, which sets only this one property.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Risikoanschrift
    ///
    /// XSD-Type: Risikoanschrift
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="Risikoanschrift", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_Risikoanschrift 
        : DM.Bipro.Allgemein.BT_Adresse
    {
         #region Properties
        // Property ZuersZone
        [XmlIgnore()]
        private int? m_ZuersZone;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="ZuersZone", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public int? ZuersZone 
        { 
            get{ return this.m_ZuersZone; }
            set{ this.m_ZuersZone = value; }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              Risikoanschrift.
        /// </summary>
        public BT_Risikoanschrift() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              Risikoanschrift.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_Risikoanschrift(bool _initFlag) :base(_initFlag)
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
			
			// Only ZuersZone is set here; the inherited address fields are left as the base
			// constructor made them.
			this.ZuersZone = 1;
			
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
