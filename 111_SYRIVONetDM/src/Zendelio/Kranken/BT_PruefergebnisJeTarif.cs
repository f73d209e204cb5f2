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
	[XmlType(TypeName=@"PruefergebnisJeTarif", Namespace=@"http://services.versicherer.example/bipro/nvg-kranken")]
	public class BT_PruefergebnisJeTarif : BT_PruefergebnisBasis
	{


		#region Variables
		/// <summary>
		/// Member ElementName = ProduktID; Type = ST_ID
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_ProduktID;

		/// <summary>
		/// Member ElementName = PruefergebnisJeKostenart; Type = EXTENDED_TYPE
		/// XMLType: Unteransicht
		/// Cardinality: Min=0; Max=Unbounded
		/// Remarks: 
		/// je Kostenart
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeKostenart> m_PruefergebnisJeKostenart;

		/// <summary>
		/// Member ElementName = Kondition; Type = EXTENDED_TYPE
		/// XMLType: Unteransicht
		/// Cardinality: Min=0; Max=Unbounded
		/// Remarks: 
		/// auffällige Kondition je Tarif
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition> m_Kondition;

		#endregion



		/// <summary>
		/// Default Constructor
		/// </summary>
		public BT_PruefergebnisJeTarif():base()
		{
		}

		/// <summary>
		/// Extended Constructor with flag to initialize all variables
		/// </summary>
		/// <param name="_initFlag">True to initialize all member variables with default values</param>
		public BT_PruefergebnisJeTarif(bool _initFlag):base(_initFlag)
		{
			// This second call repeats the run already triggered by the base constructor through
			// the virtual override.
			if (_initFlag)
			{
				Initialize();
			}
		}


		#region Properties

		/// <summary>
		/// ElementName=ProduktID;  Type=BT_ST_ID;  
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="ProduktID", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinLaenge="1")]
		
		
		public string ProduktID
		{
			get
			{
				return this.m_ProduktID;
			}

			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                // ProduktID uses BT_ST_ID; the attribute only requires at least one character and
                // gives no upper limit.
                if (this.m_ProduktID != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_ID.IsValid(value, out tmpException) == false)
				{
					// An empty or otherwise invalid ID is rejected here, while null is allowed.
					throw tmpException;
				}
				this.m_ProduktID = value;
			}
		}

		/// <summary>
		/// ElementName=PruefergebnisJeKostenart;  Type=EXTENDED_TYPE;  XMLType=BT_PruefergebnisJeKostenart
		/// Cardinality: Min=0; Max=Unbounded
		/// je Kostenart
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="PruefergebnisJeKostenart", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		
		
		public SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeKostenart> PruefergebnisJeKostenart
		{
			get
			{
				// The child list is never null after a read; a null set through the setter is
				// turned into an empty list.
				if (this.m_PruefergebnisJeKostenart == null)
				{
					this.m_PruefergebnisJeKostenart = new SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeKostenart>();
				}
				return this.m_PruefergebnisJeKostenart;
			}

			set
			{
				this.m_PruefergebnisJeKostenart = value;
			}
		}

		/// <summary>
		/// ElementName=Kondition;  Type=EXTENDED_TYPE;  XMLType=BT_Kondition
		/// Cardinality: Min=0; Max=Unbounded
		/// auffällige Kondition je Tarif
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Kondition", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		
		
		public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition> Kondition
		{
			get
			{
				if (this.m_Kondition == null)
				{
					// Kondition per tariff is a separate list from the one per cost type below it.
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
		/// TarifID des geprüften Tarifs.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="TarifID", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		public string TarifID { get; set; }

		/// <summary>
		/// Antragsnummer des Produkts, zu dem das Tarifergebnis gehört (siehe BT_KrankenProdukt.AntragsnummerJeTarif).
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Antragsnummer", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		public string Antragsnummer { get; set; }

		/// <summary>
		/// Risiko des Tarifs, zu dem das Ergebnis gehört (siehe BT_Tarif.Risiko).
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Risiko", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		public string Risiko { get; set; }

		#endregion


		#region Methods

		/// <summary>
		/// Initializes all BT_PruefergebnisJeTarif member variables with default values
		/// </summary>
		public override void Initialize()
		{
			// Kondition is filled before PruefergebnisJeKostenart; the two are independent, so the
			// order has no effect.
			ProduktID = @"Test";
			Kondition = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition>();
			Kondition.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition(true));
			PruefergebnisJeKostenart = new SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeKostenart>();
			// Each sample child runs its own Initialize, so one sample tariff pulls in a cost
			// type, a condition and a document.
			PruefergebnisJeKostenart.Add(new BT_PruefergebnisJeKostenart(true));
		}
		#endregion

	}
}

#pragma warning restore 1591
