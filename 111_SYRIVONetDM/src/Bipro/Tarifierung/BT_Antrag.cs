/*
 * Holds one insurance application record and maps it to XML and data contracts in the tarifierung
 * namespace, building on the inherited BT_TAA members. Each date is stored once as a nullable
 * DateTime and exposed three ways: the raw value, an ISO "yyyy-MM-dd" string that serializes, and
 * a "dd.MM.yyyy" display string, with both string setters parsing back into the same field.
 * Length-limited text setters run a BT_ST_Text validator and throw its BT_Exception before
 * storing. A second group of properties is not serialized as elements here; it forwards to an
 * extension object reached through the private AntragErweiterung property, which creates or
 * converts the inherited Erweiterung on first use. Helper methods classify the signature procedure
 * and map free-text labels to enum values.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Linq;
using System.Text.RegularExpressions;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	/// <summary> Antrag. </summary>
	[Serializable]
	[DataContract]
	[XmlType (TypeName = "Antrag", Namespace="http://www.bipro.net/namespace/tarifierung")]
	public class BT_Antrag : BT_TAA
	{
		#region private Member

		/// <summary> Hauptfälligkeit. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private DateTime? m_Hauptfaelligkeit_DateTime;

		/// <summary> Aktionskennzeichen. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private string m_Aktionskennzeichen;

		/// <summary> Antragsdatum. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private DateTime? m_Antragsdatum_DateTime;

		/// <summary> BedingungenZurKenntnisGenommen. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private bool? m_BedingungenZurKenntnisGenommen;

		/// <summary> TelefonwerbungErwuenscht. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private bool? m_TelefonwerbungErwuenscht;

		/// <summary> MailwerbungErwuenscht. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private bool? m_MailwerbungErwuenscht;

		/// <summary> Besondere Vereinbarungen. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private string m_BesondereVereinbarungen;

		/// <summary> AktenzeichenVM. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private string m_AktenzeichenVM;

		/// <summary> AktenzeichenVN. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private string m_AktenzeichenVN;

		/// <summary> EinwilligungInformationsanfrage. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private bool? m_EinwilligungInformationsanfrage;

		/// <summary> VVGBeratungsverzicht. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private bool? m_VVGBeratungsverzicht;

		/// <summary> AntragUnterschrieben. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private bool? m_AntragUnterschrieben;

		/// <summary> ZustimmungFinanzdienstleister. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private bool? m_ZustimmungFinanzdienstleister;

		/// <summary> DatenschutzerklaerungUnterschrieben. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private bool? m_DatenschutzerklaerungUnterschrieben;

		/// <summary> Abschlussmodell. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_ST_Abschlussmodell? m_Abschlussmodell;

		/// <summary> ArtDerBeratung. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_ST_ArtDerBeratung? m_ArtDerBeratung;

		/// <summary> BedingungUebergabeform. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_ST_BedingungUebergabeform? m_BedingungUebergabeform;

		/// <summary> Unterschriftsverfahren. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_ST_Unterschriftsverfahren? m_Unterschriftsverfahren;

		/// <summary> DatenschutzerklaerungKenntnisnahme. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_ST_DatenschutzerklaerungKenntnisnahme? m_DatenschutzerklaerungKenntnisnahme;

		/// <summary> Antragsart. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_ST_Antragsart? m_Antragsart;

		/// <summary> Vertragsnummer. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_Vertragsnummer m_Vertragsnummer;

		/// <summary> ZusaetzlicheAntragsdaten. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_List<BT_ZusaetzlicheAntragsdaten> m_ZusaetzlicheAntragsdaten;

		/// <summary> Beitragszahler. </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_Beitragszahler m_Beitragszahler;

		#endregion private Member


		#region Konstruktor

		/// <summary> Initialisiert eine neue Instanz der <see cref="BT_Antrag"/> Klasse. </summary>
		public BT_Antrag()
			: base()
		{
		}

		/// <summary> Initialisiert eine neue Instanz der <see cref="BT_Antrag"/> Klasse. </summary>
		/// <param name="_initFlag">Initialisierung?</param>
		public BT_Antrag(bool _initFlag)
			: base(_initFlag)
		{
			// The base constructor has already received the same flag; when it is set, Initialize
			// is then called here to fill this class's fields with sample values.
			if (_initFlag)
			{
				this.Initialize();
			}
		}

		#endregion Konstruktor

		#region Properties

		/// <summary> Gets or sets the Hauptfälligkeit. </summary>
		[System.Xml.Serialization.XmlIgnore]
		public DateTime? Hauptfaelligkeit_DateTime
		{
			// The raw date is assigned without any check, and both string views read this field,
			// so a value set here shows up in both formats at once.
			get { return m_Hauptfaelligkeit_DateTime; }
			set { m_Hauptfaelligkeit_DateTime = value; }
		}

		/// <summary> Gets or sets the Hauptfälligkeit. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="Hauptfaelligkeit", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public string Hauptfaelligkeit
		{
			// The time of day is dropped when formatting, so 2024-03-01 14:30 serializes as
			// "2024-03-01". An unset date returns null, and with IsNullable=false the
			// XmlSerializer then omits the element.
			get { return m_Hauptfaelligkeit_DateTime.HasValue ? m_Hauptfaelligkeit_DateTime.Value.ToString("yyyy-MM-dd") : null; }
			// A null value is ignored and keeps the stored date, so this setter cannot clear the
			// field; clearing has to go through Hauptfaelligkeit_DateTime.
			set {
				// ST_Datum
				if (value != null)
				{
				    BT_Exception exception;
				    // Validation runs in two stages: BT_ST_Datum checks the string first, and only
				    // a string it accepts is handed to DateTime.TryParse.
				    if (BT_ST_Datum.IsValid(value, out exception))
				    {
				        DateTime tmpValue = new DateTime();
				        // This parse uses the current thread culture, unlike
				        // Hauptfaelligkeit_Datum, which fixes de-DE; the field is written only
				        // after both stages succeed.
				        if (DateTime.TryParse(value, out tmpValue))
				        {
				            this.m_Hauptfaelligkeit_DateTime = tmpValue;
				        }
				        else
				        {
				            // Reached when BT_ST_Datum accepted the string but TryParse could not
				            // read it; the message text comes from the FalschesDatumsFormat
				            // resource through the singleton message factory.
				            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				        }
				    }
                    else
                    {
                        // The validator's own exception is rethrown unchanged, so the caller sees
                        // its message rather than FalschesDatumsFormat; the stored date is left as
                        // it was.
                        throw exception;
                    }
				}
			}
		}


		/// <summary> Gets or sets the Hauptfälligkeit als Datum. </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Hauptfaelligkeit_Datum
		{
			// Display form of the same field, for example 2024-03-01 becomes "01.03.2024", and an
			// unset date gives null.
			get { return m_Hauptfaelligkeit_DateTime.HasValue ? m_Hauptfaelligkeit_DateTime.Value.ToString("dd.MM.yyyy") : null; }
			set
			{
				// The pattern wants two digits, any single character, two digits, any single
				// character and four digits, and IsMatch looks for that sequence anywhere in the
				// string.
				Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				// A non-matching string or null is silently ignored and keeps the previous date.
				if (value != null && r.IsMatch(value))
				{
					DateTime tmpValue = new DateTime();
					// Parsed with the German culture, so "01.03.2024" reads as day-month whatever
					// the current culture is.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tmpValue))
					{
						this.m_Hauptfaelligkeit_DateTime = tmpValue;
					}
					else
					{
						// The pattern only limits the digit ranges, so "31.02.2024" matches it but
						// fails TryParse and ends here with a BT_Exception instead of being
						// skipped silently.
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		/// <summary> Gets or sets the Aktionskennzeichen. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="Aktionskennzeichen", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		public string Aktionskennzeichen
		{
			get{return this.m_Aktionskennzeichen;}
			set
			{
				// The check is skipped when the value equals the stored one or is null, so
				// assigning null clears the field without validation and repeating the current
				// value never throws.
				if (m_Aktionskennzeichen != value && value != null)
				{
				    BT_Exception exception;
				    // BT_ST_Text030 does the actual check; the BT_Valid attribute above only
				    // declares the 0 to 30 length range. On failure its exception is thrown and
				    // the old value is kept.
				    if (!BT_ST_Text030.IsValid(value, out exception))
				    {
				        throw exception;
				    }
				}
					// Reached for unchanged, null or validated values, so the field only ever
					// holds something that either passed the validator or was already stored.
					this.m_Aktionskennzeichen = value;
			}
		}

		/// <summary> Gets or sets the Antragsdatum. </summary>
		[System.Xml.Serialization.XmlIgnore]
		public DateTime? Antragsdatum_DateTime
		{
			get { return m_Antragsdatum_DateTime; }
			set { m_Antragsdatum_DateTime = value; }
		}

		/// <summary> Gets or sets the Antragsdatum. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="Antragsdatum", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public string Antragsdatum
		{
			// Antragsdatum follows the same pattern as Hauptfaelligkeit: the ISO string is derived
			// from the nullable field, and null yields an omitted element.
			get { return m_Antragsdatum_DateTime.HasValue ? m_Antragsdatum_DateTime.Value.ToString("yyyy-MM-dd") : null; }
			set {
				// ST_Datum
				if (value != null)
				{
				    BT_Exception exception;
				    // As with Hauptfaelligkeit, BT_ST_Datum must accept the string before it is
				    // parsed, and a null value leaves the stored date untouched.
				    if (BT_ST_Datum.IsValid(value, out exception))
				    {
				        DateTime tmpValue = new DateTime();
				        // Parsed with the current thread culture, whereas Antragsdatum_Datum
				        // parses with de-DE.
				        if (DateTime.TryParse(value, out tmpValue))
				        {
				            this.m_Antragsdatum_DateTime = tmpValue;
				        }
				        else
				        {
				            // Thrown only when validation passed but parsing failed; the field is
				            // not modified.
				            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				        }
				    }
                    else
                    {
                        // The validator's exception is passed on unchanged and the field keeps its
                        // previous date.
                        throw exception;
                    }
				}
			}
		}


		/// <summary> Gets or sets the Antragsdatum als Datum. </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Antragsdatum_Datum
		{
			// Same "dd.MM.yyyy" display form as Hauptfaelligkeit_Datum, read from the same field
			// as Antragsdatum and Antragsdatum_DateTime.
			get { return m_Antragsdatum_DateTime.HasValue ? m_Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy") : null; }
			set
			{
				// Same loose pattern as Hauptfaelligkeit_Datum: non-matching input and null are
				// ignored.
				Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if (value != null && r.IsMatch(value))
				{
					DateTime tmpValue = new DateTime();
					// For example "15.13.2024" passes the pattern because the month digits may be
					// 0 or 1 followed by any digit, but month 13 fails TryParse and the next
					// branch throws.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tmpValue))
					{
						this.m_Antragsdatum_DateTime = tmpValue;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		/// <summary> Gets or sets the BedingungenZurKenntnisGenommen. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="BedingungenZurKenntnisGenommen", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public bool? BedingungenZurKenntnisGenommen
		{
			// Nullable flags use IsNullable=true, so the XmlSerializer writes an unset value as an
			// element marked xsi:nil rather than leaving it out, unlike the string properties
			// above.
			get{return this.m_BedingungenZurKenntnisGenommen;}
			set{this.m_BedingungenZurKenntnisGenommen = value;}
		}

		/// <summary> Gets or sets the TelefonwerbungErwuenscht. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="TelefonwerbungErwuenscht", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public bool? TelefonwerbungErwuenscht
		{
			get{return this.m_TelefonwerbungErwuenscht;}
			set{this.m_TelefonwerbungErwuenscht = value;}
		}

		/// <summary> Gets or sets the MailwerbungErwuenscht. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="MailwerbungErwuenscht", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public bool? MailwerbungErwuenscht
		{
			get{return this.m_MailwerbungErwuenscht;}
			set{this.m_MailwerbungErwuenscht = value;}
		}

		/// <summary> Gets or sets the Besondere Vereinbarungen. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="BesondereVereinbarungen", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		[BT_Valid(MaxLaenge = "1000", MinLaenge = "0")]
		public string BesondereVereinbarungen
		{
			get{return this.m_BesondereVereinbarungen;}
			set
			{
				// Same pattern as Aktionskennzeichen but with the 1000-character validator
				// BT_ST_Text1000: null and unchanged values bypass the check.
				if (m_BesondereVereinbarungen != value && value != null)
				{
				    BT_Exception exception;
				    // On a failed check the exception from BT_ST_Text1000 is thrown and the
				    // previous text stays in place.
				    if (!BT_ST_Text1000.IsValid(value, out exception))
				    {
				        throw exception;
				    }
				}
					this.m_BesondereVereinbarungen = value;
			}
		}

		/// <summary> Gets or sets the AktenzeichenVM. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="AktenzeichenVM", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		public string AktenzeichenVM
		{
			get{return this.m_AktenzeichenVM;}
			set
			{
				// Uses the same 30-character validator as Aktionskennzeichen; null clears the
				// field without a check.
				if (m_AktenzeichenVM != value && value != null)
				{
				    BT_Exception exception;
				    if (!BT_ST_Text030.IsValid(value, out exception))
				    {
				        throw exception;
				    }
				}
					this.m_AktenzeichenVM = value;
			}
		}

		/// <summary> Gets or sets the AktenzeichenVN. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="AktenzeichenVN", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		public string AktenzeichenVN
		{
			get{return this.m_AktenzeichenVN;}
			set
			{
				// Same rule as AktenzeichenVM: only a new non-null value is validated with
				// BT_ST_Text030 before it is stored.
				if (m_AktenzeichenVN != value && value != null)
				{
				    BT_Exception exception;
				    if (!BT_ST_Text030.IsValid(value, out exception))
				    {
				        throw exception;
				    }
				}
					this.m_AktenzeichenVN = value;
			}
		}

		/// <summary> Gets or sets the EinwilligungInformationsanfrage. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="EinwilligungInformationsanfrage", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public bool? EinwilligungInformationsanfrage
		{
			get{return this.m_EinwilligungInformationsanfrage;}
			set{this.m_EinwilligungInformationsanfrage = value;}
		}

		/// <summary> Gets or sets the VVGBeratungsverzicht. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="VVGBeratungsverzicht", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public bool? VVGBeratungsverzicht
		{
			get{return this.m_VVGBeratungsverzicht;}
			set{this.m_VVGBeratungsverzicht = value;}
		}

		/// <summary> Gets or sets the AntragUnterschrieben. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="AntragUnterschrieben", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public bool? AntragUnterschrieben
		{
			get{return this.m_AntragUnterschrieben;}
			set{this.m_AntragUnterschrieben = value;}
		}

		/// <summary> Gets or sets the ZustimmungFinanzdienstleister. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="ZustimmungFinanzdienstleister", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public bool? ZustimmungFinanzdienstleister
		{
			get{return this.m_ZustimmungFinanzdienstleister;}
			set{this.m_ZustimmungFinanzdienstleister = value;}
		}

		/// <summary> Gets or sets the DatenschutzerklaerungUnterschrieben. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="DatenschutzerklaerungUnterschrieben", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public bool? DatenschutzerklaerungUnterschrieben
		{
			get{return this.m_DatenschutzerklaerungUnterschrieben;}
			set{this.m_DatenschutzerklaerungUnterschrieben = value;}
		}

		/// <summary> Gets or sets the Abschlussmodell. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="Abschlussmodell", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_Abschlussmodell? Abschlussmodell
		{
			// Enum-valued fields are nullable, so "not set" is distinct from any enum member and,
			// with IsNullable=true, serializes as a nil element.
			get{return this.m_Abschlussmodell;}
			set{this.m_Abschlussmodell = value;}
		}

		/// <summary> Gets or sets the ArtDerBeratung. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="ArtDerBeratung", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_ArtDerBeratung? ArtDerBeratung
		{
			get{return this.m_ArtDerBeratung;}
			set{this.m_ArtDerBeratung = value;}
		}

		/// <summary> Gets or sets the BedingungUebergabeform. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="BedingungUebergabeform", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_BedingungUebergabeform? BedingungUebergabeform
		{
			get{return this.m_BedingungUebergabeform;}
			set{this.m_BedingungUebergabeform = value;}
		}

		/// <summary> Gets or sets the Unterschriftsverfahren. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="Unterschriftsverfahren", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_Unterschriftsverfahren? Unterschriftsverfahren
		{
			// Several helper methods below read this value, and an unset procedure makes most of
			// them return false while IstAntragNichtUnterschrieben returns true.
			get{return this.m_Unterschriftsverfahren;}
			set{this.m_Unterschriftsverfahren = value;}
		}

		/// <summary> Gets or sets the DatenschutzerklaerungKenntnisnahme. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="DatenschutzerklaerungKenntnisnahme", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_DatenschutzerklaerungKenntnisnahme? DatenschutzerklaerungKenntnisnahme
		{
			get{return this.m_DatenschutzerklaerungKenntnisnahme;}
			set{this.m_DatenschutzerklaerungKenntnisnahme = value;}
		}

		/// <summary> Gets or sets the Antragsart. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="Antragsart", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_ST_Antragsart? Antragsart
		{
			get{return this.m_Antragsart;}
			set{this.m_Antragsart = value;}
		}

		/// <summary> Gets or sets the Vertragsnummer. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="Vertragsnummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_Vertragsnummer Vertragsnummer
		{
			// A plain reference with IsNullable=false: when it is null the element is left out of
			// the XML.
			get{return this.m_Vertragsnummer;}
			set{this.m_Vertragsnummer = value;}
		}

		/// <summary> Gets or sets the zusaetzliche Antragsdaten. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="ZusaetzlicheAntragsdaten", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public new BT_List<BT_ZusaetzlicheAntragsdaten> ZusaetzlicheAntragsdaten
		{
			// The getter creates an empty list on demand, so it never returns null even after null
			// was assigned through the setter. Because the property is declared new, code holding
			// a BT_TAA reference reaches the base member of the same name, not this list.
			get { if (m_ZusaetzlicheAntragsdaten == null) m_ZusaetzlicheAntragsdaten = new BT_List<BT_ZusaetzlicheAntragsdaten>(); return this.m_ZusaetzlicheAntragsdaten; }
			set { this.m_ZusaetzlicheAntragsdaten = value; }
		}

		/// <summary> Gets or sets the Beitragszahler. </summary>
		[System.Runtime.Serialization.DataMember]
		[System.Xml.Serialization.XmlElement (ElementName="Beitragszahler", IsNullable=false, Namespace="http://www.bipro.net/namespace/tarifierung")]
		public BT_Beitragszahler Beitragszahler
		{
			// Stored as given with no validation; Initialize fills it with a freshly constructed
			// BT_Beitragszahler.
			get{return this.m_Beitragszahler;}
			set{this.m_Beitragszahler = value;}
		}


		/// <summary>
		/// Erweiterung des Antrags
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		private BT_AntragErweiterung AntragErweiterung
		{
			get
			{
				// Reading any forwarding property therefore has a side effect: an empty
				// BT_AntragErweiterung is created and assigned to the inherited Erweiterung when
				// none exists yet.
				if (this.Erweiterung == null)
					this.Erweiterung = new BT_AntragErweiterung();

				// A direct cast is tried first, and when the existing Erweiterung is of another
				// type the result is null and ErweiterungUmwandeln is tried next.
				BT_AntragErweiterung ret = this.Erweiterung as BT_AntragErweiterung;
				if (ret == null)
				{
					ret = ErweiterungUmwandeln<BT_AntragErweiterung>();
				}

				// Throws when neither the cast nor ErweiterungUmwandeln produced a
				// BT_AntragErweiterung; the message carries the runtime type name of the current
				// Erweiterung.
				if (ret == null)
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
						BT_ST_Meldungsart.Fehler, null, String.Format(Resources.FalscheErweiterung, this.Erweiterung.GetType().Name)));

				return ret;
			}
		}


		

		/// <summary>
		/// Antragsnummer
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Antragsnummer
		{
			// Every property from here on forwards to AntragErweiterung, is XmlIgnore on this
			// class, and so is not written as an element of this class; each get or set may create
			// the extension as described above.
			get { return this.AntragErweiterung.Antragsnummer; }
			set { this.AntragErweiterung.Antragsnummer = value; }
		}

		/// <summary>
		/// ObjektID
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[BT_Valid(MinLaenge="1")]
		public string ObjektID
		{
			// No check happens in this forwarding property; the minimum length of 1 is only
			// declared through the BT_Valid attribute.
			get { return this.AntragErweiterung.ObjektID; }
			set { this.AntragErweiterung.ObjektID = value; }
		}

		/// <summary>
		/// SonstigeUebergabeform
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string SonstigeUebergabeform
		{
			get { return this.AntragErweiterung.SonstigeUebergabeform; }
			set { this.AntragErweiterung.SonstigeUebergabeform = value; }
		}

		/// <summary>
		/// Antragsort
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		public string Antragsort
		{
			// The 0 to 30 length range is declared through the attribute, but this property passes
			// the value straight to the extension.
			get { return this.AntragErweiterung.Antragsort; }
			set { this.AntragErweiterung.Antragsort = value; }
		}


		/// <summary>
		/// EntbindungSchweigepflicht
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? EntbindungSchweigepflicht
		{
			// Nullable flag passed through to the extension, so null means the answer was not
			// given.
			get { return this.AntragErweiterung.EntbindungSchweigepflicht; }
			set { this.AntragErweiterung.EntbindungSchweigepflicht = value; }
		}

		/// <summary>
		/// EinwilligungSteuerlicheDatenuebermittlung
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? EinwilligungSteuerlicheDatenuebermittlung
		{
			get { return this.AntragErweiterung.EinwilligungSteuerlicheDatenuebermittlung; }
			set { this.AntragErweiterung.EinwilligungSteuerlicheDatenuebermittlung = value; }
		}


		/// <summary>
		/// BesondereVereinbarung
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? BesondereVereinbarung
		{
			get { return this.AntragErweiterung.BesondereVereinbarung; }
			set { this.AntragErweiterung.BesondereVereinbarung = value; }
		}

		/// <summary>
		/// BesondereVereinbarungText
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public string BesondereVereinbarungText
		{
			// Declares a 255-character limit; the text itself is kept on the extension, separate
			// from the serialized BesondereVereinbarungen field of this class.
			get { return this.AntragErweiterung.BesondereVereinbarungText; }
			set { this.AntragErweiterung.BesondereVereinbarungText = value; }
		}

		/// <summary>
		/// EinwilligungDatenschutz
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_ST_Widerspruchsmoeglichkeit? EinwilligungDatenschutz
		{
			// Uses the BT_ST_Widerspruchsmoeglichkeit enum, the same type as ErklaerungTodesfall,
			// but each is kept in its own extension member.
			get { return this.AntragErweiterung.EinwilligungDatenschutz; }
			set { this.AntragErweiterung.EinwilligungDatenschutz = value; }
		}


		/// <summary>
		/// EinwilligungDatenschutzTodesfall
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? EinwilligungDatenschutzTodesfall
		{
			get { return this.AntragErweiterung.EinwilligungDatenschutzTodesfall; }
			set { this.AntragErweiterung.EinwilligungDatenschutzTodesfall = value; }
		}

		/// <summary>
		/// ErklaerungTodesfall
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_ST_Widerspruchsmoeglichkeit? ErklaerungTodesfall
		{
			get { return this.AntragErweiterung.ErklaerungTodesfall; }
			set { this.AntragErweiterung.ErklaerungTodesfall = value; }
		}

		/// <summary>
		/// GesundheitsfragenSelbstAusgefuellt
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? GesundheitsfragenSelbstAusgefuellt
		{
			get { return this.AntragErweiterung.GesundheitsfragenSelbstAusgefuellt; }
			set { this.AntragErweiterung.GesundheitsfragenSelbstAusgefuellt = value; }
		}

		/// <summary>
		/// BeiblaetterVerwendet
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? BeiblaetterVerwendet
		{
			get { return this.AntragErweiterung.BeiblaetterVerwendet; }
			set { this.AntragErweiterung.BeiblaetterVerwendet = value; }
		}

		/// <summary>
		/// ZulageberechtigungPflegetarif
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? ZulageberechtigungPflegetarif
		{
			get { return this.AntragErweiterung.ZulageberechtigungPflegetarif; }
			set { this.AntragErweiterung.ZulageberechtigungPflegetarif = value; }
		}

		/// <summary>
		/// ZusatzformulareUebergabeform
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_ST_BedingungUebergabeform? ZusatzformulareUebergabeform
		{
			// Uses the same enum type as BedingungUebergabeform, but it is stored on the
			// extension, so SetBedingungUebergabeform does not change it.
			get { return this.AntragErweiterung.ZusatzformulareUebergabeform; }
			set { this.AntragErweiterung.ZusatzformulareUebergabeform = value; }
		}

		/// <summary>
		/// UebergabeformDokumente
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_ST_Uebergabeform? UebergabeformDokumente
		{
			get { return this.AntragErweiterung.UebergabeformDokumente; }
			set { this.AntragErweiterung.UebergabeformDokumente = value; }
		}

		/// <summary>
		/// Unterzeichnender
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_ST_UnterzeichnenderBav? Unterzeichnender
		{
			get { return this.AntragErweiterung.Unterzeichnender; }
			set { this.AntragErweiterung.Unterzeichnender = value; }
		}

		/// <summary>
		/// ElektronischeUnterschriftArt
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_ST_ElektronischeUnterschriftArt? ElektronischeUnterschriftArt
		{
			get { return this.AntragErweiterung.ElektronischeUnterschriftArt; }
			set { this.AntragErweiterung.ElektronischeUnterschriftArt = value; }
		}

		/// <summary>
		/// ZusatzFormulareAusfuellenJN
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? ZusatzFormulareAusfuellenJN
		{
			get { return this.AntragErweiterung.ZusatzFormulareAusfuellenJN; }
			set { this.AntragErweiterung.ZusatzFormulareAusfuellenJN = value; }
		}

		/// <summary>
		/// BedingungAusgehaendigt
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? BedingungAusgehaendigt
		{
			get { return this.AntragErweiterung.BedingungAusgehaendigt; }
			set { this.AntragErweiterung.BedingungAusgehaendigt = value; }
		}

		/// <summary>
		/// ZusaetzlicheInformationenAusgehaendigt
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? ZusaetzlicheInformationenAusgehaendigt
		{
			get { return this.AntragErweiterung.ZusaetzlicheInformationenAusgehaendigt; }
			set { this.AntragErweiterung.ZusaetzlicheInformationenAusgehaendigt = value; }
		}

		/// <summary>
		/// WerbungErwuenscht
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? WerbungErwuenscht
		{
			get { return this.AntragErweiterung.WerbungErwuenscht; }
			set { this.AntragErweiterung.WerbungErwuenscht = value; }
		}


		/// <summary>
		/// EinwilligungSpeicherungDateiupload
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? EinwilligungSpeicherungDateiupload
		{
			get { return this.AntragErweiterung.EinwilligungSpeicherungDateiupload; }
			set { this.AntragErweiterung.EinwilligungSpeicherungDateiupload = value; }
		}

		/// <summary>
		/// BelehrungAkzeptiert
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? BelehrungAkzeptiert
		{
			get { return this.AntragErweiterung.BelehrungAkzeptiert; }
			set { this.AntragErweiterung.BelehrungAkzeptiert = value; }
		}

		/// <summary>
		/// PersonMitPEP
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool? PersonMitPEP
		{
			get { return this.AntragErweiterung.PersonMitPEP; }
			set { this.AntragErweiterung.PersonMitPEP = value; }
		}

		/// <summary>
		/// HerkunftVermoegenswerte
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_ST_HerkunftVermoegenswerte? HerkunftVermoegenswerte
		{
			get { return this.AntragErweiterung.HerkunftVermoegenswerte; }
			set { this.AntragErweiterung.HerkunftVermoegenswerte = value; }
		}

		/// <summary>
		/// SonstigeHerkunftVermoegenswerte
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[BT_Valid(MaxLaenge = "80", MinLaenge = "0")]
		public string SonstigeHerkunftVermoegenswerte
		{
			// Declares a limit of 80 characters; it sits next to HerkunftVermoegenswerte and is
			// stored separately from it on the extension.
			get { return this.AntragErweiterung.SonstigeHerkunftVermoegenswerte; }
			set { this.AntragErweiterung.SonstigeHerkunftVermoegenswerte = value; }
		}

		/// <summary>
		/// SonstigeVereinbarungen
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string SonstigeVereinbarungen
		{
			get { return this.AntragErweiterung.SonstigeVereinbarungen; }
			set { this.AntragErweiterung.SonstigeVereinbarungen = value; }
		}

		/// <summary>
		/// ZweckDerVersicherung
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public string ZweckDerVersicherung
		{
			// Declares the same 0 to 255 range as BesondereVereinbarungText and AbschlussGrund.
			get { return this.AntragErweiterung.ZweckDerVersicherung; }
			set { this.AntragErweiterung.ZweckDerVersicherung = value; }
		}

		/// <summary>
		/// Anlass, 
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public string AbschlussGrund
		{
			// Forwards to the extension member AbschlussGrund; the attribute declares a limit of
			// 255 characters.
			get { return this.AntragErweiterung.AbschlussGrund; }
			set { this.AntragErweiterung.AbschlussGrund = value; }
		}


		/// <summary>
		/// ConsumerKey
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		[BT_Valid(MaxLaenge = "5", MinLaenge = "0")]
		public string ConsumerKey
		{
			// Declares the shortest range in this class, 0 to 5 characters, and otherwise behaves
			// like the other forwarding properties.
			get { return this.AntragErweiterung.ConsumerKey; }
			set { this.AntragErweiterung.ConsumerKey = value; }
		}


		/// <summary>
		/// AbweichenderPostempfaenger
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_AbweichenderPostempfaenger AbweichenderPostempfaenger
		{
			// Complex object stored on the extension; the reference is passed through as given.
			get { return this.AntragErweiterung.AbweichenderPostempfaenger; }
			set { this.AntragErweiterung.AbweichenderPostempfaenger = value; }
		}

		/// <summary>
		/// ErfasserVU
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_Erfasser ErfasserVU
		{
			get { return this.AntragErweiterung.ErfasserVU; }
			set { this.AntragErweiterung.ErfasserVU = value; }
		}

		/// <summary>
		/// GruppenvertragspartnerId
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_GruppenvertragspartnerId GruppenvertragspartnerId
		{
			get { return this.AntragErweiterung.GruppenvertragspartnerId; }
			set { this.AntragErweiterung.GruppenvertragspartnerId = value; }
		}


		/// <summary>
		/// EmpfaengerBeitragsrueckerstattung
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public BT_EmpfaengerBeitragsrueckerstattung EmpfaengerBeitragsrueckerstattung
		{
			// Last forwarding property; like the others it reads and writes the extension only.
			get { return this.AntragErweiterung.EmpfaengerBeitragsrueckerstattung; }
			set { this.AntragErweiterung.EmpfaengerBeitragsrueckerstattung = value; }
		}


		#endregion Properties

		#region Methods

		/// <summary>
		/// Initialisiert das Element mit Testdaten
		/// </summary>
		public override void Initialize()
		{
			// Dates are set through the raw DateTime properties, which skips the string
			// validation, so both views then return 2000-01-01.
			this.Hauptfaelligkeit_DateTime = new DateTime(2000, 01, 01);
			// These text values go through the validating setters; "Test" has 4 characters and
			// fits within the 30 and 1000 limits.
			this.Aktionskennzeichen = "Test";
			this.Antragsdatum_DateTime = new DateTime(2000, 01, 01);
			this.BedingungenZurKenntnisGenommen = false;
			this.TelefonwerbungErwuenscht = false;
			this.MailwerbungErwuenscht = false;
			this.BesondereVereinbarungen = "Test";
			this.AktenzeichenVM = "Test";
			this.AktenzeichenVN = "Test";
			this.EinwilligungInformationsanfrage = false;
			this.VVGBeratungsverzicht = false;
			this.AntragUnterschrieben = false;
			this.ZustimmungFinanzdienstleister = false;
			this.DatenschutzerklaerungUnterschrieben = false;
			// Nested objects are built with the init flag set, so their constructors take their
			// own initialization path.
			this.Vertragsnummer = new BT_Vertragsnummer(true);
			this.Beitragszahler = new BT_Beitragszahler(true);
			// The list is replaced, not cleared, then gets one BT_AnbieterWechsel entry, which the
			// compiler accepts only as a BT_ZusaetzlicheAntragsdaten.
			this.ZusaetzlicheAntragsdaten = new BT_List<BT_ZusaetzlicheAntragsdaten>();
			// The enum fields and all forwarding properties are left untouched by Initialize, so
			// they keep their previous values, null on a new instance.
			this.ZusaetzlicheAntragsdaten.Add(new BT_AnbieterWechsel(true));
		}

		#region Custom

		/// <summary> Gibt an, ob im Unterschriftsverfahren des Antrag-Objekts eine elektronische Unterzeichnung vorliegt. </summary>
		/// <returns> </returns>
		public bool IstUnterschriftsverfahrenElektronischeUnterzeichnung()
		{
			// An unset procedure yields false, and both electronic codes, _01 and _02, count as
			// electronic signing.
			if (this.Unterschriftsverfahren.HasValue)
			{
				return this.Unterschriftsverfahren.Value == BT_ST_Unterschriftsverfahren.ElektronischeUnterzeichnung_01 ||
					this.Unterschriftsverfahren.Value == BT_ST_Unterschriftsverfahren.ElektronischeUnterzeichnung_02;
			}
			return false;
		}

		/// <summary>
		/// Gibt an, ob der Antrag ein PC-Antrag ist
		/// </summary>
		/// <returns></returns>
		public bool IstPcAntrag()
		{
			if (this.Unterschriftsverfahren.HasValue)
			{
				// In this code a PC application is identified only by the code
				// HandschriftlicheUnterzeichnung_03; any other value or null gives false.
				return this.Unterschriftsverfahren.Value == BT_ST_Unterschriftsverfahren.HandschriftlicheUnterzeichnung_03;
			}
			return false;
		}

		/// <summary> Gibt an, ob im Unterschriftsverfahren des Antrag-Objekts der Antrag elektronisch unterschrieben wurde. </summary>
		/// <returns> </returns>
		public bool IstAntragElektronischUnterschrieben()
		{
			// The lifted comparison with true makes a null AntragUnterschrieben count as not
			// signed, so both conditions must hold.
			return IstUnterschriftsverfahrenElektronischeUnterzeichnung() && this.AntragUnterschrieben == true;
		}

		/// <summary>
		/// Gibt an, ob der PC-Antrag unterschrieben wurde
		/// </summary>
		/// <returns></returns>
		public bool IstPcAntragUnterschrieben()
		{
			// Same combination as above for code _03: false when the procedure is another value or
			// unset, or when AntragUnterschrieben is null or false.
			return IstPcAntrag() && this.AntragUnterschrieben == true;
		}

		/// <summary> Gibt an, ob das Unterschriftsverfahren des Antrag-Objekts keine Unterschrift/Abgabe ist. </summary>
		/// <returns> </returns>
		public bool IstAntragNichtUnterschrieben()
		{
			if (this.Unterschriftsverfahren.HasValue)
			{
				// Unlike the other checks, an unset procedure returns true here, so an application
				// with no Unterschriftsverfahren counts as not signed; only code _00 gives true
				// when a value is present.
				return this.Unterschriftsverfahren.Value == BT_ST_Unterschriftsverfahren.KeineUnterschrift_Abgabe_00;
			}
			return true;
		}

		/// <summary> Sets the Datenschutzverfahren. </summary>
		/// <param name="_s"> Bezeichnung des Verfahrens </param>
		public void SetDatenschutzerklaerungKenntnisnahme(String _s)
		{
			// Contains is called directly on _s, so null throws, and the match is a case-sensitive
			// substring test. "Einsicht" is tested first, so a label containing both words maps to
			// Einsicht.
			if (_s.Contains("Einsicht"))
			{
				this.DatenschutzerklaerungKenntnisnahme = BT_ST_DatenschutzerklaerungKenntnisnahme.Einsicht;
			}
			else if (_s.Contains("Aush"))
			{
				this.DatenschutzerklaerungKenntnisnahme = BT_ST_DatenschutzerklaerungKenntnisnahme.Aushaendigung;
			}
			else
			{
				// Any label matching neither word clears the property rather than keeping the old
				// value.
				this.DatenschutzerklaerungKenntnisnahme = null;
			}
		}

		/// <summary> Sets the Bedingung Bedingung. </summary>
		/// <param name="_s"> Bezeichnung der Uebergabeform </param>
		public void SetBedingungUebergabeform(String _s)
		{
			// The tests run in a fixed order and the first match wins: "nicht per E-Mail" contains
			// "E-Mail" and becomes EMail_03, while "keine Aushändigung, nicht gewünscht" reaches
			// "nicht" before "keine" and becomes AushaendigungNichtErfolgt_07.
			if (_s.Contains("Papier"))
			{
				this.BedingungUebergabeform = BT_ST_BedingungUebergabeform.Ausdruck_02;
			}
			else if (_s.Contains("Datentr"))
			{
				this.BedingungUebergabeform = BT_ST_BedingungUebergabeform.Datentraeger_05;
			}
			else if (_s.Contains("E-Mail"))
			{
				this.BedingungUebergabeform = BT_ST_BedingungUebergabeform.EMail_03;
			}
			else if (_s.Contains("Download"))
			{
				this.BedingungUebergabeform = BT_ST_BedingungUebergabeform.Download_04;
			}
			else if (_s.Contains("Original"))
			{
				this.BedingungUebergabeform = BT_ST_BedingungUebergabeform.OriginalDruckstueck_01;
			}
			else if (_s.Contains("nicht"))
			{
				this.BedingungUebergabeform = BT_ST_BedingungUebergabeform.AushaendigungNichtErfolgt_07;
			}
			else if (_s.Contains("keine"))
			{
				this.BedingungUebergabeform = BT_ST_BedingungUebergabeform.VomKundenNichtGewuenscht_06;
			}
			else
			{
				// A label with no known word sets KeineAngabe_00 instead of null, unlike
				// SetDatenschutzerklaerungKenntnisnahme, so this property is never left unset by
				// this method.
				this.BedingungUebergabeform = BT_ST_BedingungUebergabeform.KeineAngabe_00;
			}
		}
		#endregion Custom


		#region Serialisierung

		/// <summary> Laedt Die Daten. </summary>
		/// <param name="_pfad"> Der pfad. </param>
		/// <returns> </returns>
		public static new BT_Antrag LadeDaten(string _pfad)
		{
			// The static new method hides the base LadeDaten; it delegates to the generic loader
			// with BT_Antrag as the type argument and casts the result.
			return (BT_Antrag)BT_Geschaeftsvorgang.LadeDaten<BT_Antrag>(_pfad);
		}
		#endregion Serialisierung

		/// <summary>
		/// Liefert die erste Antragsprüfung
		/// </summary>
		/// <returns></returns>
		public BT_Antragspruefung GetErsteAntragspruefung()
		{
			// OfType filters the list by runtime type and returns the first BT_Antragspruefung in
			// list order, or null. The list getter creates an empty list when needed, so the call
			// itself does not fail on a missing list.
			return this.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
		}

		#endregion Methods
	}
}
