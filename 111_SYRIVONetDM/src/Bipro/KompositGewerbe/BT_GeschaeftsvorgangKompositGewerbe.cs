/*
 * Extends the additional business-transaction data with a list of flat-rate sum determinations,
 * published under one element name for XmlSerializer and as a data member for DataContract
 * serialization. The list property creates an empty list on first read, so callers can add to it
 * without a null check, while the setter still accepts null. Passing true to the constructor runs
 * the base constructor first and then Initialize, which replaces the list with one holding a
 * single entry built with its own true flag.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Steuersatzdefinitionen
    ///
    /// XSD-Type: GeschaeftsvorgangKompositGewerbe
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="GeschaeftsvorgangKompositGewerbe", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_GeschaeftsvorgangKompositGewerbe 
        : DM.Zendelio.Allgemein.BT_ZusaetzlicheGeschaeftsvorgangDaten
    {
         #region Properties
        // Property SummenermittlungPauschal
        [XmlIgnore()]
        private DM.Basis.BT_List<BT_SummenermittlungPauschal> m_SummenermittlungPauschal;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="SummenermittlungPauschal", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public DM.Basis.BT_List<BT_SummenermittlungPauschal> SummenermittlungPauschal 
        { 
            get
            {
                // A null field, whether never set or set to null through the setter below, is
                // replaced here by a new empty list, so this getter never returns null.
                if(this.m_SummenermittlungPauschal == null)
                {
                    this.m_SummenermittlungPauschal = new DM.Basis.BT_List<BT_SummenermittlungPauschal>();
                }
                return this.m_SummenermittlungPauschal; 
            }
            set{ this.m_SummenermittlungPauschal = value; }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              GeschaeftsvorgangKompositGewerbe.
        /// </summary>
        public BT_GeschaeftsvorgangKompositGewerbe() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              GeschaeftsvorgangKompositGewerbe.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_GeschaeftsvorgangKompositGewerbe(bool _initFlag) :base(_initFlag)
        {
        	// The base constructor has already run with the same flag before this check, so the
        	// inherited part is in place before this class fills its own list.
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
			
			// Assigning a fresh list drops any entries added earlier, so calling Initialize again
			// still leaves exactly one entry, not two.
			this.SummenermittlungPauschal = new  DM.Basis.BT_List<BT_SummenermittlungPauschal>();
			this.SummenermittlungPauschal.Add(new BT_SummenermittlungPauschal(true));
			
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
