using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
namespace SYRIVO.Net.DM.Bipro.Fahrzeug
{
	#region XML-Datentyp Kennzeichen

	/// <summary>
	/// Datenverpackung für den Datentyp Kennzeichen
	/// </summary> 
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Kennzeichen", Namespace = "http://www.bipro.net/namespace/fahrzeug")]
	public class BT_Kennzeichen : BT_Objekt
	{
		#region Felder

		/// <summary>
		/// interne Variable für Schnittstelle AmtlichesKennzeichen
		/// </summary>
		[XmlIgnore]
		private string m_AmtlichesKennzeichen;

		/// <summary>
		/// interne Variable für Schnittstelle DatumKennzeichenGueltigBis(DateTime)
		/// </summary>
		[XmlIgnore]
		private DateTime? m_DatumKennzeichenGueltigBis_DateTime;

		/// <summary>
		/// interne Variable für Schnittstelle AblauftageKurzzeitkennzeichen
		/// </summary>
		[XmlIgnore]
		private int? m_AblauftageKurzzeitkennzeichen;

		/// <summary>
		/// interne Variable für Schnittstelle BetriebszeitraumVon
		/// </summary>
		[XmlIgnore]
		private BT_ST_Monat? m_BetriebszeitraumVon;

		/// <summary>
		/// interne Variable für Schnittstelle BetriebszeitraumBis
		/// </summary>
		[XmlIgnore]
		private BT_ST_Monat? m_BetriebszeitraumBis;

		/// <summary>
		/// interne Variable für Schnittstelle Zulassungsbezirksnummer
		/// </summary>
		[XmlIgnore]
		private string m_Zulassungsbezirksnummer;
		
		/// <summary>
		/// interne Variable für Schnittstelle RegioPostleitzahl
		/// </summary>
		[XmlIgnore]
		private string m_RegioPostleitzahl;

		/// <summary>
		/// interne Variable für Schnittstelle RegioOrt
		/// </summary>
		[XmlIgnore]
		private string m_RegioOrt;

		/// <summary>
		/// interne Variable für Schnittstelle Kennzeichenart
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_Kennzeichenart> m_Kennzeichenart;

		#endregion

		#region Konstruktoren
		
		/// <summary>
		/// Empty constructor for Kennzeichen - nothing todo
		/// </summary>	
		public BT_Kennzeichen() : base()
		{
		}

		/// <summary>
		/// Initialisierender Konstruktor für Kennzeichen
		/// </summary>	 
		public BT_Kennzeichen(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
			  Initialize();
			}
		}

		#endregion

		#region Eigenschaften

		/// <summary>
		/// Wert AmtlichesKennzeichen
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "AmtlichesKennzeichen", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		[BT_Valid(MaxLaenge="12", MinLaenge="0")]
		public string AmtlichesKennzeichen
		{
			get { return m_AmtlichesKennzeichen; }
			set
			{
				BT_Exception _exception;
				// A null or unchanged plate skips the format check, so clearing always succeeds; a
				// rejected plate throws before assignment and the previous value stays.
				if (m_AmtlichesKennzeichen != value && value != null)
				{
					if (!BT_ST_AmtlichesKennzeichen.IsValid(value, out _exception))
						throw _exception;
				}
				m_AmtlichesKennzeichen = value;
			}
		}

		/// <summary>
		/// Wert DatumKennzeichenGueltigBis (DateTime)
		/// </summary>
		[XmlIgnore]
		public DateTime? DatumKennzeichenGueltigBis_DateTime
		{
			get { return m_DatumKennzeichenGueltigBis_DateTime; }
			set { m_DatumKennzeichenGueltigBis_DateTime = value; }
		}

		/// <summary>
		/// Wert DatumKennzeichenGueltigBis
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "DatumKennzeichenGueltigBis", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public string DatumKennzeichenGueltigBis
		{
			get 
			{
				// The XML element is produced from the DateTime field in ISO form, e.g. 1 January
				// 2000 is written as "2000-01-01"; with no date the element gets null.
				if (m_DatumKennzeichenGueltigBis_DateTime.HasValue)
				{
					DateTime _value = (DateTime)m_DatumKennzeichenGueltigBis_DateTime;
					return _value.ToString("yyyy-MM-dd");
				}
				else
					return null;
			}
			set
			{
				// A null value is ignored rather than clearing the date, so deserializing a
				// missing element keeps whatever was set before.
				if (value != null)
				{
					BT_Exception _exception;
					if (!BT_ST_Datum.IsValid(value, out _exception))
						throw _exception;
					DateTime _value = new DateTime();
					// The format check above comes first; TryParse then uses the current culture,
					// and a string it cannot read throws the date format error instead of leaving
					// the old date unchanged silently.
					if (DateTime.TryParse(value, out _value))
						m_DatumKennzeichenGueltigBis_DateTime = _value;
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			}
		}
		
		/// <summary>
		/// Wert DatumKennzeichenGueltigBis_Datum
		/// </summary>
		[XmlIgnore]
		public string DatumKennzeichenGueltigBis_Datum
		{
			// German display form of the same stored date, e.g. 1 January 2000 becomes
			// "01.01.2000"; both string views always agree because they share one DateTime field.
			get
			{
				if (m_DatumKennzeichenGueltigBis_DateTime.HasValue)
				{
					DateTime _value = (DateTime)m_DatumKennzeichenGueltigBis_DateTime;
					return _value.ToString("dd.MM.yyyy");
				}
				else
					return null;
			}
			set
			{
				// The dots in the pattern are unescaped, so any separator character matches, and
				// the match is unanchored, so a longer string containing such a date also passes.
				// A string that does not match is ignored without error, and so is a null value.
				Regex _regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if (value != null && _regex.IsMatch(value))
				{
					DateTime _value = new DateTime();
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _value))
						m_DatumKennzeichenGueltigBis_DateTime = _value;
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			}
		}

		/// <summary>
		/// Wert AblauftageKurzzeitkennzeichen
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "AblauftageKurzzeitkennzeichen", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public int? AblauftageKurzzeitkennzeichen
		{
			get { return m_AblauftageKurzzeitkennzeichen; }
			set { m_AblauftageKurzzeitkennzeichen = value; }
		}

		/// <summary>
		/// Wert BetriebszeitraumVon
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "BetriebszeitraumVon", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public BT_ST_Monat? BetriebszeitraumVon
		{
			get { return m_BetriebszeitraumVon; }
			set { m_BetriebszeitraumVon = value; }
		}

		/// <summary>
		/// Wert BetriebszeitraumBis
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "BetriebszeitraumBis", IsNullable = true, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		public BT_ST_Monat? BetriebszeitraumBis
		{
			get { return m_BetriebszeitraumBis; }
			set { m_BetriebszeitraumBis = value; }
		}

		/// <summary>
		/// Wert Zulassungsbezirksnummer
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Zulassungsbezirksnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		[BT_Valid(MaxLaenge="4", MinLaenge="0")]
		public string Zulassungsbezirksnummer
		{
			get { return m_Zulassungsbezirksnummer; }
			set
			{
				BT_Exception _exception;
				// Null and unchanged values skip the district number check; a failure throws
				// before the field changes.
				if (m_Zulassungsbezirksnummer != value && value != null)
				{
					if (!BT_ST_Zulassungsbezirksnummer.IsValid(value, out _exception))
						throw _exception;
				}
				m_Zulassungsbezirksnummer = value;
			}
		}
		
		/// <summary>
		/// Wert RegioPostleitzahl
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "RegioPostleitzahl", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		[BT_Valid(MaxLaenge="6", MinLaenge="0")]
		public string RegioPostleitzahl
		{
			get { return m_RegioPostleitzahl; }
			set
			{
				BT_Exception _exception;
				// Postal code check runs only for a new non-null value and throws before
				// assignment on failure.
				if (m_RegioPostleitzahl != value && value != null)
				{
					if (!BT_ST_Postleitzahl.IsValid(value, out _exception))
						throw _exception;
				}
				m_RegioPostleitzahl = value;
			}
		}

		/// <summary>
		/// Wert RegioOrt
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "RegioOrt", IsNullable = false, Namespace = "http://www.bipro.net/namespace/fahrzeug")]
		[BT_Valid(MaxLaenge="30", MinLaenge="0")]
		public string RegioOrt
		{
			get { return m_RegioOrt; }
			set
			{
				BT_Exception _exception;
				// Place name is checked against the 30-character text type only when it changes to
				// a non-null value.
				if (m_RegioOrt != value && value != null)
				{
					if (!BT_ST_Text030.IsValid(value, out _exception))
						throw _exception;
				}
				m_RegioOrt = value;
			}
		}

		/// <summary>
		/// Wert Kennzeichenart
		/// </summary>
		[DataMember]
		[XmlElement(ElementName = "Kennzeichenart", Namespace = "http://www.bipro.net/namespace/fahrzeug", IsNullable = false)]
		public BT_List<BT_Kennzeichenart> Kennzeichenart
		{
			get
			{
				// Created lazily like Nutzerkreis, so the getter never returns null even after a
				// null has been assigned.
				if (m_Kennzeichenart == null)
					m_Kennzeichenart = new BT_List<BT_Kennzeichenart>();
				return m_Kennzeichenart;
			}
			set { m_Kennzeichenart = value; }
		}

		#region Schnittstelle KennzeichenErweiterung
		/// <summary>
		/// interne Variable für Schnittstelle KennzeichenErweiterung
		/// </summary>
		[XmlIgnore]
		private BT_KennzeichenErweiterung KennzeichenErweiterung
		{
			// Getting this property may create or convert the base Erweiterung, replacing an
			// extension of another type with a clone of this type.
			get
			{
				// Erweiterung angelegt?
				if (this.Erweiterung == null)
				{
					this.Erweiterung = new BT_KennzeichenErweiterung();
				}
				BT_KennzeichenErweiterung ErweiterungTemp = this.Erweiterung as BT_KennzeichenErweiterung;
				// Erweiterung ist falsch?
				if (ErweiterungTemp == null)
				{
					// Beispiel für Klon-Fall
					ErweiterungTemp = ErweiterungUmwandeln<BT_KennzeichenErweiterung>();
				}
				// The clone failed; the message reports the type still in Erweiterung, which a failed
				// conversion leaves unchanged.
				if (ErweiterungTemp == null)
				{
					BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
					string strMeldung = string.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					throw new BT_Exception(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, strMeldung));
				}
				return ErweiterungTemp;
			}
		}
		#endregion

		#region Schnittstelle AmtlichesKennzeichenNichtBekannt
		/// <summary>
		/// Schnittstelle AmtlichesKennzeichenNichtBekannt
		/// </summary>
		[XmlIgnore]
		public bool? AmtlichesKennzeichenNichtBekannt
		{
			get
			{
				return this.KennzeichenErweiterung.AmtlichesKennzeichenNichtBekannt;
			}
			set
			{
				KennzeichenErweiterung.AmtlichesKennzeichenNichtBekannt = value;
			}
			
		}
		#endregion
		#region ZugriffVDA
		#endregion

		#region ZugriffVU_GUID_BSSD
		#endregion
		#endregion

		public override void Initialize()
		{
			// Placeholder values must pass each setter's validation, or constructing with the flag
			// throws; the date goes straight into the DateTime field and so bypasses the string
			// checks.
			this.AmtlichesKennzeichen = "Test";
			this.DatumKennzeichenGueltigBis_DateTime = new DateTime(2000, 1, 1);
			this.AblauftageKurzzeitkennzeichen = 1;
			this.Zulassungsbezirksnummer = "Test";
			this.RegioPostleitzahl = "Test";
			this.RegioOrt = "Test";
			// A fresh list with one initialised Kennzeichenart replaces any existing entries, so
			// the seeded object always holds exactly one plate type.
			this.Kennzeichenart = new BT_List<BT_Kennzeichenart>();
			this.Kennzeichenart.Add(new BT_Kennzeichenart(true));
		} 
	} 
	#endregion
}
