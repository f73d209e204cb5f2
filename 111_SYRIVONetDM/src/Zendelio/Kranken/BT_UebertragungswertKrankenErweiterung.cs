#pragma warning disable 1591

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
	using System.Xml.Serialization;



	/// <summary>
	/// 
	///In dieser Erweiterung werden Kranken-spezifische Informationen einer VU übergeben.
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
	[XmlType(TypeName=@"UebertragungswertKrankenErweiterung", Namespace=@"http://services.versicherer.example/bipro/nvg-kranken")]
	public class BT_UebertragungswertKrankenErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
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
		public BT_UebertragungswertKrankenErweiterung():base()
		{
		}

		/// <summary>
		/// Extended Constructor with flag to initialize all variables
		/// </summary>
		/// <param name="_initFlag">True to initialize all member variables with default values</param>
		public BT_UebertragungswertKrankenErweiterung(bool _initFlag):base(_initFlag)
		{
			// With the flag the sample amount 1.99 is set, and validated, when the object is
			// built.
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
				// Both values are copied as nullables so a change between null and 0 counts as a
				// change.
				decimal? valueTmp = this.m_SonstigerAbzug;
                decimal? valueTmp2 = value;
                SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                // The HasValue test is needed because GetValueOrDefault maps null to 0; without it
                // null to 0 would look unchanged and skip validation.
                if (valueTmp.GetValueOrDefault() != valueTmp2.GetValueOrDefault() || valueTmp.HasValue != valueTmp2.HasValue)
				{
					// Null is always accepted, so the deduction can be left empty.
					if (value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Betrag.IsValid(value, out tmpException) == false)
					{
						// A rejected amount keeps the old value.
						throw tmpException;
					}
				}
				this.m_SonstigerAbzug = value;
			}
		}
		#endregion


		#region Methods

		/// <summary>
		/// Initializes all BT_UebertragungswertKrankenErweiterung member variables with default values
		/// </summary>
		public override void Initialize()
		{
			// 1.99 has two decimals and is below 9999999999.99, so it passes BT_ST_Betrag.
			SonstigerAbzug = 1.99M;
		}
		#endregion

	}
}

#pragma warning restore 1591
