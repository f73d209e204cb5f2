/*
 * Declares a role on top of BT_Gegenstandsrolle that adds no members of its own, so its serialized
 * form differs from the base only by its XML type name and namespace. Initialize is overridden
 * with an empty body.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Risikoort
    ///
    /// XSD-Type: Risikoort
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="Risikoort", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_Risikoort 
        : DM.Bipro.Allgemein.BT_Gegenstandsrolle
    {
         #region Properties
        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              Risikoort.
        /// </summary>
        public BT_Risikoort() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              Risikoort.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_Risikoort(bool _initFlag) :base(_initFlag)
        {
        	// With true, Initialize is called but sets nothing, so any sample content comes only
        	// from the base constructor call.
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
