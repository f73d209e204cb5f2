#pragma warning disable 1591

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
	using System.Xml.Serialization;



	/// <summary>
	/// 
	///Prüfergebnis je Versicherte Person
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
	[XmlType(TypeName=@"PruefergebnisJeVP", Namespace=@"http://services.versicherer.example/bipro/nvg-kranken")]
	public class BT_PruefergebnisJeVP : BT_PruefergebnisBasis
	{


		#region Variables
		/// <summary>
		/// Member ElementName = PruefergebnisJeTarif; Type = EXTENDED_TYPE
		/// XMLType: Unteransicht
		/// Cardinality: Min=0; Max=Unbounded
		/// Remarks: 
		/// (bestehende, werbende Verträge)
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeTarif> m_PruefergebnisJeTarif;

		/// <summary>
		/// Member ElementName = BetroffenePerson; Type = EXTENDED_TYPE
		/// XMLType: Unteransicht
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// auf das gesamte Ergebnis der versicherten Person bezogen   
		/// </summary>
		[XmlIgnore()]
		private BT_BetroffenePerson m_BetroffenePerson;

		/// <summary>
		/// Member ElementName = Unterlage; Type = EXTENDED_TYPE
		/// XMLType: Unteransicht
		/// Cardinality: Min=0; Max=Unbounded
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_Unterlage> m_Unterlage;

		#endregion



		/// <summary>
		/// Default Constructor
		/// </summary>
		public BT_PruefergebnisJeVP():base()
		{
		}

		/// <summary>
		/// Extended Constructor with flag to initialize all variables
		/// </summary>
		/// <param name="_initFlag">True to initialize all member variables with default values</param>
		public BT_PruefergebnisJeVP(bool _initFlag):base(_initFlag)
		{
			// Initialize may run twice; every list is reassigned, so the result is the same either
			// way.
			if (_initFlag)
			{
				Initialize();
			}
		}


		#region Properties

		/// <summary>
		/// ElementName=PruefergebnisJeTarif;  Type=EXTENDED_TYPE;  XMLType=BT_PruefergebnisJeTarif
		/// Cardinality: Min=0; Max=Unbounded
		/// (bestehende, werbende Verträge)
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="PruefergebnisJeTarif", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		
		
		public SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeTarif> PruefergebnisJeTarif
		{
			get
			{
				// PruefergebnisJeTarif is created lazily so callers can add tariff results without
				// a null check.
				if (this.m_PruefergebnisJeTarif == null)
				{
					this.m_PruefergebnisJeTarif = new SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeTarif>();
				}
				return this.m_PruefergebnisJeTarif;
			}

			set
			{
				this.m_PruefergebnisJeTarif = value;
			}
		}

		/// <summary>
		/// ElementName=BetroffenePerson;  Type=EXTENDED_TYPE;  XMLType=BT_BetroffenePerson
		/// Cardinality: Min=0; Max=1
		/// auf das gesamte Ergebnis der versicherten Person bezogen   
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="BetroffenePerson", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		
		
		public BT_BetroffenePerson BetroffenePerson
		{
			get
			{
				// BetroffenePerson is not created lazily and stays null unless set.
				return this.m_BetroffenePerson;
			}

			set
			{
				this.m_BetroffenePerson = value;
			}
		}

		/// <summary>
		/// ElementName=Unterlage;  Type=EXTENDED_TYPE;  XMLType=BT_Unterlage
		/// Cardinality: Min=0; Max=Unbounded
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="Unterlage", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
		
		
		public SYRIVO.Net.DM.Basis.BT_List<BT_Unterlage> Unterlage
		{
			get
			{
				// This Unterlage is a list, unlike the single Unterlage on a cost type result.
				if (this.m_Unterlage == null)
				{
					this.m_Unterlage = new SYRIVO.Net.DM.Basis.BT_List<BT_Unterlage>();
				}
				return this.m_Unterlage;
			}

			set
			{
				this.m_Unterlage = value;
			}
		}

		/// <summary>
		/// Nummer der versicherten Person, auf die sich das Ergebnis bezieht (1 = 1. VP, ...).
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="GesuchterVpNummer", IsNullable=true, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		public decimal? GesuchterVpNummer { get; set; }

		/// <summary>
		/// PartnerID der versicherten Person, auf die sich das Ergebnis bezieht; aus BetroffenePerson gelesen, nicht serialisiert.
		/// </summary>
		[XmlIgnore()]
		public string VersichertePerson
		{
			get { return this.BetroffenePerson != null ? this.BetroffenePerson.PartnerID : null; }
		}
		#endregion


		#region Methods

		/// <summary>
		/// Initializes all BT_PruefergebnisJeVP member variables with default values
		/// </summary>
		public override void Initialize()
		{
			PruefergebnisJeTarif = new SYRIVO.Net.DM.Basis.BT_List<BT_PruefergebnisJeTarif>();
			// One sample tariff is added, and that tariff builds its own cost type and condition
			// samples.
			PruefergebnisJeTarif.Add(new BT_PruefergebnisJeTarif(true));
			BetroffenePerson = new BT_BetroffenePerson(true);
			Unterlage = new SYRIVO.Net.DM.Basis.BT_List<BT_Unterlage>();
			// The sample document comes with all its text fields set to "Test".
			Unterlage.Add(new BT_Unterlage(true));
		}
		#endregion

	}
}

#pragma warning restore 1591
