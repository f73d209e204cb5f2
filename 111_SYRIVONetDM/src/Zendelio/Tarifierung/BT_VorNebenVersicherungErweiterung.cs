/*
 * Carries a set of optional values for XmlSerializer and DataContract serialization in one XML
 * namespace: two validated amounts, three dates, a contract status, a nested BT_GekuendigtVon
 * object and a text of at most 255 characters. Each date lives in one nullable DateTime field that
 * is reached through three properties: the DateTime itself, an ISO "yyyy-MM-dd" string that is the
 * serialized element, and an [XmlIgnore] "dd.MM.yyyy" string. Writing any one of these changes
 * what the other two return. The setters of the amounts, the text and the date strings check their
 * input through the Datentypen validators and throw the returned BT_Exception on failure. The
 * DateTime, status and object setters store values unchecked. Passing true to the second
 * constructor fills every member except Vorvertragsstatus with fixed values.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Datentypen = SYRIVO.Net.DM.Bipro.Datentypen;
using PropertiesResources = SYRIVO.Net.DM.Properties.Resources;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "VorNebenVersicherungErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
	public class BT_VorNebenVersicherungErweiterung : BT_Erweiterung
	{
		/// <summary>
		/// Null means the amount is absent, and because IsNullable is true, XmlSerializer writes
		/// the element with xsi:nil.
		/// </summary>
		[XmlIgnore] private decimal? m_KBU_VSSU = null;
		[DataMember(IsRequired = false)]
		[XmlElement(ElementName = "KBU_VSSU", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung", IsNullable = true)]
		[BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? KBU_VSSU
		{
			get
			{
				return m_KBU_VSSU;
			}
			set
			{
				// Validation is skipped when the value is unchanged or null, so null clears the
				// amount without a check. Any other new value must pass BT_ST_Betrag.IsValid, and
				// a failure throws before the assignment, leaving the old value in place.
				if (m_KBU_VSSU != value
					&& value != null)
				{
					BT_Exception this_Error;
					if (Datentypen.BT_ST_Betrag.IsValid(value, out this_Error) == false)
					{
						throw this_Error;
					}
				}
				m_KBU_VSSU = value;
			}
		}		
		
		[XmlIgnore] private decimal? m_VSSU = null;
		[DataMember(IsRequired = false)]
		[XmlElement(ElementName = "VSSU", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung", IsNullable = true)]
		[BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
		public decimal? VSSU
		{
			get
			{
				return m_VSSU;
			}
			set
			{
				// Same rule as for KBU_VSSU: only a changed non-null amount is validated, and a
				// rejected one leaves m_VSSU unchanged.
				if (m_VSSU != value
					&& value != null)
				{
					BT_Exception this_Error;
					if (Datentypen.BT_ST_Betrag.IsValid(value, out this_Error) == false)
					{
						throw this_Error;
					}
				}
				m_VSSU = value;
			}
		}

		/// <summary>
		/// Single store for this date; GekuendigtZum and GekuendigtZum_Datum read and write it as
		/// strings.
		/// </summary>
		[XmlIgnore] private DateTime? m_GekuendigtZum_DateTime = null;
		[XmlIgnore] 
		public DateTime? GekuendigtZum_DateTime
		{
			get
			{
				return m_GekuendigtZum_DateTime;
			}
			set
			{
				m_GekuendigtZum_DateTime = value;
			}
		}
		/// <summary>
		/// Serialized form of the date. The getter returns null when no date is set, and because
		/// IsNullable is false, XmlSerializer then omits the element instead of writing it empty.
		/// </summary>
		[DataMember(IsRequired = false)]
		[XmlElement(ElementName = "GekuendigtZum", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung", IsNullable = false)]
		public String GekuendigtZum
		{
			get
			{
				if (m_GekuendigtZum_DateTime != null)
				{
					DateTime this_DateTime = m_GekuendigtZum_DateTime.Value;
					// The custom format turns 3 April 2021 into "2021-04-03"; the time of day is
					// dropped.
					return this_DateTime.ToString("yyyy-MM-dd");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// A null string is ignored and does not clear the stored date; only the DateTime
				// property can reset it to null.
				if (value != null)
				{
					BT_Exception this_Error;
					// The string must pass BT_ST_Datum.IsValid before it is parsed at all.
					if (Datentypen.BT_ST_Datum.IsValid(value, out this_Error) == false)
					{
						throw this_Error;
					}
					else
					{
						DateTime this_DateTime = new DateTime();
						// This TryParse overload uses the current thread culture, unlike the de-DE
						// parse in GekuendigtZum_Datum. A string that passed IsValid but still
						// cannot be parsed raises a FalschesDatumsFormat error, and the stored
						// date is kept.
						if (DateTime.TryParse(value, out this_DateTime))
						{
							m_GekuendigtZum_DateTime = this_DateTime;
						}
						else
						{
							throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, PropertiesResources.FalschesDatumsFormat));
						}
					}
				}
			}
		}
		[XmlIgnore]
		public String GekuendigtZum_Datum
		{
			get
			{
				if (m_GekuendigtZum_DateTime != null)
				{
					DateTime this_DateTime = m_GekuendigtZum_DateTime.Value;
					// Display form: 3 April 2021 becomes "03.04.2021".
					return this_DateTime.ToString("dd.MM.yyyy");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// The dots in this pattern are unescaped, so any character may separate the parts;
				// IsMatch is unanchored, so the pattern only has to occur somewhere in the input.
				// A string that does not match, or null, is ignored and the stored date is kept.
				String this_Pattern = @"[0-3][0-9].[0-1][0-9].\d{4}";
				Regex this_Regex = new Regex(this_Pattern);
				if ((value != null) && this_Regex.IsMatch(value))
				{
					DateTime this_DateTime = new DateTime();
					// DateTime.TryParse uses the German culture, so "03.04.2021" is 3 April
					// whatever the thread's culture settings are.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out this_DateTime))
					{
						m_GekuendigtZum_DateTime = this_DateTime;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, PropertiesResources.FalschesDatumsFormat));
					}
				}
			}
		}


		/// <summary>
		/// Store for the date shared by Versicherungsablauf and Versicherungsablauf_Datum; their
		/// setters follow the same rules as those of GekuendigtZum.
		/// </summary>
		[XmlIgnore] private DateTime? m_Versicherungsablauf_DateTime = null;
		[XmlIgnore] 
		public DateTime? Versicherungsablauf_DateTime
		{
			get
			{
				return m_Versicherungsablauf_DateTime;
			}
			set
			{
				m_Versicherungsablauf_DateTime = value;
			}
		}
		[DataMember(IsRequired = false)]
		[XmlElement(ElementName = "Versicherungsablauf", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung", IsNullable = false)]
		public String Versicherungsablauf
		{
			get
			{
				if (m_Versicherungsablauf_DateTime != null)
				{
					DateTime this_DateTime = m_Versicherungsablauf_DateTime.Value;
					return this_DateTime.ToString("yyyy-MM-dd");
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (value != null)
				{
					BT_Exception this_Error;
					if (Datentypen.BT_ST_Datum.IsValid(value, out this_Error) == false)
					{
						throw this_Error;
					}
					else
					{
						DateTime this_DateTime = new DateTime();
						if (DateTime.TryParse(value, out this_DateTime))
						{
							m_Versicherungsablauf_DateTime = this_DateTime;
						}
						else
						{
							throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, PropertiesResources.FalschesDatumsFormat));
						}
					}
				}
			}
		}
		[XmlIgnore]
		public String Versicherungsablauf_Datum
		{
			get
			{
				if (m_Versicherungsablauf_DateTime != null)
				{
					DateTime this_DateTime = m_Versicherungsablauf_DateTime.Value;
					return this_DateTime.ToString("dd.MM.yyyy");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// As in GekuendigtZum_Datum, the match is unanchored, the parse uses de-DE, and
				// null or non-matching input leaves the date unchanged.
				String this_Pattern = @"[0-3][0-9].[0-1][0-9].\d{4}";
				Regex this_Regex = new Regex(this_Pattern);
				if ((value != null) && this_Regex.IsMatch(value))
				{
					DateTime this_DateTime = new DateTime();
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out this_DateTime))
					{
						m_Versicherungsablauf_DateTime = this_DateTime;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, PropertiesResources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		/// <summary>
		/// Nested object serialized as a child element and omitted when null, since IsNullable is
		/// false; it is stored as given, without validation.
		/// </summary>
		[XmlIgnore] private BT_GekuendigtVon m_GekuendigtVon = null;
		[DataMember(IsRequired = false)]
		[XmlElement(ElementName = "GekuendigtVon", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung", IsNullable = false)]
		[BT_NichtOeffentlich]
		public BT_GekuendigtVon GekuendigtVon
		{
			get
			{
				return m_GekuendigtVon;
			}
			set
			{
				m_GekuendigtVon = value;
			}
		}
		
		/// <summary>
		/// Nullable enum stored without checks and written with xsi:nil when null; Initialize does
		/// not set it.
		/// </summary>
		[XmlIgnore] private Datentypen.BT_ST_Vertragsstatus? m_Vorvertragsstatus = null;
		[DataMember(IsRequired = false)]
		[XmlElement(ElementName = "Vorvertragsstatus", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung", IsNullable = true)]
		public Datentypen.BT_ST_Vertragsstatus? Vorvertragsstatus
		{
			get
			{
				return m_Vorvertragsstatus;
			}
			set
			{
				m_Vorvertragsstatus = value;
			}
		}

		/// <summary>
		/// Store for the date shared by BestandsauszugDatum and BestandsauszugDatum_Datum, with the
		/// same ISO and dd.MM.yyyy conversions and rules as the other two dates.
		/// </summary>
		[XmlIgnore] private DateTime? m_BestandsauszugDatum_DateTime = null;
		[XmlIgnore] 
		public DateTime? BestandsauszugDatum_DateTime
		{
			get
			{
				return m_BestandsauszugDatum_DateTime;
			}
			set
			{
				m_BestandsauszugDatum_DateTime = value;
			}
		}
		[DataMember(IsRequired = false)]
		[XmlElement(ElementName = "BestandsauszugDatum", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung", IsNullable = false)]
		public String BestandsauszugDatum
		{
			get
			{
				if (m_BestandsauszugDatum_DateTime != null)
				{
					DateTime this_DateTime = m_BestandsauszugDatum_DateTime.Value;
					return this_DateTime.ToString("yyyy-MM-dd");
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (value != null)
				{
					BT_Exception this_Error;
					if (Datentypen.BT_ST_Datum.IsValid(value, out this_Error) == false)
					{
						throw this_Error;
					}
					else
					{
						DateTime this_DateTime = new DateTime();
						if (DateTime.TryParse(value, out this_DateTime))
						{
							m_BestandsauszugDatum_DateTime = this_DateTime;
						}
						else
						{
							throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, PropertiesResources.FalschesDatumsFormat));
						}
					}
				}
			}
		}
		[XmlIgnore]
		public String BestandsauszugDatum_Datum
		{
			get
			{
				if (m_BestandsauszugDatum_DateTime != null)
				{
					DateTime this_DateTime = m_BestandsauszugDatum_DateTime.Value;
					return this_DateTime.ToString("dd.MM.yyyy");
				}
				else
				{
					return null;
				}
			}
			set
			{
				String this_Pattern = @"[0-3][0-9].[0-1][0-9].\d{4}";
				Regex this_Regex = new Regex(this_Pattern);
				if ((value != null) && this_Regex.IsMatch(value))
				{
					DateTime this_DateTime = new DateTime();
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out this_DateTime))
					{
						m_BestandsauszugDatum_DateTime = this_DateTime;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, PropertiesResources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		[XmlIgnore] private String m_BeschreibungZweck;
		[DataMember(IsRequired = false)]
		[XmlElement(ElementName = "BeschreibungZweck", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung", IsNullable = false)]
		[BT_Valid(MinLaenge = "0", MaxLaenge = "255")]
		public String BeschreibungZweck
		{
			get
			{
				return m_BeschreibungZweck;
			}
			set
			{
				// Only a changed, non-null text is checked with BT_ST_Text255.IsValid; null is
				// stored unchecked.
				if (m_BeschreibungZweck != value
					&& value != null)
				{
					BT_Exception this_Error;
					if (Datentypen.BT_ST_Text255.IsValid(value, out this_Error) == false)
					{
						throw this_Error;
					}
				}
				m_BeschreibungZweck = value;
			}
		}
		
		public BT_VorNebenVersicherungErweiterung()
			: base()
		{
		}

		/// <summary>
		/// The flag is passed on to the base constructor first, and only when it is true does
		/// Initialize then fill the members declared here.
		/// </summary>
		public BT_VorNebenVersicherungErweiterung(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}

		public override void Initialize()
		{
			// These assignments go through the setters, so both amounts are checked by
			// BT_ST_Betrag.IsValid; new Decimal(1.99) converts from a double.
			this.KBU_VSSU = new Decimal(1.99);
			this.VSSU = new Decimal(1.99);
			// The dates are set through the DateTime properties, which bypass the string
			// validation; each one serializes as "2000-01-01".
			this.GekuendigtZum_DateTime = new System.DateTime(2000,1,1);
			this.Versicherungsablauf_DateTime = new System.DateTime(2000,1,1);
			this.BestandsauszugDatum_DateTime = new System.DateTime(2000,1,1);
			// Goes through the BeschreibungZweck setter, so the text is checked by
			// BT_ST_Text255.IsValid.
			this.BeschreibungZweck = "Test";
 			// The nested object is built with its own init flag set to true, so it is filled as
 			// well.
 			this.GekuendigtVon = new BT_GekuendigtVon(true);
		}
	}
}
