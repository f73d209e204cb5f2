/*
 * Holds one prior or parallel insurance contract for the BiPRO tarifierung XML namespace. Its
 * fields are a type, a reason for leaving with its date, a line of business, contract numbers, an
 * insurer, a policyholder, sales products and a rejection reason. The leaving date is stored once
 * as a nullable DateTime. It is exposed as that DateTime, as a yyyy-MM-dd string for XML, and as a
 * dd.MM.yyyy string, and each string setter parses and validates its input before storing it. The
 * rejection reason is checked as text of up to 1000 characters. The remaining XML-ignored
 * properties forward to an extension object that is created or converted on first access.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Zendelio.Tarifierung;

using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	/// <summary>
	/// Only the public properties below are mapped to XML, because the backing fields are marked
	/// XmlIgnore. The XmlType name and namespace fix the serialized type name.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
	[Serializable]
	[DataContractAttribute()]
	[XmlTypeAttribute(TypeName = "VorNebenVersicherung", Namespace = "http://www.bipro.net/namespace/tarifierung")]
	public class BT_VorNebenVersicherung : BT_Objekt
	{
		[XmlIgnoreAttribute()]
		private BT_ST_Fremdversicherungsart? m_ArtID;
		[XmlIgnoreAttribute()]
		private BT_ST_Abgangsgrund? m_Abgangsgrund;
		/// <summary>
		/// Single store for the leaving date. Abgangsdatum, Abgangsdatum_Datum and
		/// Abgangsdatum_DateTime all read from it, and all three write to it.
		/// </summary>
		[XmlIgnoreAttribute()]
		private DateTime? m_Abgangsdatum_DateTime;
		[XmlIgnoreAttribute()]
		private BT_ST_Sparte? m_Sparte;
		[XmlIgnoreAttribute()]
		private BT_List<BT_Vertragsnummer> m_Vertragsnummer;
		[XmlIgnoreAttribute()]
		private BT_Versicherungsunternehmen m_Versicherungsunternehmen;
		[XmlIgnoreAttribute()]
		private BT_Versicherungsnehmer m_Versicherungsnehmer;
		[XmlIgnoreAttribute()]
		private BT_List<BT_Verkaufsprodukt> m_Verkaufsprodukt;
		/// <summary>
		/// Holds null until the setter or Initialize assigns a value.
		/// </summary>
		[XmlIgnoreAttribute()]
		private string m_Ablehnungsgrund;

		#region Construction and Initializing methods

		/// <summary>
		/// Leaves all fields at their defaults, so lists and the date stay null until they are set
		/// or read.
		/// </summary>
		public BT_VorNebenVersicherung()
		: base()
		{
		}

		/// <summary>
		/// When the flag is true, Initialize runs after the base constructor and fills in a date, a
		/// text and child objects.
		/// </summary>
		public BT_VorNebenVersicherung(bool _initFlag)
		: base(_initFlag)
		{
			if(_initFlag)
				this.Initialize();
		}

		#endregion // Construction and Initializing methods

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_Fremdversicherungsart? ArtID
		{
			set
			{
				this.m_ArtID = value;
			}
			get
			{
				return this.m_ArtID;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Abgangsgrund", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_Abgangsgrund? Abgangsgrund
		{
			set
			{
				this.m_Abgangsgrund = value;
			}
			get
			{
				return this.m_Abgangsgrund;
			}
		}

		/// <summary>
		/// Kept out of XML. The serialized form of this date is the Abgangsdatum string property,
		/// which writes to and reads from the same field.
		/// </summary>
		[XmlIgnoreAttribute()]
		public DateTime? Abgangsdatum_DateTime
		{
			set
			{
				this.m_Abgangsdatum_DateTime = value;
			}
			get { return this.m_Abgangsdatum_DateTime; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Abgangsdatum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public String Abgangsdatum
		{
			// Null is ignored and leaves the stored date unchanged, so the date cannot be cleared
			// through this string. A non-null value must first pass BT_ST_Datum.IsValid, whose
			// exception is rethrown as is. After that it must parse as a date, or a BT_Exception
			// with FalschesDatumsFormat is thrown. Nothing is stored when either step fails.
			set
			{
				if(value != null)
				{
					BT_Exception exc;
					if(BT_ST_Datum.IsValid(value, out exc) == false)
						throw exc;
					DateTime myDate = new DateTime();
					// TryParse here uses the current thread culture. Because the earlier check
					// accepted the value, only parsing decides what DateTime is stored, including
					// any time part in the text.
					if(DateTime.TryParse(value, out myDate))
						Abgangsdatum_DateTime = myDate;
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			}
			get
			{
				// Formats the stored date without its time part. For example, the date set by
				// Initialize reads back as "2000-01-01". With no date stored, the getter returns
				// null and the element is left out of the XML.
				if(m_Abgangsdatum_DateTime != null)
				{
					return ((DateTime)this.m_Abgangsdatum_DateTime).ToString("yyyy-MM-dd");
				}
				else
					return null;
			}
		}

		[XmlIgnoreAttribute()]
		public String Abgangsdatum_Datum
		{
			// Accepts day-first text such as "31.12.2020". Text that does not match the pattern, or
			// null, is ignored and leaves the date unchanged. Text that matches but fails to parse
			// with the German culture throws.
			set
			{
				// The pattern is not anchored and its dots match any character. Any text that
				// contains a run such as "31.12.2020" or "31-12-2020" therefore passes this gate,
				// and the de-DE parse below decides the result.
				Regex dateFormatRegex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				// Null or non-matching text skips the whole block silently, so the stored date
				// keeps its previous value and no error is raised.
				if(value != null && dateFormatRegex.IsMatch(value))
				{
					DateTime myDate = new DateTime();
					// Parsing with de-DE reads day before month. For example, "05.03.2021" becomes
					// 5 March 2021, not 3 May.
					if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out myDate))
						Abgangsdatum_DateTime = myDate;
					else
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			}
			get
			{
				// Returns day-first text such as "01.01.2000" for the Initialize date. The dots in
				// the format string are literal, so the output does not depend on the current
				// culture's date separator.
				if(m_Abgangsdatum_DateTime != null)
				{
					return ((DateTime)this.m_Abgangsdatum_DateTime).ToString(@"dd.MM.yyyy");
				}
				else
					return null;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Sparte", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_Sparte? Sparte
		{
			set
			{
				this.m_Sparte = value;
			}
			get
			{
				return this.m_Sparte;
			}
		}

		/// <summary>
		/// Plain setter with a lazy getter. A read never returns null, because the first read
		/// stores a new empty list that callers can add to directly.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Vertragsnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_List<BT_Vertragsnummer> Vertragsnummer
		{
			set
			{
				this.m_Vertragsnummer = value;
			}
			get
			{
				if(this.m_Vertragsnummer == null)
				{
					this.m_Vertragsnummer = new BT_List<BT_Vertragsnummer>();
				}
				return this.m_Vertragsnummer;
			}
		}

		/// <summary>
		/// No lazy creation here, unlike the list properties. Versicherungsunternehmen and
		/// Versicherungsnehmer can be null, and with IsNullable = false a null is left out of the
		/// XML.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Versicherungsunternehmen", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_Versicherungsunternehmen Versicherungsunternehmen
		{
			set
			{
				this.m_Versicherungsunternehmen = value;
			}
			get
			{
				return this.m_Versicherungsunternehmen;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Versicherungsnehmer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_Versicherungsnehmer Versicherungsnehmer
		{
			set
			{
				this.m_Versicherungsnehmer = value;
			}
			get
			{
				return this.m_Versicherungsnehmer;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Verkaufsprodukt", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		public BT_List<BT_Verkaufsprodukt> Verkaufsprodukt
		{
			set
			{
				this.m_Verkaufsprodukt = value;
			}
			get
			{
				if(this.m_Verkaufsprodukt == null)
				{
					this.m_Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>();
				}
				return this.m_Verkaufsprodukt;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "value")]
		[DataMemberAttribute(), XmlElementAttribute(ElementName = "Ablehnungsgrund", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		[BT_Valid(MaxLaenge = "1000", MinLaenge = "0")]
		public String Ablehnungsgrund
		{
			set
			{
				BT_Exception exc;
				// Validation is skipped when the value is null or equal to the current one. A null
				// therefore always clears the field, and re-assigning the same text never throws.
				// Any other value must pass BT_ST_Text1000.IsValid, and its exception is rethrown,
				// leaving the old value in place.
				if(m_Ablehnungsgrund != value && value != null && !BT_ST_Text1000.IsValid(value, out exc))
					throw exc;
				this.m_Ablehnungsgrund = value;
			}
			get
			{
				return this.m_Ablehnungsgrund;
			}
		}

		#region Erweiterungen

		/// <summary>
		/// Resolves the typed extension in this order: create it when the slot is empty, cast the
		/// stored object, then convert it with ErweiterungUmwandeln. A converted result is not
		/// stored back. If no usable extension results, a BT_Exception naming the stored type is
		/// thrown, so every extension get or set can throw.
		/// </summary>
		[XmlIgnoreAttribute()]
		private BT_VorNebenVersicherungErweiterung VorNebenVersicherungErweiterung
		{
			get
			{
				if(this.Erweiterung == null)
				{
					this.Erweiterung = new BT_VorNebenVersicherungErweiterung();
				}
				var erweiterung = this.Erweiterung as BT_VorNebenVersicherungErweiterung;
				if(erweiterung == null)
				{
					erweiterung = ErweiterungUmwandeln<BT_VorNebenVersicherungErweiterung>();
				}
				if(erweiterung == null)
				{
					BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
					// Erweiterung is non-null at this point, because the first branch fills an
					// empty slot.
					string hinweisText = String.Format(Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
					throw new BT_Exception(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, hinweisText));
				}
				return erweiterung;
			}
		}

		/// <summary>
		/// KBU_VSSU - Versicherungssumme in EUR (Kapitalbausteine)
		/// </summary>
		[XmlIgnoreAttribute()]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public Decimal? KBU_VSSU
		{
			// MaxNachkommastellen and MaxWert are BT_Valid metadata only. This setter forwards the
			// value to the extension without checking decimals or range here. VSSU below follows
			// the same rule.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.KBU_VSSU = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.KBU_VSSU; }
		}

		/// <summary>
		/// VSSU - Versicherungssumme in EUR (Risikoversicherung)
		/// </summary>
		[XmlIgnoreAttribute()]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public Decimal? VSSU
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.VSSU = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.VSSU; }
		}

		/// <summary>
		/// Versicherung gekündigt
		/// </summary>
		[XmlIgnoreAttribute()]
		[BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
		public System.String GekuendigtZum
		{
			// The pattern metadata expects text shaped like 2024-01-31. This string and the
			// _DateTime and _Datum variants below forward separately to same-named members of the
			// extension, unlike Abgangsdatum, whose three views share one field in this class.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.GekuendigtZum = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.GekuendigtZum; }
		}

		[XmlIgnoreAttribute()]
		public System.DateTime? GekuendigtZum_DateTime
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.GekuendigtZum_DateTime = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.GekuendigtZum_DateTime; }
		}

		[XmlIgnoreAttribute()]
		public string GekuendigtZum_Datum
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.GekuendigtZum_Datum = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.GekuendigtZum_Datum; }
		}

		/// <summary>
		/// Versicherungsablauf
		/// </summary>
		[XmlIgnoreAttribute()]
		[BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
		public System.String Versicherungsablauf
		{
			// Forwards like GekuendigtZum. The string, _DateTime and _Datum forms each map to the
			// extension member of the same name.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.Versicherungsablauf = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.Versicherungsablauf; }
		}

		[XmlIgnoreAttribute()]
		public System.DateTime? Versicherungsablauf_DateTime
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.Versicherungsablauf_DateTime = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.Versicherungsablauf_DateTime; }
		}

		[XmlIgnoreAttribute()]
		public string Versicherungsablauf_Datum
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.Versicherungsablauf_Datum = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.Versicherungsablauf_Datum; }
		}

		/// <summary>
		/// Vorvertragsstatus
		/// </summary>
		[XmlIgnoreAttribute()]
		public BT_ST_Vertragsstatus? Vorvertragsstatus
		{
			// Like every extension property, even a read creates the extension if the slot is
			// still empty.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.Vorvertragsstatus = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.Vorvertragsstatus; }
		}

		/// <summary>
		/// Bestandsauszugsdatum
		/// </summary>
		[XmlIgnoreAttribute()]
		[BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
		public System.String BestandsauszugDatum
		{
			// Same forwarding arrangement as the other extension dates. The yyyy-MM-dd pattern is
			// BT_Valid metadata and is not checked in this class.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.BestandsauszugDatum = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.BestandsauszugDatum; }
		}

		[XmlIgnoreAttribute()]
		public System.DateTime? BestandsauszugDatum_DateTime
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.BestandsauszugDatum_DateTime = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.BestandsauszugDatum_DateTime; }
		}

		[XmlIgnoreAttribute()]
		public string BestandsauszugDatum_Datum
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.BestandsauszugDatum_Datum = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.BestandsauszugDatum_Datum; }
		}

		/// <summary>
		/// Beschreibung der Vorsorgezwecke
		/// </summary>
		[XmlIgnoreAttribute()]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public String BeschreibungZweck
		{
			// MaxLaenge "255" is declared as metadata only. The text is passed to the extension
			// without a length check in this accessor.
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.BeschreibungZweck = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.BeschreibungZweck; }
		}

		/// <summary>
		/// Gekündigt von
		/// </summary>
		[XmlIgnoreAttribute()]
		public BT_GekuendigtVon GekuendigtVon
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			set { VorNebenVersicherungErweiterung.GekuendigtVon = value; }
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:Do not call overridable methods in constructors", Justification="Method reference - cannot be marked static")]
			get { return VorNebenVersicherungErweiterung.GekuendigtVon; }
		}

		#endregion // Erweiterungen

		#region BT_Objekt Members

		/// <summary>
		/// Setzt das Object auf Initialwerte.
		///</summary>
		public override void Initialize()
		{
			// Sets the leaving date directly as a DateTime, which bypasses the string parsers.
			// ArtID, Abgangsgrund, Sparte and all extension values are left as they were.
			this.Abgangsdatum_DateTime = new DateTime(2000, 1, 1);
			// Goes through the Ablehnungsgrund setter, so the value is validated as Text1000 text.
			this.Ablehnungsgrund = "Test";
			// Child objects are created with their own init flag set, so each one fills its own
			// defaults.
			this.Versicherungsnehmer = new BT_Versicherungsnehmer(true);
			this.Versicherungsunternehmen = new BT_Versicherungsunternehmen(true);
			// Each list is replaced by a new one, not appended to, and then ends up with exactly
			// one initialized element.
			this.Vertragsnummer = new BT_List<BT_Vertragsnummer>();
			this.Vertragsnummer.Add(new BT_Vertragsnummer(true));
			this.Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>();
			this.Verkaufsprodukt.Add(new BT_Verkaufsprodukt(true));
		}

		#endregion
	}
}
