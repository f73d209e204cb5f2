/*
 * Holds one liability risk of a commercial composite contract as a serializable object built on
 * BT_Aktivitaet. The three string properties pass every changed non-null value through a shared
 * text validator before storing it, throwing the validator's exception and keeping the old value
 * when the check fails. The nullable and object properties store whatever they are given. The bool
 * constructor calls Initialize after the base constructor, which fills every property declared
 * here except Berechnungseinheit, including a nested BT_VersichertesObjekt built with its own true
 * flag.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;
using bt_basis = SYRIVO.Net.DB;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe 
{
    /// Wagnis für Haftpflicht
    ///
    /// XSD-Type: HaftpflichtWagnisGewerbe
    /// Defintionsort: KompositGewerbeParts.xsd
    [System.Xml.Serialization.XmlType( TypeName="HaftpflichtWagnisGewerbe", Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[Serializable()]
    [System.Runtime.Serialization.DataContract]
    public class BT_HaftpflichtWagnisGewerbe 
        : DM.Bipro.Allgemein.BT_Aktivitaet
    {
         #region Properties
        // Property Berechnungseinheit
        [XmlIgnore()]
        private BT_ST_BerechnungseinheitHaftpflicht? m_Berechnungseinheit;
        /// <summary>
        /// A nullable value type with IsNullable=true, so XmlSerializer writes a null value as a
        /// nil element instead of leaving it out.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Berechnungseinheit", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public BT_ST_BerechnungseinheitHaftpflicht? Berechnungseinheit 
        { 
            get{ return this.m_Berechnungseinheit; }
            set{ this.m_Berechnungseinheit = value; }
        }

        // Property GdvWagnisID
        [XmlIgnore()]
        private string m_GdvWagnisID;
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="GdvWagnisID", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        [BT_ValidAttribute( MaxLaenge="5", MinLaenge="0" )]
        public string GdvWagnisID 
        { 
            get{ return this.m_GdvWagnisID; }
            set
            {
                // IsValid hands its exception back through this out variable, and it is thrown
                // only when IsValid returns false.
                global::SYRIVO.Net.Global.Meldung.BT_Exception ue1a2_exception;
                // Assigning the current value again skips validation entirely, and null is stored
                // without any check because of the value != null test below.
                if (this.m_GdvWagnisID != value)
                {
				    if(value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text005.IsValid(value, out ue1a2_exception) == false)
				    {
				      // Throwing here happens before the assignment, so a rejected value never
				      // reaches the field and the previous ID stays.
				      throw ue1a2_exception;
				    }
                }
                this.m_GdvWagnisID = value;
            }
        }

        // Property VUWagnisID
        [XmlIgnore()]
        private string m_VUWagnisID;
        /// <summary>
        /// Validated the same way as GdvWagnisID, with the same validator and the same declared
        /// length of 0 to 5.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="VUWagnisID", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        [BT_ValidAttribute( MaxLaenge="5", MinLaenge="0" )]
        public string VUWagnisID 
        { 
            get{ return this.m_VUWagnisID; }
            set
            {
                global::SYRIVO.Net.Global.Meldung.BT_Exception ue1a2_exception;
                if (this.m_VUWagnisID != value)
                {
				    if(value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text005.IsValid(value, out ue1a2_exception) == false)
				    {
				      throw ue1a2_exception;
				    }
                }
                this.m_VUWagnisID = value;
            }
        }

        // Property WagnisBezeichnung
        [XmlIgnore()]
        private string m_WagnisBezeichnung;
        /// <summary>
        /// Uses the 255-character text validator instead of the 5-character one, matching the
        /// MaxLaenge of 255 declared on the attribute.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="WagnisBezeichnung", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        [BT_ValidAttribute( MaxLaenge="255", MinLaenge="0" )]
        public string WagnisBezeichnung 
        { 
            get{ return this.m_WagnisBezeichnung; }
            set
            {
                global::SYRIVO.Net.Global.Meldung.BT_Exception ue1a2_exception;
                if (this.m_WagnisBezeichnung != value)
                {
				    if(value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out ue1a2_exception) == false)
				    {
				      throw ue1a2_exception;
				    }
                }
                this.m_WagnisBezeichnung = value;
            }
        }

        // Property Wagnismenge
        [XmlIgnore()]
        private decimal? m_Wagnismenge;
        /// <summary>
        /// The quantity is a plain nullable decimal with no range or sign check, so negative values
        /// and zero are stored as given.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="Wagnismenge", IsNullable=true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public decimal? Wagnismenge 
        { 
            get{ return this.m_Wagnismenge; }
            set{ this.m_Wagnismenge = value; }
        }

        // Property VersicherterBetrieb
        [XmlIgnore()]
        private DM.Bipro.Komposit.BT_VersichertesObjekt m_VersicherterBetrieb;
        /// <summary>
        /// Stored by reference without copying or checks; with IsNullable=false, XmlSerializer
        /// omits the element when this is null.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [XmlElement( ElementName="VersicherterBetrieb", IsNullable=false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
        public DM.Bipro.Komposit.BT_VersichertesObjekt VersicherterBetrieb 
        { 
            get{ return this.m_VersicherterBetrieb; }
            set{ this.m_VersicherterBetrieb = value; }
        }

        #endregion // Properties
        
        #region Create Methods

		
        
        #endregion // Create Methods
        #region constructors
        /// <summary>
        /// Default Konstruktor für 
        ///              HaftpflichtWagnisGewerbe.
        /// </summary>
        public BT_HaftpflichtWagnisGewerbe() :base()
        {
        }
		
        /// <summary>
        /// Konstruktor für 
        ///              HaftpflichtWagnisGewerbe.
        /// </summary>
        /// <param name="_initFlag">Initialisiert die Instanz mit Beispiellisten.</param>
        public BT_HaftpflichtWagnisGewerbe(bool _initFlag) :base(_initFlag)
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
			
			// These assignments go through the validating setters, so "Test" (4 characters, within
			// the declared maximum of 5) is checked like any caller value.
			this.Wagnismenge = 1.99M;
			this.GdvWagnisID = "Test";
			this.VUWagnisID = "Test";
			this.WagnisBezeichnung = "Test";
			// Berechnungseinheit is not assigned here and stays null, so it is written as a nil
			// element.
			this.VersicherterBetrieb = new DM.Bipro.Komposit.BT_VersichertesObjekt(true);
			
		}

		#endregion // BT_object Members
        #region Test Methods
        #endregion // Test Methods
        #region Serialize/Deserialize
        #endregion // Serialize/Deserialize
    }

}
