#pragma warning disable 1591

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
	using System.Xml.Serialization;



	/// <summary>
	/// 
	///Basisstruktur für die funktionalen Prüfergebnisse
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
	[XmlType(TypeName=@"PruefergebnisBasis", Namespace=@"http://services.versicherer.example/bipro/nvg-kranken")]
	public class BT_PruefergebnisBasis : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{


		#region Variables
		/// <summary>
		/// Member ElementName = ArtID; Type = ENUM_TYPE
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// FinSight; Standard; Prüfspez; Zahlwert; Muss-Feld; Infofeld
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_ArtPruefergebnis> m_ArtID;

		/// <summary>
		/// Member ElementName = Hinweis; Type = ST_Text1000
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_Hinweis;

		/// <summary>
		/// Member ElementName = ArtIDintern; Type = OptionEnum
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// Klassifizierung der Meldung      
		/// </summary>
		[XmlIgnore()]
		private System.Nullable<BT_ST_ArtPruefergebnisIntern> m_ArtIDintern;

		/// <summary>
		/// Member ElementName = KlassifizierungHinweis; Type = ST_Text100
		/// XMLType: string
		/// Cardinality: Min=0; Max=1
		/// Remarks: 
		/// </summary>
		[XmlIgnore()]
		private string m_KlassifizierungHinweis;

		#endregion



		/// <summary>
		/// Default Constructor
		/// </summary>
		public BT_PruefergebnisBasis():base()
		{
		}

		/// <summary>
		/// Extended Constructor with flag to initialize all variables
		/// </summary>
		/// <param name="_initFlag">True to initialize all member variables with default values</param>
		public BT_PruefergebnisBasis(bool _initFlag):base(_initFlag)
		{
			// Because Initialize is virtual, a derived constructor reaches this call first and
			// runs the derived override before its own fields are set.
			if (_initFlag)
			{
				// With the flag false, all fields stay null and the lists are created lazily by
				// their getters.
				Initialize();
			}
		}


		#region Properties

		/// <summary>
		/// ElementName=ArtID;  Type=BT_ST_ArtPruefergebnis;  XMLType=string
		/// Cardinality: Min=0; Max=1
		/// FinSight; Standard; Prüfspez; Zahlwert; Muss-Feld; Infofeld
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="ArtID", IsNullable=true, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		
		
		
		public BT_ST_ArtPruefergebnis? ArtID
		{
			get
			{
				return this.m_ArtID;
			}

			set
			{
				// ArtID has no validation; any enum value or null is stored as given.
				this.m_ArtID = value;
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
                // Hinweis is checked against BT_ST_Text1000, matching the MaxLaenge 1000
                // attribute; setting the same or a null value skips the check.
                if (this.m_Hinweis != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text1000.IsValid(value, out tmpException) == false)
				{
					// The exception comes from IsValid, so the error text is set by the data type
					// and not by this class.
					throw tmpException;
				}
				this.m_Hinweis = value;
			}
		}

		/// <summary>
		/// ElementName=ArtIDintern;  Type=BT_ST_ArtPruefergebnisIntern;  XMLType=string
		/// Cardinality: Min=0; Max=1
		/// Klassifizierung der Meldung      
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="ArtIDintern", IsNullable=true, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		
		
		
		public BT_ST_ArtPruefergebnisIntern? ArtIDintern
		{
			get
			{
				return this.m_ArtIDintern;
			}

			set
			{
				// ArtIDintern is stored without checks, like ArtID.
				this.m_ArtIDintern = value;
			}
		}

		/// <summary>
		/// ElementName=KlassifizierungHinweis;  Type=BT_ST_Text100;  
		/// Cardinality: Min=0; Max=1
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName="KlassifizierungHinweis", IsNullable=false, Namespace="http://services.versicherer.example/bipro/nvg-kranken")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="100", MinLaenge="0")]
		
		
		public string KlassifizierungHinweis
		{
			get
			{
				return this.m_KlassifizierungHinweis;
			}

			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception tmpException = null;
                // KlassifizierungHinweis uses BT_ST_Text100, matching the 100 character limit in
                // the attribute.
                if (this.m_KlassifizierungHinweis != value && value != null && SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text100.IsValid(value, out tmpException) == false)
				{
					throw tmpException;
				}
				this.m_KlassifizierungHinweis = value;
			}
		}
		#endregion


		#region Methods

		/// <summary>
		/// Initializes all BT_PruefergebnisBasis member variables with default values
		/// </summary>
		public override void Initialize()
		{
			// Only the text fields get sample values; ArtID and ArtIDintern stay null.
			Hinweis = @"Test";
			KlassifizierungHinweis = @"Test";
		}
		#endregion

	}
}

#pragma warning restore 1591
