#pragma warning disable 1591

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
	using System.Xml.Serialization;



	/// <summary>
	/// 
	///Wird gefüllt, wenn die höchst zulässige Kostenhöhe in einem Versicherten Tarif überschritten wurde            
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
	[XmlType(TypeName=@"PruefergebnisJeKostenart", Namespace=@"http://services.versicherer.example/bipro/nvg-kranken")]
	public class BT_PruefergebnisJeKostenart : BT_PruefergebnisBasis
	{


		#region Variables
		/// <summary>
		/// Member ElementName = Kostenart; Type = ST_Kostenart
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_Kostenart;

		/// <summary>
		/// Member ElementName = Kondition; Type = EXTENDED_TYPE
		/// XMLType: Unteransicht
		/// Cardinality: Min=0; Max=Unbounded
		/// Remarks: 
		/// auffällige Kondition je Kostenart
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition> m_Kondition;

		/// <summary>
		/// Member ElementName = Unterlage; Type = EXTENDED_TYPE
		/// XMLType: Unteransicht
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private BT_Unterlage m_Unterlage;

		#endregion



		/// <summary>
		/// Default Constructor
		/// </summary>
		public BT_PruefergebnisJeKostenart():base()
		{
		}

		/// <summary>
		/// Extended Constructor with flag to initialize all variables
		/// </summary>
		/// <param name="_initFlag">True to initialize all member variables with default values</param>
		public BT_PruefergebnisJeKostenart(bool _initFlag):base(_initFlag)
		{
			// Initialize runs twice, first through the base constructor and then here, so each run
			// must leave the fields fully reset.
			if (_initFlag)
			{
				Initialize();
			}
		}


		#region Properties

		/// <summary>
		/// ElementName=Kostenart;  Type=BT_ST_Kostenart;  
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Kostenart", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="25", MinLaenge="0")]
		
		
		public string Kostenart
		{
			get
			{
				return this.m_Kostenart;
			}

			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                // Kostenart is checked with BT_ST_Text025, in line with MaxLaenge 25.
                if (this.m_Kostenart != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text025.IsValid(value, out tmpException) == false)
				{
					throw tmpException;
				}
				this.m_Kostenart = value;
			}
		}

		/// <summary>
		/// ElementName=Kondition;  Type=EXTENDED_TYPE;  XMLType=BT_Kondition
		/// Cardinality: Min=0; Max=Unbounded
		/// auffällige Kondition je Kostenart
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Kondition", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		
		
		public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition> Kondition
		{
			get
			{
				// Kondition is created on first read, so serialising an empty instance writes no
				// Kondition elements but never fails on null.
				if (this.m_Kondition == null)
				{
					this.m_Kondition = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition>();
				}
				return this.m_Kondition;
			}

			set
			{
				this.m_Kondition = value;
			}
		}

		/// <summary>
		/// ElementName=Unterlage;  Type=EXTENDED_TYPE;  XMLType=BT_Unterlage
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Unterlage", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		
		
		public BT_Unterlage Unterlage
		{
			get
			{
				// Unterlage is a single optional child with no lazy creation; it can be null.
				return this.m_Unterlage;
			}

			set
			{
				this.m_Unterlage = value;
			}
		}
		/// <summary>
		/// Ordnungsbegriffe der Kostenart; der erste nennt die TarifID des Tarifs, zu dem die
		/// Kostenart gehört.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="OrdnungsbegriffKostenart", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		public System.Collections.Generic.List<string> OrdnungsbegriffKostenart { get; set; }

		#endregion


		#region Methods

		/// <summary>
		/// Initializes all BT_PruefergebnisJeKostenart member variables with default values
		/// </summary>
		public override void Initialize()
		{
			Kostenart = @"Test";
			// A new list replaces any earlier one so repeated calls to Initialize still leave
			// exactly one sample entry.
			Kondition = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition>();
			Kondition.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition(true));
			// The sample Unterlage is fully initialised through its own flag constructor.
			Unterlage = new BT_Unterlage(true);
		}
		#endregion

	}
}

#pragma warning restore 1591
