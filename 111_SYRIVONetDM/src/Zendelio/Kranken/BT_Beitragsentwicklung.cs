#pragma warning disable 1591

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
	using System.Xml.Serialization;



	/// <summary>
	/// 
	///Repräsentiert zusätzlich zu einem Beitrag auch die Rechengrößen die zu seiner Ermittlung verwendet werden.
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
	[XmlType(TypeName=@"Beitragsentwicklung", Namespace=@"http://services.versicherer.example/bipro/nvg-kranken")]
	public class BT_Beitragsentwicklung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{


		#region Variables
		/// <summary>
		/// Member ElementName = Referenztarifentwicklung; Type = boolean
		/// XMLType: boolean
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<bool> m_Referenztarifentwicklung;

		/// <summary>
		/// Member ElementName = Tarifstring; Type = BT_ST_Text255
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_Tarifstring;

		/// <summary>
		/// Member ElementName = Beitrag; Type = EXTENDED_TYPE
		/// XMLType: Unteransicht
		/// Cardinality: Min=0; Max=Unbounded
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag> m_Beitrag;

		#endregion



		/// <summary>
		/// Default Constructor
		/// </summary>
		public BT_Beitragsentwicklung():base()
		{
		}

		/// <summary>
		/// Extended Constructor with flag to initialize all variables
		/// </summary>
		/// <param name="_initFlag">True to initialize all member variables with default values</param>
		public BT_Beitragsentwicklung(bool _initFlag):base(_initFlag)
		{
			// The flag fills the sample tree: Referenztarifentwicklung false, a text and one
			// sample premium.
			if (_initFlag)
			{
				Initialize();
			}
		}


		#region Properties

		/// <summary>
		/// ElementName=Referenztarifentwicklung;  Type=boolean; 
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Referenztarifentwicklung", IsNullable=true, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		
		
		
		public bool? Referenztarifentwicklung
		{
			get
			{
				return this.m_Referenztarifentwicklung;
			}

			set
			{
				// Referenztarifentwicklung is a three-state value: null means not sent, unlike
				// false.
				this.m_Referenztarifentwicklung = value;
			}
		}

		/// <summary>
		/// ElementName=Tarifstring;  Type=BT_ST_Text255; 
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Tarifstring", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		
		
		
		public string Tarifstring
		{
			get
			{
				return this.m_Tarifstring;
			}

			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                // Tarifstring is limited to 255 characters; null and repeated values are not
                // checked.
                if (this.m_Tarifstring != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out tmpException) == false)
				{
					throw tmpException;
				}
				this.m_Tarifstring = value;
			}
		}

		/// <summary>
		/// ElementName=Beitrag;  Type=EXTENDED_TYPE;  XMLType=BT_Beitrag
		/// Cardinality: Min=0; Max=Unbounded
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Beitrag", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		
		
		public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag> Beitrag
		{
			get
			{
				// Beitrag is created lazily so premiums can be added without a null check.
				if (this.m_Beitrag == null)
				{
					this.m_Beitrag = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag>();
				}
				return this.m_Beitrag;
			}

			set
			{
				// Setting null is allowed; the next read replaces it with an empty list.
				this.m_Beitrag = value;
			}
		}
		#endregion


		#region Methods

		/// <summary>
		/// Initializes all BT_Beitragsentwicklung member variables with default values
		/// </summary>
		public override void Initialize()
		{
			// False is set explicitly so the sample writes the element rather than leaving it
			// null.
			Referenztarifentwicklung = false;
			Tarifstring = @"Test";
			Beitrag = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag>();
			// The sample premium is built with its own init flag and carries its own sample
			// values.
			Beitrag.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag(true));
		}
		#endregion

	}
}
