#pragma warning disable 1591

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
	using System.Xml.Serialization;



	/// <summary>
	/// 
	///Daten zur Unterlage, die der VSNL entnommen wird            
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
	[XmlType(TypeName=@"Unterlage", Namespace=@"http://services.versicherer.example/bipro/nvg-kranken")]
	public class BT_Unterlage : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{


		#region Variables
		/// <summary>
		/// Member ElementName = Druckstuecknummer; Type = BT_ST_Text025
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_Druckstuecknummer;

		/// <summary>
		/// Member ElementName = Name; Type = BT_ST_Text255
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_Name;

		/// <summary>
		/// Member ElementName = Grund; Type = BT_ST_Text255
		/// XMLType: string
		/// Cardinality: Min=0; Max=Unbounded
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<string> m_Grund;

		/// <summary>
		/// Member ElementName = Hinweis; Type = ST_Text1000
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_Hinweis;

		/// <summary>
		/// Member ElementName = KlassifizierungGrund; Type = ST_Text100
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_KlassifizierungGrund;

		#endregion



		/// <summary>
		/// Default Constructor
		/// </summary>
		public BT_Unterlage():base()
		{
		}

		/// <summary>
		/// Extended Constructor with flag to initialize all variables
		/// </summary>
		/// <param name="_initFlag">True to initialize all member variables with default values</param>
		public BT_Unterlage(bool _initFlag):base(_initFlag)
		{
			// Initialize runs here after the base constructor; each field is set again, so a
			// repeat run has no further effect.
			if (_initFlag)
			{
				Initialize();
			}
		}


		#region Properties

		/// <summary>
		/// ElementName=Druckstuecknummer;  Type=BT_ST_Text025;  
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Druckstuecknummer", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="25", MinLaenge="0")]
		
		
		public string Druckstuecknummer
		{
			get
			{
				return this.m_Druckstuecknummer;
			}

			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                // Druckstuecknummer is limited to 25 characters by BT_ST_Text025.
                if (this.m_Druckstuecknummer != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text025.IsValid(value, out tmpException) == false)
				{
					throw tmpException;
				}
				this.m_Druckstuecknummer = value;
			}
		}

		/// <summary>
		/// ElementName=Name;  Type=BT_ST_Text255;  
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Name", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		
		
		public string Name
		{
			get
			{
				return this.m_Name;
			}

			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                // Name uses BT_ST_Text255; null and unchanged values skip validation.
                if (this.m_Name != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out tmpException) == false)
				{
					throw tmpException;
				}
				this.m_Name = value;
			}
		}

		/// <summary>
		/// ElementName=Grund;  Type=BT_ST_Text255;  
		/// Cardinality: Min=0; Max=Unbounded
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Grund", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		
		
		public SYRIVO.Net.DM.Basis.BT_List<string> Grund
		{
			get
			{
				// Grund is never null when read; an empty list means no reasons.
				if (this.m_Grund == null)
				{
					this.m_Grund = new SYRIVO.Net.DM.Basis.BT_List<string>();
				}
				return this.m_Grund;
			}

			set
			{
				// The compare is by reference, so assigning the same list object again skips
				// validation even if entries were added to it since.
				if (m_Grund != value && value != null)
				{
					// Every entry is checked before the list is stored, so one invalid reason
					// rejects the whole list.
					for (int i = 0; i < value.Count; i++)
					{
						SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                        // Entries are passed to IsValid as they are, null entries included.
                        if (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value[i],out tmpException) == false)
						{
							// On failure the field keeps the old list.
							throw tmpException;
						}
					}
				}
				// Items added later through the getter's list are not validated; only whole-list
				// assignment is checked.
				this.m_Grund = value;
			}
		}

		/// <summary>
		/// ElementName=Hinweis;  Type=BT_ST_Text1000;  
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Hinweis", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="1000", MinLaenge="0")]
		
		
		public string Hinweis
		{
			get
			{
				return this.m_Hinweis;
			}

			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                if (this.m_Hinweis != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text1000.IsValid(value, out tmpException) == false)
				{
					throw tmpException;
				}
				this.m_Hinweis = value;
			}
		}

		/// <summary>
		/// ElementName=KlassifizierungGrund;  Type=BT_ST_Text100;  
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="KlassifizierungGrund", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="100", MinLaenge="0")]
		
		
		public string KlassifizierungGrund
		{
			get
			{
				return this.m_KlassifizierungGrund;
			}

			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                if (this.m_KlassifizierungGrund != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text100.IsValid(value, out tmpException) == false)
				{
					throw tmpException;
				}
				this.m_KlassifizierungGrund = value;
			}
		}
		#endregion


		#region Methods

		/// <summary>
		/// Initializes all BT_Unterlage member variables with default values
		/// </summary>
		public override void Initialize()
		{
			Druckstuecknummer = @"Test";
			Name = @"Test";
			Grund = new SYRIVO.Net.DM.Basis.BT_List<string>();
			// The sample reason is added after the list is assigned, so it is not checked by the
			// setter.
			Grund.Add(@"Test");
			Hinweis = @"Test";
			KlassifizierungGrund = @"Test";
		}
		#endregion

	}
}

#pragma warning restore 1591
