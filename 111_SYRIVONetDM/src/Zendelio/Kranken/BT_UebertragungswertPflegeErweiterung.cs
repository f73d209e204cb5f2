#pragma warning disable 1591

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
	using System.Xml.Serialization;



	/// <summary>
	/// 
	///In dieser Erweiterung werden Pflegespezififische Informationen einer VU übergeben.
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
	[XmlType(TypeName=@"UebertragungswertPflegeErweiterung", Namespace=@"http://services.versicherer.example/bipro/nvg-kranken")]
	public class BT_UebertragungswertPflegeErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
	{


		#region Variables
		/// <summary>
		/// Member ElementName = SonstigerAbzug; Type = decimal
		/// XMLType: decimal
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// Wenn keine Statuszeile (Code 100) für den Abzug der Beglückungsgebühren von Anbieter gesendet wurde, 
		/// gehört der Wert in dieses Feld. Es ist allerdings auch möglich, den Abzug erst bei Zahlung des Übertragungswerts vorzunehmen (Feldbelegung 
		/// dann Null). Einzelheiten sind zwischen BU und Angebot abzustimmen.       
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<decimal> m_SonstigerAbzug;

		#endregion



		/// <summary>
		/// Default Constructor
		/// </summary>
		public BT_UebertragungswertPflegeErweiterung():base()
		{
		}

		/// <summary>
		/// Extended Constructor with flag to initialize all variables
		/// </summary>
		/// <param name="_initFlag">True to initialize all member variables with default values</param>
		public BT_UebertragungswertPflegeErweiterung(bool _initFlag):base(_initFlag)
		{
			// With the flag the sample amount is set twice, once from the base constructor and
			// once here.
			if (_initFlag)
			{
				Initialize();
			}
		}


		#region Properties

		/// <summary>
		/// ElementName=SonstigerAbzug;  Type=BT_ST_Betrag;  
		/// Cardinality: Min=0; Max=1
		/// Wenn keine Statuszeile (Code 100) für den Abzug der Beglückungsgebühren von Anbieter gesendet wurde, 
		/// gehört der Wert in dieses Feld. Es ist allerdings auch möglich, den Abzug erst bei Zahlung des Übertragungswerts vorzunehmen (Feldbelegung 
		/// dann Null). Einzelheiten sind zwischen BU und Angebot abzustimmen.       
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="SonstigerAbzug", IsNullable=true, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxNachkommastellen="2", MaxWert="9999999999.99")]
		
		
		public decimal? SonstigerAbzug
		{
			get
			{
				return this.m_SonstigerAbzug;
			}

			set
			{
				decimal? valueTmp = this.m_SonstigerAbzug;
                decimal? valueTmp2 = value;
                SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                // Same change test as the health variant: a move from null to 0 or the reverse
                // still counts as a change.
                if (valueTmp.GetValueOrDefault() != valueTmp2.GetValueOrDefault() || valueTmp.HasValue != valueTmp2.HasValue)
				{
					// Only non-null new values are checked, against the two decimals and the
					// maximum in the attribute.
					if (value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out tmpException) == false)
					{
						// After a throw the stored amount is unchanged.
						throw tmpException;
					}
				}
				this.m_SonstigerAbzug = value;
			}
		}
		#endregion


		#region Methods

		/// <summary>
		/// Initializes all BT_UebertragungswertPflegeErweiterung member variables with default values
		/// </summary>
		public override void Initialize()
		{
			// Sample value with two decimals, inside the allowed range.
			SonstigerAbzug = 1.99M;
		}
		#endregion

	}
}
#pragma warning restore 1591
