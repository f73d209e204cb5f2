/*
 * Extends the flat-rate sum determination with a list of sum objects and inherits all flat-rate
 * fields. The list getter creates an empty list when the field is null. The base constructor,
 * BT_SummenermittlungPauschal(bool), itself calls the virtual Initialize when its flag is true, so
 * construction with true runs this override twice, first from the base constructor and then from
 * the body below.
 */
using System;
using System.Xml.Serialization;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Angaben zur Summenermittlung bei einer kompleten Aufstellung
    ///                                 über zb. einem Betrieb.
    ///
    /// XSD-Type: SummenermittlungDetailliert
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="SummenermittlungDetailliert", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_SummenermittlungDetailliert 
        : BT_SummenermittlungPauschal
    {
         #region Properties
        // Property SummenObjekt
        [XmlIgnore()]
        private DM.Basis.BT_List<BT_SummenObjekt> m_SummenObjekt;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="SummenObjekt", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public DM.Basis.BT_List<BT_SummenObjekt> SummenObjekt 
        { 
            get
            {
                // A null field, whether never set or cleared through the setter, is replaced by an
                // empty list, so this getter never returns null.
                if(this.m_SummenObjekt == null)
                {
                    this.m_SummenObjekt = new DM.Basis.BT_List<BT_SummenObjekt>();
                }
                return this.m_SummenObjekt; 
            }
            set{ this.m_SummenObjekt = value; }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              SummenermittlungDetailliert.
        /// </summary>
        public BT_SummenermittlungDetailliert() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              SummenermittlungDetailliert.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_SummenermittlungDetailliert(bool _initFlag) :base(_initFlag)
        {
        	// By this point the override has already run once from the base constructor; this
        	// second call replaces the list again, so the result still holds a single sum object
        	// and the first one is discarded.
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
			
			// This override does not call base.Initialize, so the inherited flat-rate sums stay
			// null for this type; reading the inherited SummenermittlungFuerBetrieb list returns
			// an empty list from its getter.
			this.SummenObjekt = new  DM.Basis.BT_List<BT_SummenObjekt>();
			this.SummenObjekt.Add(new BT_SummenObjekt(true));
			
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
