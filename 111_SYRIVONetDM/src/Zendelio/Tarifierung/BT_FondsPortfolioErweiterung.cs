/*
 * Holds organisation-specific fund portfolio data as an object that both XmlSerializer and
 * DataContract serialization can write and read. Setters for the number, percentage and text
 * fields pass the new value to a BT_ST_* IsValid check and throw the BT_Exception it returns, so a
 * rejected value never reaches the field. Each of the two dates is stored once as a nullable
 * DateTime and exposed three ways: the raw DateTime, an ISO string yyyy-MM-dd that is serialized,
 * and a German dd.MM.yyyy string. Setting any of the three overwrites the shared value. The bool
 * constructor fills all fields except Portfolioart with fixed sample values through Initialize.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	/// <summary>
	/// Enthält organisationsspezifische Eigenschaften eines Finanzportfolios aus der Sicht dieser Organisation (Depotanlageebene und Depotebene).
	/// </summary>
	[Serializable()]
	[DataContract()]
	[XmlType( TypeName="FondsPortfolioErweiterung", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung" )]
	public class BT_FondsPortfolioErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung 
	{
		/// <summary>
		/// Leaves every field null. XmlSerializer needs a public parameterless constructor to
		/// rebuild the object when it reads XML.
		/// </summary>
		public BT_FondsPortfolioErweiterung()
		{
		}

		/// <summary>
		/// The base constructor runs first with the same flag. Initialize then runs only when the
		/// flag is true, so new BT_FondsPortfolioErweiterung(false) starts as empty as the
		/// parameterless constructor on this class's own fields.
		/// </summary>
		public BT_FondsPortfolioErweiterung(bool _initFlag):base(_initFlag)
		{
			if ( _initFlag )
			{
				Initialize();
			}
		}

		[XmlIgnore()] 
		private System.Nullable<System.Decimal> m_Hoechststandsicherung;
		[DataMember()]
		[XmlElement( ElementName="Hoechststandsicherung", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Decimal> Hoechststandsicherung
		{
			get { return m_Hoechststandsicherung; }
			set { m_Hoechststandsicherung = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Int32> m_Depotnummer;
		[DataMember()]
		[XmlElement( ElementName="Depotnummer", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxWert="999999")]
		public System.Nullable<System.Int32> Depotnummer
		{
			get { return m_Depotnummer; }
			set { 
			// A value equal to the current one, including null replacing null, skips validation
			// and is assigned unchanged. Null is never validated, so the field can always be
			// cleared.
			if ( m_Depotnummer != value )
			{
			// The allowed range is decided by BT_ST_Depotnummer.IsValid, not by the BT_Valid
			// attribute above, which is only metadata here. On failure the out exception is thrown
			// as it is.
			if (value != null && !BT_ST_Depotnummer.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception meldung1 ))
			{
				// The throw comes before the assignment, so a rejected number leaves the previous
				// Depotnummer in place.
				throw meldung1;
			}
			}
			m_Depotnummer = value; }
		}

		[XmlIgnore()] 
		private System.String m_Depottext;
		[DataMember()]
		[XmlElement( ElementName="Depottext", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=false )]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="2000", MinLaenge="0")]
		public System.String Depottext
		{
			get { return m_Depottext; }
			set { 
			if ( m_Depottext != value )
			{
				// Uses the shared 2000-character text type, matching the MaxLaenge of 2000
				// declared in the attribute. A rejected string keeps the old text.
				if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text2000.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception meldung1 ))
			{
				throw meldung1;
			}
			}
			m_Depottext = value; }
		}

		[XmlIgnore()] 
		private System.String m_Bezeichnung;
		[DataMember()]
		[XmlElement( ElementName="Bezeichnung", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=false )]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="255", MinLaenge="0")]
		public System.String Bezeichnung
		{
			get { return m_Bezeichnung; }
			set { 
			if ( m_Bezeichnung != value )
			{
				// Checked against the 255-character text type, as the attribute declares.
				// Depotanlageschwerpunkt further down uses the same check.
				if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception meldung1 ))
			{
				throw meldung1;
			}
			}
			m_Bezeichnung = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Boolean> m_Rebalancing;
		[DataMember()]
		[XmlElement( ElementName="Rebalancing", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Boolean> Rebalancing
		{
			get { return m_Rebalancing; }
			set { m_Rebalancing = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<BT_ST_Portfolioart> m_Portfolioart;
		[DataMember()]
		[XmlElement( ElementName="Portfolioart", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<BT_ST_Portfolioart> Portfolioart
		{
			get { return m_Portfolioart; }
			set { m_Portfolioart = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Decimal> m_Volatilitaet;
		[DataMember()]
		[XmlElement( ElementName="Volatilitaet", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinWert="0")]
		public System.Nullable<System.Decimal> Volatilitaet
		{
			get { return m_Volatilitaet; }
			set { 
			if ( m_Volatilitaet != value )
			{
			// Checked as a percentage value through BT_ST_Prozent. The attribute only declares
			// MinWert 0, so which values fail is decided by that type.
			if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception meldung1 ))
			{
				throw meldung1;
			}
			}
			m_Volatilitaet = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Int32> m_Fondsrisikoklasse;
		[DataMember()]
		[XmlElement( ElementName="Fondsrisikoklasse", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Int32> Fondsrisikoklasse
		{
			get { return m_Fondsrisikoklasse; }
			set { m_Fondsrisikoklasse = value; }
		}

		/// <summary>
		/// The single store behind ErsterKursTermin_DateTime, ErsterKursTermin and
		/// ErsterKursTermin_Datum. Writing through any of them changes what the other two return.
		/// </summary>
		[XmlIgnore()] 
		private System.Nullable<System.DateTime> m_ErsterKursTermin_DateTime;
		/// <summary>
		/// Marked XmlIgnore so that only the ISO string form appears in XML. This setter does no
		/// validation and is the only way to clear the date back to null.
		/// </summary>
		[XmlIgnore()]
		public System.Nullable<System.DateTime> ErsterKursTermin_DateTime
		{
			get { return m_ErsterKursTermin_DateTime; }
			set { m_ErsterKursTermin_DateTime = value; }
		}
		/// <summary>
		/// Gibt den Wert im Format 2008-12-31 zurück oder setzt beim Setzen bzw. überschreibt den Wert in diesem Format.
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName="ErsterKursTermin", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=false )]
		public System.String ErsterKursTermin
		{
			// Returns null when no date is stored, otherwise the ISO form. For example, 31
			// December 2008 becomes "2008-12-31".
			get
			{
				System.String result = null;
				
				if (m_ErsterKursTermin_DateTime.HasValue)
				{
					DateTime value = m_ErsterKursTermin_DateTime.Value;

					result = value.ToString("yyyy-MM-dd");
				}
								return result;
			}
			// A null value is ignored instead of clearing the date, so the earlier value survives
			// deserialization of a missing or empty element.
			set
			{
				if(value != null)
				{
					// BT_ST_Datum.IsValid runs before parsing, and its exception is thrown
					// unchanged. The parse below can still fail on strings that this check
					// accepts.
					if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception meldung1))
						throw meldung1;

					DateTime result;
					// TryParse uses the current thread culture. If parsing fails, the stored date
					// stays unchanged and an error message built from
					// Resources.FalschesDatumsFormat is thrown.
					if(DateTime.TryParse(value, out result))
					{
						m_ErsterKursTermin_DateTime = result;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		/// <summary>
		///  Gibt das Datum im Format 31.12.2008 zurück oder setzt beim Setzen den aktuellen 'DateTime'-Wert in diesem Format. Das Format muss zwingend 'dd.MM.yyyy' sein
		/// </summary>
		/// <remarks>
		///  Wird diese Eigenschaft gesetzt, so wird der momentane Wert einer evtl. anderen Datumseigenschaft überschrieben.
		/// </remarks>
		[XmlIgnore()]
		public System.String ErsterKursTermin_Datum
		{
			get
			{
				System.String result = null;
				
				if (m_ErsterKursTermin_DateTime.HasValue)
				{
					DateTime value = m_ErsterKursTermin_DateTime.Value;

					// Gives the German day-first form, for example "31.12.2008". This form is
					// never serialized.
					result = value.ToString("dd.MM.yyyy");
				}
				
				return result;
			}
			set
			{
				// The pattern has no anchors, and its dots match any character, so it only roughly
				// screens the input. For example, "2008-12-31" matches nowhere in the string,
				// while "31/12/2008" does match.
				Regex rg = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

				// Values that are null or do not match the pattern are silently ignored, with no
				// exception. The previous date is kept, so "2008-12-31" written here changes
				// nothing.
				if ((value != null) && rg.IsMatch(value))
				{
					DateTime result;
					// The de-DE culture forces day-month-year order. "31.12.2008" therefore parses
					// as 31 December 2008 and not as a month of 31.
					if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
					{
						m_ErsterKursTermin_DateTime = result;
					}
					else
					{
						// Reached when the pattern passes but the date cannot exist. For example,
						// "39.19.2008" satisfies [0-3][0-9] and [0-1][0-9] but fails to parse, so
						// it throws here.
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		[XmlIgnore()] 
		private System.String m_Depotanlageschwerpunkt;
		[DataMember()]
		[XmlElement( ElementName="Depotanlageschwerpunkt", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=false )]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge="255", MinLaenge="0")]
		public System.String Depotanlageschwerpunkt
		{
			get { return m_Depotanlageschwerpunkt; }
			set { 
			if ( m_Depotanlageschwerpunkt != value )
			{
				if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception meldung1 ))
			{
				throw meldung1;
			}
			}
			m_Depotanlageschwerpunkt = value; }
		}

		/// <summary>
		/// The shared store for Stand_DateTime, Stand and Stand_Datum. It works exactly like the
		/// ErsterKursTermin group.
		/// </summary>
		[XmlIgnore()] 
		private System.Nullable<System.DateTime> m_Stand_DateTime;
		[XmlIgnore()]
		public System.Nullable<System.DateTime> Stand_DateTime
		{
			get { return m_Stand_DateTime; }
			set { m_Stand_DateTime = value; }
		}
		/// <summary>
		/// Gibt den Wert im Format 2008-12-31 zurück oder setzt beim Setzen bzw. überschreibt den Wert in diesem Format.
		/// </summary>
		[DataMember()]
		[XmlElement( ElementName="Stand", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=false )]
		public System.String Stand
		{
			get
			{
				System.String result = null;
				
				if (m_Stand_DateTime.HasValue)
				{
					DateTime value = m_Stand_DateTime.Value;

					result = value.ToString("yyyy-MM-dd");
				}
								return result;
			}
			// Same flow as the ErsterKursTermin setter: null is ignored, BT_ST_Datum validates,
			// TryParse uses the current culture, and a parse failure throws FalschesDatumsFormat.
			set
			{
				if(value != null)
				{
					if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out SYRIVO.Net.Global.Meldung.BT_Exception meldung1))
						throw meldung1;

					DateTime result;
					if(DateTime.TryParse(value, out result))
					{
						m_Stand_DateTime = result;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		/// <summary>
		///  Gibt das Datum im Format 31.12.2008 zurück oder setzt beim Setzen den aktuellen 'DateTime'-Wert in diesem Format. Das Format muss zwingend 'dd.MM.yyyy' sein
		/// </summary>
		/// <remarks>
		///  Wird diese Eigenschaft gesetzt, so wird der momentane Wert einer evtl. anderen Datumseigenschaft überschrieben.
		/// </remarks>
		[XmlIgnore()]
		public System.String Stand_Datum
		{
			get
			{
				System.String result = null;
				
				if (m_Stand_DateTime.HasValue)
				{
					DateTime value = m_Stand_DateTime.Value;

					result = value.ToString("dd.MM.yyyy");
				}
				
				return result;
			}
			set
			{
				// As with ErsterKursTermin_Datum, an unmatched string is ignored without error. A
				// matched but impossible date throws.
				Regex rg = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");

				if ((value != null) && rg.IsMatch(value))
				{
					DateTime result;
					if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
					{
						m_Stand_DateTime = result;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		[XmlIgnore()] 
		private System.Nullable<System.Decimal> m_Wertentwicklung;
		[DataMember()]
		[XmlElement( ElementName="Wertentwicklung", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Decimal> Wertentwicklung
		{
			get { return m_Wertentwicklung; }
			set { m_Wertentwicklung = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Decimal> m_Wertentwicklung1;
		[DataMember()]
		[XmlElement( ElementName="Wertentwicklung1", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Decimal> Wertentwicklung1
		{
			get { return m_Wertentwicklung1; }
			set { m_Wertentwicklung1 = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Decimal> m_Wertentwicklung3;
		[DataMember()]
		[XmlElement( ElementName="Wertentwicklung3", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Decimal> Wertentwicklung3
		{
			get { return m_Wertentwicklung3; }
			set { m_Wertentwicklung3 = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Decimal> m_Wertentwicklung5;
		[DataMember()]
		[XmlElement( ElementName="Wertentwicklung5", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Decimal> Wertentwicklung5
		{
			get { return m_Wertentwicklung5; }
			set { m_Wertentwicklung5 = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Decimal> m_Wertentwicklung10;
		[DataMember()]
		[XmlElement( ElementName="Wertentwicklung10", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Decimal> Wertentwicklung10
		{
			get { return m_Wertentwicklung10; }
			set { m_Wertentwicklung10 = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Decimal> m_Wertentwicklung20;
		[DataMember()]
		[XmlElement( ElementName="Wertentwicklung20", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Decimal> Wertentwicklung20
		{
			get { return m_Wertentwicklung20; }
			set { m_Wertentwicklung20 = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Int32> m_VolatilitaetJahre;
		[DataMember()]
		[XmlElement( ElementName="VolatilitaetJahre", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Int32> VolatilitaetJahre
		{
			get { return m_VolatilitaetJahre; }
			set { m_VolatilitaetJahre = value; }
		}

		[XmlIgnore()] 
		private System.Nullable<System.Int32> m_Fondskostenklasse;
		[DataMember()]
		[XmlElement( ElementName="Fondskostenklasse", Namespace="http://services.versicherer.example/bipro/zendelio-tarifierung", IsNullable=true )]
		public System.Nullable<System.Int32> Fondskostenklasse
		{
			get { return m_Fondskostenklasse; }
			set { m_Fondskostenklasse = value; }
		}

		/// <summary>
		/// Sets fixed sample values on every property except Portfolioart, which stays null. Text,
		/// Depotnummer and Volatilitaet values go through the validating setters, so they must pass
		/// those checks or construction with true throws.
		/// </summary>
		public override void Initialize()
		{
			this.Hoechststandsicherung = 1.99M;
			this.Depotnummer = 1;
			this.Depottext = "Test";
			this.Bezeichnung = "Test";
			this.Rebalancing = false;
			this.Volatilitaet = 1.99M;
			this.Fondsrisikoklasse = 1;
			// The dates are set through the DateTime properties, which skips the string validation
			// and regex paths. Afterwards ErsterKursTermin reads "2000-01-01" and
			// ErsterKursTermin_Datum reads "01.01.2000".
			this.ErsterKursTermin_DateTime = new DateTime(2000, 01, 01);
			this.Depotanlageschwerpunkt = "Test";
			this.Stand_DateTime = new DateTime(2000, 01, 01);
			this.Wertentwicklung = 1.99M;
			this.Wertentwicklung1 = 1.99M;
			this.Wertentwicklung3 = 1.99M;
			this.Wertentwicklung5 = 1.99M;
			this.Wertentwicklung10 = 1.99M;
			this.Wertentwicklung20 = 1.99M;
			this.VolatilitaetJahre = 1;
			this.Fondskostenklasse = 1;
		}
	} // BT_FondsPortfolioErweiterung 
} // SYRIVO.Net.DM.Zendelio.Tarifierung
