/*
 * Holds the BAV data of a BiPRO leben object, with enum choices, two length-limited numbers and a
 * commitment date, plus further values kept in a separate extension object. The Zusagedatum date
 * follows a three-view pattern: a nullable DateTime, an ISO yyyy-MM-dd string for XML and a
 * dd.MM.yyyy string for German input. All XmlIgnore shortcut properties in the extension region
 * read and write through the private BAVErweiterung accessor. That accessor creates the inherited
 * Erweiterung when it is empty, or converts it when it has another type, so even reading a
 * shortcut can create an extension. DurchfuehrungswegMitFinanzierung combines Finanzierungsform
 * and Durchfuehrungsweg into one German label.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Text;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	[Serializable]
	[DataContract()]
	[XmlType(TypeName = "BAV", Namespace = "http://www.bipro.net/namespace/leben")]
	public class BT_BAV : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		#region Attribute, nicht serialisierbar
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg? m_Durchfuehrungsweg;

		
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform? m_Finanzierungsform;

		
		[XmlIgnore()]
		private string m_Gruppenvertragsnummer;

		
		[XmlIgnore()]
		private string m_Firmennummer;

		
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zusageform? m_Zusageform;

		
		/// <summary>
		/// This is the single store behind Zusagedatum_DateTime, Zusagedatum and Zusagedatum_Datum.
		/// </summary>
		[XmlIgnore()]
		private System.DateTime? m_Zusagedatum_DateTime;
		#endregion

		#region Konstruktoren
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		public BT_BAV()
		{}
		
		/// <summary>
		/// _initFlag = true ruft die Methode "Initialize" auf
		/// </summary>
		public BT_BAV(bool _initFlag) : base(_initFlag)
		{
			// Runs after the base constructor has handled the same flag.
			if (_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion
		#region serialisierbare Attribute

		[DataMember()]
		[XmlElement(ElementName = "Durchfuehrungsweg", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg? Durchfuehrungsweg
		{
			get
			{
				return m_Durchfuehrungsweg;
			}
			set
			{
				m_Durchfuehrungsweg = value;
			}
		}

		
		[DataMember()]
		[XmlElement(ElementName = "Finanzierungsform", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform? Finanzierungsform
		{
			get
			{
				return m_Finanzierungsform;
			}
			set
			{
				m_Finanzierungsform = value;
			}
		}

		
		[DataMember()]
		[XmlElement(ElementName = "Gruppenvertragsnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge = "0", MaxLaenge = "25")]
		public string Gruppenvertragsnummer
		{
			get
			{
				return m_Gruppenvertragsnummer;
			}
			set
			{
				// Unchanged and null values skip the check, so null clears the number. Any other
				// value must pass BT_ST_Text025.IsValid, the limit of 25 noted in BT_Valid, or the
				// returned exception is thrown and the field keeps its old value.
				if ((this.m_Gruppenvertragsnummer != value) && (value != null))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception c;
					if (!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text025.IsValid(value, out c))) throw c;
				}
				m_Gruppenvertragsnummer = value;
			}
		}

		
		[DataMember()]
		[XmlElement(ElementName = "Firmennummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge = "0", MaxLaenge = "25")]
		public string Firmennummer
		{
			get
			{
				return m_Firmennummer;
			}
			set
			{
				// Same rule as Gruppenvertragsnummer: one check against BT_ST_Text025, skipped for
				// null or an unchanged value.
				if ((this.m_Firmennummer != value) && (value != null))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception c;
					if (!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text025.IsValid(value, out c))) throw c;
				}
				m_Firmennummer = value;
			}
		}

		
		[DataMember()]
		[XmlElement(ElementName = "Zusageform", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zusageform? Zusageform
		{
			get
			{
				return m_Zusageform;
			}
			set
			{
				m_Zusageform = value;
			}
		}

		#endregion
		#region CSharp-spezifische Attribute

		[XmlIgnore()]
		public System.DateTime? Zusagedatum_DateTime
		{
			get
			{
				return m_Zusagedatum_DateTime;
			}
			set
			{
				m_Zusagedatum_DateTime = value;
			}
		}
		#endregion
		#region serialisierbare CSharp-spezifische Attribute

		[DataMember()]
		[XmlElement(ElementName = "Zusagedatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		public string Zusagedatum
		{
			get
			{
				// Example: a commitment date of 1 January 2000 is serialized as "2000-01-01", and
				// a missing date gives null, so the element is left out.
				if (m_Zusagedatum_DateTime != null)
				{
					return m_Zusagedatum_DateTime.Value.ToString("yyyy-MM-dd");
				}
				return null;
			}
			set
			{
				// Null leaves the stored date as it is.
				if (value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception c;
					if (!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out c))) throw c;
					System.DateTime dt;
					dt = new System.DateTime();
					// Parsed with the current thread culture after the BT_ST_Datum check. A parse
					// failure throws FalschesDatumsFormat.
					if (DateTime.TryParse(value, out dt))
					{
						m_Zusagedatum_DateTime = dt;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		[XmlIgnore()]
		public string Zusagedatum_Datum
		{
			get
			{
				if (m_Zusagedatum_DateTime != null)
				{
					// Example: 1 January 2000 is shown as "01.01.2000".
					return m_Zusagedatum_DateTime.Value.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{
				System.Text.RegularExpressions.Regex regex;
				regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				// Non-matching text and null are ignored without an error.
				if (value != null && regex.IsMatch(value))
				{
					DateTime dt;
					dt = new DateTime();
					// de-DE fixes the day-month order. A pattern match such as 31.02.2000 still
					// fails here and throws.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dt))
					{
						m_Zusagedatum_DateTime = dt;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		#endregion
		#region Abkürzungen Erweiterung

		/// <summary>
		/// Every shortcut below goes through this accessor. It returns the extension as
		/// BT_BAVErweiterung, creating or converting it first when needed.
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Zendelio.Leben.BT_BAVErweiterung BAVErweiterung
		{
			get
			{
				// An empty Erweiterung is filled with a new BT_BAVErweiterung, so even a getter
				// call has this side effect.
				if (this.Erweiterung == null) this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Leben.BT_BAVErweiterung();
				SYRIVO.Net.DM.Zendelio.Leben.BT_BAVErweiterung bavErweiterung;
				bavErweiterung = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Leben.BT_BAVErweiterung;
				if (bavErweiterung == null)
				{
					// An extension of another type is passed to the inherited
					// ErweiterungUmwandeln. The shortcuts then read and write whatever object it
					// returns.
					bavErweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Leben.BT_BAVErweiterung>();
				}
				if (bavErweiterung == null)
				{
					// If conversion also gives null, the error message names the type actually
					// found in Erweiterung.
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name)));
				}
				return bavErweiterung;
			}
		}
		#endregion
		#region Abkürzungen der Erweiterung
		[XmlIgnore()]
		public SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeitereZusageform? WeitereZusageform
		{
			get
			{
				// BAVErweiterung is evaluated again on each get and set, so every access repeats
				// the type check and any conversion.
				return BAVErweiterung.WeitereZusageform;
			}
			set
			{
				BAVErweiterung.WeitereZusageform = value;
			}
		}
		[XmlIgnore()]
		public SYRIVO.Net.DM.Zendelio.Leben.BT_ST_AgBeitrag? VorgabeAgBeitrag
		{
			get
			{
				return BAVErweiterung.VorgabeAgBeitrag;
			}
			set
			{
				BAVErweiterung.VorgabeAgBeitrag = value;
			}
		}
		[XmlIgnore()]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Eigenbeitragsart? VorgabeArtVervielfaeltigung
		{
			get
			{
				return BAVErweiterung.VorgabeArtVervielfaeltigung;
			}
			set
			{
				BAVErweiterung.VorgabeArtVervielfaeltigung = value;
			}
		}
		[XmlIgnore()]
		public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Leben.BT_GeleisteterBavBeitrag> GeleisteterBavBeitrag
		{
			get
			{
				return BAVErweiterung.GeleisteterBavBeitrag;
			}
			set
			{
				BAVErweiterung.GeleisteterBavBeitrag = value;
			}
		}
		[XmlIgnore()]
		public SYRIVO.Net.DM.Zendelio.Leben.BT_Wertkonto Wertkonto
		{
			get
			{
				return BAVErweiterung.Wertkonto;
			}
			set
			{
				BAVErweiterung.Wertkonto = value;
			}
		}
		[XmlIgnore()]
		public SYRIVO.Net.DM.Zendelio.Leben.BT_Zusage Zusage
		{
			get
			{
				return BAVErweiterung.Zusage;
			}
			set
			{
				BAVErweiterung.Zusage = value;
			}
		}
        #endregion

		#region Methoden

		/// <summary>
		/// Both numbers pass through their validating setters, and "Test" is within the
		/// 25-character limit. The enum fields stay null.
		/// </summary>
		public override void Initialize()
		{
			this.Gruppenvertragsnummer = "Test";
			this.Firmennummer = "Test";
			this.Zusagedatum_DateTime = new DateTime(2000, 1, 1);
		}

		/// <summary>
		/// Builds a label from an optional adjective taken from Finanzierungsform, then the
		/// Durchfuehrungsweg name, then an optional trailing phrase. Enum values appear as their
		/// member names via ToString.
		/// </summary>
		public string DurchfuehrungswegMitFinanzierung()
		{
			System.Text.StringBuilder sb = null;
			// Only these two financing forms open the label. Comparisons with a null
			// Finanzierungsform are false, so null adds nothing here.
			if ( this.Finanzierungsform == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform.Arbeitgeberfinanziert
				|| this.Finanzierungsform == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform.Mischfinanziert)
			{
				sb = new System.Text.StringBuilder(this.Finanzierungsform.Value.ToString());
			}
			if (this.Durchfuehrungsweg == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg.Direktversicherung
				|| this.Durchfuehrungsweg == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg.Pensionskasse
				|| this.Durchfuehrungsweg == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg.Pensionszusage)
			{
				// When a financing form came first, "e " gives it an adjective ending:
				// Arbeitgeberfinanziert with Direktversicherung becomes "Arbeitgeberfinanzierte
				// Direktversicherung". Without one, only the way's name is written.
				if (sb == null) sb = new System.Text.StringBuilder();
				else sb.Append("e ");
				sb.Append(this.Durchfuehrungsweg.Value.ToString());
			}
			else if (this.Durchfuehrungsweg == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg.Pensionsfonds)
			{
				if (sb == null) sb = new System.Text.StringBuilder();
				else sb.Append("er ");
				sb.Append(this.Durchfuehrungsweg.Value.ToString());
			}
			else if (this.Durchfuehrungsweg == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
			{
				if (sb == null) sb = new System.Text.StringBuilder();
				else sb.Append("e ");
				// A literal with ü is written rather than the enum member name.
				sb.Append("Unterstützungskasse");
			}

			// Entgeldumwandlung, the enum spelling, only adds a trailing phrase: with
			// Direktversicherung the result is "Direktversicherung durch Entgeltumwandlung". If no
			// way matched before, the builder is created empty and the method returns an empty
			// string.
			if (this.Finanzierungsform == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform.Entgeldumwandlung)
			{
				if (sb == null) sb = new System.Text.StringBuilder();
				else sb.Append(" durch Entgeltumwandlung");
			}
			// Null comes back only when no branch above created the builder, for example when both
			// enum values are null.
			if (sb != null) return sb.ToString();
			return null;
		}
		#endregion
	}
}
