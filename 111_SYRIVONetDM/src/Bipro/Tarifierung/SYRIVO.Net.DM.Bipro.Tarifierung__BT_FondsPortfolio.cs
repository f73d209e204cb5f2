/*
 * Holds one fund portfolio of a tariff calculation. Five standard fields are stored here and
 * written as elements of the tarifierung XML namespace. All further portfolio data lives in an
 * extension object kept in the inherited Erweiterung member. The extension properties are ignored
 * by XML serialization and forward every get and set to that object. The private
 * FondsPortfolioErweiterung accessor creates or converts that object on first use and throws when
 * the stored extension has an unusable type. Constructing with true fills in defaults through
 * Initialize.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Schnittstelle;



namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	/// <summary>
	/// Inherits Erweiterung and ErweiterungUmwandeln from BT_Objekt, and the extension region below
	/// depends on both.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="FondsPortfolio", Namespace="http://www.bipro.net/namespace/tarifierung")]
	public class BT_FondsPortfolio : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumPortfoliobezeichnungBasis m_Portfoliobezeichnung;
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumPortfoliomanagementBasis m_Portfoliomanagement;
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private decimal? m_Beitragsgarantie;
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Phase? m_Phase;
		/// <summary>
		/// Stays null until the FondsAnteil getter or Initialize creates a list.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Basis.BT_List<BT_FondsAnteil> m_FondsAnteil;

		public BT_FondsPortfolio() : 
				base()
		{
		}

		/// <summary>
		/// With true, the flag is passed to the base constructor and Initialize then sets this
		/// class's defaults; with false, every field keeps its default value.
		/// </summary>
		public BT_FondsPortfolio(bool _initFlag) : 
				base(_initFlag)
		{
			if ((_initFlag == true))
			{
				// Initialize only touches Beitragsgarantie and the share list; nothing in the
				// extension region is set here.
				Initialize();
			}
		}
		
		/// <summary>
		/// IsNullable=true makes the XmlSerializer write a null value as an element marked xsi:nil
		/// instead of leaving the element out.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Portfoliobezeichnung", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumPortfoliobezeichnungBasis Portfoliobezeichnung
		{
			get
			{
				return this.m_Portfoliobezeichnung;
			}
			set
			{
				this.m_Portfoliobezeichnung = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Portfoliomanagement", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumPortfoliomanagementBasis Portfoliomanagement
		{
			get
			{
				return this.m_Portfoliomanagement;
			}
			set
			{
				this.m_Portfoliomanagement = value;
			}
		}

		/// <summary>
		/// Null unless assigned or set by Initialize, which writes 1.99.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Beitragsgarantie", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public decimal? Beitragsgarantie
		{
			get
			{
				return this.m_Beitragsgarantie;
			}
			set
			{
				this.m_Beitragsgarantie = value;
			}
		}

		/// <summary>
		/// A nullable value type, so an unset phase stays distinguishable from the type's default
		/// value.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Phase", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Phase? Phase
		{
			get
			{
				return this.m_Phase;
			}
			set
			{
				this.m_Phase = value;
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="FondsAnteil", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public SYRIVO.Net.DM.Basis.BT_List<BT_FondsAnteil> FondsAnteil
		{
			get
			{
				// A null list, whether from construction or a null assignment, is replaced by an
				// empty one on the next read, so callers can add entries without a null check.
				if ((this.m_FondsAnteil == null))
				{
					this.m_FondsAnteil = new SYRIVO.Net.DM.Basis.BT_List<BT_FondsAnteil>();
				}
				return this.m_FondsAnteil;
			}
			set
			{
				this.m_FondsAnteil = value;
			}
		}
		#region Erweiterungen

		/// <summary>
		/// Private and XML-ignored, so it is never serialized itself; every property in this region
		/// reaches the extension through it.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Zendelio.Tarifierung.BT_FondsPortfolioErweiterung FondsPortfolioErweiterung
		{
		 	get
			{
				// Reading any extension property, even through a getter, creates the extension
				// object when none exists yet.
				if ((Erweiterung == null))
				{
					Erweiterung = new SYRIVO.Net.DM.Zendelio.Tarifierung.BT_FondsPortfolioErweiterung();
				}
				SYRIVO.Net.DM.Zendelio.Tarifierung.BT_FondsPortfolioErweiterung erw;
				// The as cast yields null instead of throwing when Erweiterung holds an object of
				// another type.
				erw = (Erweiterung as SYRIVO.Net.DM.Zendelio.Tarifierung.BT_FondsPortfolioErweiterung);
				if ((erw == null))
				{
					// Second attempt through the inherited ErweiterungUmwandeln; only a null
					// result from it leads to the error below.
					erw = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_FondsPortfolioErweiterung>();
				}
				if ((erw == null))
				{
					// Neither the cast nor the conversion gave a usable object. An error message
					// of kind Fehler is built from the FalscheErweiterung resource text, filled in
					// with the actual extension type's name, and thrown as BT_Exception, so any
					// extension getter or setter can throw.
					var factory = SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance;
					string str = string.Format(global::SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					var meldung = factory.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler,
					                                    null, str);
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(meldung);
				}
				return erw;
			}
		}
		

		/// <summary>
		/// Nothing in this region is stored in this class: each get and set forwards to the
		/// same-named member of the extension object.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public decimal? Hoechststandsicherung
		{
			get
			{
				return FondsPortfolioErweiterung.Hoechststandsicherung;
			}
			
			set
			{
				FondsPortfolioErweiterung.Hoechststandsicherung = value;
			}
		}
		
		/// <summary>
		/// The 999999 maximum is attribute metadata only; the setter passes any value straight
		/// through.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxWert="999999")]
		public int? Depotnummer
		{
			get
			{
				return FondsPortfolioErweiterung.Depotnummer;
			}
			
			set
			{
				FondsPortfolioErweiterung.Depotnummer = value;
			}
		}
		
		/// <summary>
		/// The declared length range is 0 to 2000 characters, so an empty string lies within it.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="2000", MinLaenge="0")]
		public string Depottext
		{
			get
			{
				return FondsPortfolioErweiterung.Depottext;
			}
			
			set
			{
				FondsPortfolioErweiterung.Depottext = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		public string Bezeichnung
		{
			get
			{
				return FondsPortfolioErweiterung.Bezeichnung;
			}
			
			set
			{
				FondsPortfolioErweiterung.Bezeichnung = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool? Rebalancing
		{
			get
			{
				return FondsPortfolioErweiterung.Rebalancing;
			}
			
			set
			{
				FondsPortfolioErweiterung.Rebalancing = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_Portfolioart? Portfolioart
		{
			get
			{
				return FondsPortfolioErweiterung.Portfolioart;
			}
			
			set
			{
				FondsPortfolioErweiterung.Portfolioart = value;
			}
		}
		
		/// <summary>
		/// MinWert 0 declares negative values out of range, but the setter itself accepts any
		/// decimal.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinWert="0")]
		public decimal? Volatilitaet
		{
			get
			{
				return FondsPortfolioErweiterung.Volatilitaet;
			}
			
			set
			{
				FondsPortfolioErweiterung.Volatilitaet = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int? Fondsrisikoklasse
		{
			get
			{
				return FondsPortfolioErweiterung.Fondsrisikoklasse;
			}
			
			set
			{
				FondsPortfolioErweiterung.Fondsrisikoklasse = value;
			}
		}
		
		/// <summary>
		/// The pattern requires four digits, a dash, two digits starting with 0 or 1, a dash, and
		/// two digits starting with 0 to 3, giving a yyyy-MM-dd shape.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(Pattern="\\d{4}\\-[0-1][0-9]-[0-3][0-9]")]
		public string ErsterKursTermin
		{
			get
			{
				return FondsPortfolioErweiterung.ErsterKursTermin;
			}
			
			set
			{
				FondsPortfolioErweiterung.ErsterKursTermin = value;
			}
		}
		
		/// <summary>
		/// The string, DateTime and _Datum forms each forward to their own extension member, and
		/// this class converts nothing between them.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.DateTime? ErsterKursTermin_DateTime
		{
			get
			{
				return FondsPortfolioErweiterung.ErsterKursTermin_DateTime;
			}
			
			set
			{
				FondsPortfolioErweiterung.ErsterKursTermin_DateTime = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string ErsterKursTermin_Datum
		{
			get
			{
				return FondsPortfolioErweiterung.ErsterKursTermin_Datum;
			}
			
			set
			{
				FondsPortfolioErweiterung.ErsterKursTermin_Datum = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		public string Depotanlageschwerpunkt
		{
			get
			{
				return FondsPortfolioErweiterung.Depotanlageschwerpunkt;
			}
			
			set
			{
				FondsPortfolioErweiterung.Depotanlageschwerpunkt = value;
			}
		}
		
		/// <summary>
		/// Uses the same date-shaped pattern as ErsterKursTermin and likewise has _DateTime and
		/// _Datum companions.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(Pattern="\\d{4}\\-[0-1][0-9]-[0-3][0-9]")]
		public string Stand
		{
			get
			{
				return FondsPortfolioErweiterung.Stand;
			}
			
			set
			{
				FondsPortfolioErweiterung.Stand = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.DateTime? Stand_DateTime
		{
			get
			{
				return FondsPortfolioErweiterung.Stand_DateTime;
			}
			
			set
			{
				FondsPortfolioErweiterung.Stand_DateTime = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Stand_Datum
		{
			get
			{
				return FondsPortfolioErweiterung.Stand_Datum;
			}
			
			set
			{
				FondsPortfolioErweiterung.Stand_Datum = value;
			}
		}
		
		/// <summary>
		/// Wertentwicklung and the variants numbered 1, 3, 5, 10 and 20 are separate nullable
		/// decimals, and none is computed from another here.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public decimal? Wertentwicklung
		{
			get
			{
				return FondsPortfolioErweiterung.Wertentwicklung;
			}
			
			set
			{
				FondsPortfolioErweiterung.Wertentwicklung = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public decimal? Wertentwicklung1
		{
			get
			{
				return FondsPortfolioErweiterung.Wertentwicklung1;
			}
			
			set
			{
				FondsPortfolioErweiterung.Wertentwicklung1 = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public decimal? Wertentwicklung3
		{
			get
			{
				return FondsPortfolioErweiterung.Wertentwicklung3;
			}
			
			set
			{
				FondsPortfolioErweiterung.Wertentwicklung3 = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public decimal? Wertentwicklung5
		{
			get
			{
				return FondsPortfolioErweiterung.Wertentwicklung5;
			}
			
			set
			{
				FondsPortfolioErweiterung.Wertentwicklung5 = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public decimal? Wertentwicklung10
		{
			get
			{
				return FondsPortfolioErweiterung.Wertentwicklung10;
			}
			
			set
			{
				FondsPortfolioErweiterung.Wertentwicklung10 = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public decimal? Wertentwicklung20
		{
			get
			{
				return FondsPortfolioErweiterung.Wertentwicklung20;
			}
			
			set
			{
				FondsPortfolioErweiterung.Wertentwicklung20 = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int? VolatilitaetJahre
		{
			get
			{
				return FondsPortfolioErweiterung.VolatilitaetJahre;
			}
			
			set
			{
				FondsPortfolioErweiterung.VolatilitaetJahre = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int? Fondskostenklasse
		{
			get
			{
				return FondsPortfolioErweiterung.Fondskostenklasse;
			}
			
			set
			{
				FondsPortfolioErweiterung.Fondskostenklasse = value;
			}
		}
		#endregion Erweiterungen

		/// <summary>
		/// Initialisierung der Membervariablen.
		/// </summary>
		public override void Initialize()
		{
			// Overwrites rather than fills in: any earlier Beitragsgarantie is replaced by the
			// fixed value 1.99, and any existing share list is discarded.
			this.Beitragsgarantie = 1.99m;
			this.FondsAnteil = new BT_List<BT_FondsAnteil>();
			// The list starts with exactly one share, itself constructed with its init flag set,
			// so a freshly initialized portfolio has one FondsAnteil entry.
			this.FondsAnteil.Add(new BT_FondsAnteil(true));
		}
	}
}
