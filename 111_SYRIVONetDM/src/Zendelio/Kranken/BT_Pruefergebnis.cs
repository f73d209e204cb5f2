#pragma warning disable 1591

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
	using System.Xml.Serialization;



	/// <summary>
	/// 
	///Ergebnis der Prüfung eines VSNL-Schreibens
	/// </summary>
	/// <remarks>
	/// Schema data.
	/// <code>
	///Version         : 2
	///Client Version  : 2.6.11 
	///Stand           : 19.10.2011 15:06:35 
	///
	///</code>
	///</remarks>
	[System.Serializable]
	[System.Runtime.Serialization.DataContractAttribute()]
	[XmlType(TypeName=@"Pruefergebnis", Namespace=@"http://services.versicherer.example/bipro/nvg-kranken")]
	public class BT_Pruefergebnis : BT_PruefergebnisBasis
	{


		#region Variables
		/// <summary>
		/// Member ElementName = PruefergebnisJeVP; Type = EXTENDED_TYPE
		/// XMLType: Unteransicht
		/// Cardinality: Min=0; Max=Unbounded
		/// Remarks: 
		/// Prüfergebnis je Versicherte Person
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeVP> m_PruefergebnisJeVP;

		/// <summary>
		/// Member ElementName = Ergebnistext; Type = ST_ErnergebnisTyp
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// Muss-Felder sind in Ordnung
		/// Und/oder
		/// Wert-Feldern ist nicht in Ordnung        
		/// </summary>
		[XmlIgnore()]
		private string m_Ergebnistext;

		/// <summary>
		/// Member ElementName = Datenbankversion; Type = ST_Text050
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_Datenbankversion;

		#endregion



		/// <summary>
		/// Default Constructor
		/// </summary>
		public BT_Pruefergebnis():base()
		{
		}

		/// <summary>
		/// Extended Constructor with flag to initialize all variables
		/// </summary>
		/// <param name="_initFlag">True to initialize all member variables with default values</param>
		public BT_Pruefergebnis(bool _initFlag):base(_initFlag)
		{
			// Initialize runs twice here: the base constructor calls the virtual override once,
			// then this call repeats it, so the sample list is rebuilt and still holds one entry.
			if (_initFlag)
			{
				Initialize();
			}
		}


		#region Properties

		/// <summary>
		/// ElementName=PruefergebnisJeVP;  Type=EXTENDED_TYPE;  XMLType=BT_PruefergebnisJeVP
		/// Cardinality: Min=0; Max=Unbounded
		/// Prüfergebnis je Versicherte Person
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="PruefergebnisJeVP", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		
		
		public SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeVP> PruefergebnisJeVP
		{
			get
			{
				// The getter never returns null: a missing list is created on first read, so
				// callers can Add without a null check.
				if (this.m_PruefergebnisJeVP == null)
				{
					// Reading the property of an instance with no list stores a new empty list in
					// the field.
					this.m_PruefergebnisJeVP = new SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeVP>();
				}
				return this.m_PruefergebnisJeVP;
			}

			set
			{
				// Null is accepted here, and the next read replaces it with an empty list.
				this.m_PruefergebnisJeVP = value;
			}
		}

		/// <summary>
		/// ElementName=Ergebnistext;  Type=BT_ST_ErnergebnisTyp; 
		/// Cardinality: Min=0; Max=1
		/// Muss-Felder sind in Ordnung
		/// Und/oder
		/// Wert-Feldern ist nicht in Ordnung        
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Ergebnistext", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		
		
		
		public string Ergebnistext
		{
			get
			{
				return this.m_Ergebnistext;
			}

			set
			{
				this.m_Ergebnistext = value;
			}
		}

		/// <summary>
		/// ElementName=Datenbankversion;  Type=BT_ST_Text050; 
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Datenbankversion", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="50", MinLaenge="0")]
		
		
		public string Datenbankversion
		{
			get
			{
				return this.m_Datenbankversion;
			}

			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                // Validation only runs when the value changes and is not null; assigning null or
                // the current value never throws.
                if (this.m_Datenbankversion != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out tmpException) == false)
				{
					// A rejected value leaves the old field unchanged because the assignment below
					// is skipped.
					throw tmpException;
				}
				this.m_Datenbankversion = value;
			}
		}
		#endregion


		#region Methods

		/// <summary>
		/// Initializes all BT_Pruefergebnis member variables with default values
		/// </summary>
		public override void Initialize()
		{
			// Initialize fills every field with sample values ("Test" and one child each) for test
			// and sample instances, not real check results.
			Ergebnistext = @"Test";
			Datenbankversion = @"Test";
			PruefergebnisJeVP = new SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeVP>();
			// The child is built with the init flag, so the sample tree is filled through all
			// levels.
			PruefergebnisJeVP.Add(new BT_PruefergebnisJeVP(true));
		}
		#endregion

	}
}

#pragma warning restore 1591
