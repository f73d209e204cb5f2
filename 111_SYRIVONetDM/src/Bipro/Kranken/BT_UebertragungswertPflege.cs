/*
 * Holds a care-insurance transfer value (amount, reference value, date and start date) for BiPRO
 * XML and data-contract serialization. Each date lives in one nullable DateTime field exposed
 * three ways: the raw DateTime property, a yyyy-MM-dd string that is the serialized element, and
 * an XmlIgnore dd.MM.yyyy string. All three read and write the same field. Amounts are checked
 * against the Betrag rule when they change, and SonstigerAbzug is kept in the inherited
 * Erweiterung object instead of a field of its own.
 */
using System;
using System.Timers;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using System.Text.RegularExpressions;
using System.ServiceModel;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Properties;


namespace SYRIVO.Net.DM.Bipro.Kranken
{
	/// <summary>
	/// Uebertragungswert_Pflege (Komplex)
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "UebertragungswertPflege", Namespace = "http://www.bipro.net/namespace/kranken")]
	public class BT_UebertragungswertPflege : BT_Objekt
	{

#region private Felder
		/// <summary>
		/// [Bezug: Datum] Datum des Uebertragungswertes
		/// </summary>
		[XmlIgnore]
		private DateTime? m_Datum_DateTime;
		/// <summary>
		/// [Bezug: Uebertragungswert_Pflege.Hoehe] Hoehe des Uebertragungswertes
		/// </summary>
		[XmlIgnore]
		private decimal? m_Hoehe;
		/// <summary>
		/// [Bezug: Uebertragungswert_Pflege.Referenzwert] Referenzwert für Pflegeanwartschaft, zweite Nachkommastelle
		/// </summary>
		[XmlIgnore]
		private decimal? m_Referenzwert;
		/// <summary>
		/// [Bezug: Beginn] Beginn des Uebertragungswertes
		/// </summary>
		[XmlIgnore]
		private DateTime? m_Beginn_DateTime;

#endregion

#region Konstruktoren
		/// <summary>
		/// Default Konstruktor benötigt für Serialisation / Deserialisation
		/// </summary>
		public BT_UebertragungswertPflege()
		{

		}

		/// <summary>
		/// Konstruktor mit Angabe ob Initialisierung gewünscht
		/// </summary>
		/// <param name="_initFlag">true=Initialisiert die Instanz mit Zufallswerten</param>
		public BT_UebertragungswertPflege(Boolean _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}
#endregion



#region Properties
		/// <summary>
		/// Datum des Uebertragungswertes (DateTime)
		/// </summary>
		[XmlIgnore]
		public DateTime? Datum_DateTime
		{
			get
			{
				return m_Datum_DateTime;
			}
			set
			{
				m_Datum_DateTime = value;
			}
		}

		/// <summary>
		/// Datum des Uebertragungswertes (String)
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "Datum", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		public string Datum
		{
			get
			{
				// The getter formats the shared field, so a date set through Datum_DateTime or
				// Datum_Datum is serialized here too. For 1 Jan 2000 this yields "2000-01-01";
				// with no date the element value is null.
				if (Datum_DateTime != null)
				{
					DateTime dateTimeDatum = m_Datum_DateTime.Value;
					return dateTimeDatum.ToString("yyyy-MM-dd");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// A null value is ignored and leaves the stored date as it was, so the date can be
				// cleared only by setting Datum_DateTime to null.
				if (value != null)
				{
					BT_Exception ex;
					if (!BT_ST_Datum.IsValid(value, out ex))
					{
						throw ex;
					}
					else
					{
						DateTime tmpDatum = new DateTime();
						// No format provider is given, so this parse uses the current thread
						// culture. A string that passes BT_ST_Datum but fails this parse still
						// throws with Resources.FalschesDatumsFormat, and the stored date stays
						// unchanged.
						Boolean success = DateTime.TryParse(value, out tmpDatum);
						if (success)
						{
							m_Datum_DateTime = tmpDatum;
						}
						else
						{
							throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), Resources.FalschesDatumsFormat));
						}
					}
				}
			}
		}

		/// <summary>
		/// Datum des Uebertragungswertes (String)
		/// </summary>
		[XmlIgnore]
		public string Datum_Datum
		{
			get
			{
				// This reads the same field as Datum, rendered day first: 1 Jan 2000 gives
				// "01.01.2000".
				if (Datum_DateTime != null)
				{
					DateTime dateTimeDatum = m_Datum_DateTime.Value;
					return dateTimeDatum.ToString("dd.MM.yyyy");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// The unescaped dots match any character and the pattern is not anchored, so it
				// checks only the rough shape; a non-matching value and a null value are silently
				// ignored.
				Regex Datum = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if (value != null && Datum.IsMatch(value))
				{
					DateTime tmpDatum = new DateTime();
					// The de-DE culture makes the parse read day, then month, then year, so
					// "05.03.2021" becomes 5 March 2021. A string that fits the pattern but is no
					// real date, such as "31.02.2021", reaches this parse and throws
					// FalschesDatumsFormat.
					Boolean success = DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tmpDatum);
					if (success)
					{
						m_Datum_DateTime = tmpDatum;
					}
					else
					{
						throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		/// <summary>
		/// Höhe des Uebertragungswertes
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "Hoehe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? Hoehe
		{
			get
			{
				return m_Hoehe;
			}
			set
			{
				// Validation runs only for a changed non-null amount; null clears the field
				// unchecked. The attribute declares at most two decimals and 9999999999.99 as the
				// ceiling, which the 1.99 from Initialize satisfies.
				if (m_Hoehe != value && value != null)
				{
					BT_Exception ex;
					if (!BT_ST_Betrag.IsValid(value, out ex))
					{
						throw ex;
					}
				}
				m_Hoehe = value;
			}
		}

		/// <summary>
		/// Referenzwert für Pflegeanwartschaft, zweite Nachkommastelle
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "Referenzwert", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kranken")]
		[BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? Referenzwert
		{
			get
			{
				return m_Referenzwert;
			}
			set
			{
				// Same rule as Hoehe: a changed non-null value must pass BT_ST_Betrag, otherwise
				// its BT_Exception is rethrown and the old value stays in place.
				if (m_Referenzwert != value && value != null)
				{
					BT_Exception ex;
					if (!BT_ST_Betrag.IsValid(value, out ex))
					{
						throw ex;
					}
				}
				m_Referenzwert = value;
			}
		}

		/// <summary>
		/// Beginn des Uebertragungswertes (DateTime)
		/// </summary>
		[XmlIgnore]
		public DateTime? Beginn_DateTime
		{
			get
			{
				return m_Beginn_DateTime;
			}
			set
			{
				m_Beginn_DateTime = value;
			}
		}

		/// <summary>
		/// Beginn des Uebertragungswertes (String)
		/// </summary>
		[DataMemberAttribute]
		[XmlElement(ElementName = "Beginn", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kranken")]
		public string Beginn
		{
			get
			{
				// Mirrors Datum for the start date. The getter writes the shared m_Beginn_DateTime
				// as yyyy-MM-dd, and the setter ignores null, checks BT_ST_Datum, then parses with
				// the current culture.
				if (Beginn_DateTime != null)
				{
					DateTime dateTimeBeginn = m_Beginn_DateTime.Value;
					return dateTimeBeginn.ToString("yyyy-MM-dd");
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
					BT_Exception ex;
					if (!BT_ST_Datum.IsValid(value, out ex))
					{
						throw ex;
					}
					else
					{
						DateTime tmpBeginn = new DateTime();
						Boolean success = DateTime.TryParse(value, out tmpBeginn);
						if (success)
						{
							m_Beginn_DateTime = tmpBeginn;
						}
						else
						{
							throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), Resources.FalschesDatumsFormat));
						}
					}
				}
			}
		}

		/// <summary>
		/// Beginn des Uebertragungswertes (String)
		/// </summary>
		[XmlIgnore]
		public string Beginn_Datum
		{
			get
			{
				if (Beginn_DateTime != null)
				{
					DateTime dateTimeBeginn = m_Beginn_DateTime.Value;
					return dateTimeBeginn.ToString("dd.MM.yyyy");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// As with Datum_Datum, only a non-null string matching this pattern is parsed,
				// using the de-DE culture. Anything else leaves m_Beginn_DateTime unchanged
				// without an error.
				Regex Beginn = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if (value != null && Beginn.IsMatch(value))
				{
					DateTime tmpBeginn = new DateTime();
					Boolean success = DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tmpBeginn);
					if (success)
					{
						m_Beginn_DateTime = tmpBeginn;
					}
					else
					{
						throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		[XmlIgnore]
		private BT_UebertragungswertPflegeErweiterung UebertragungswertPflegeErweiterung
		{
			get
			{
				// SonstigerAbzug reads and writes through this accessor, so even a read creates an
				// extension when Erweiterung is null. An extension of another type is converted by
				// ErweiterungUmwandeln; if that does not yield the right type, a BT_Exception
				// naming the actual type is thrown.
				if (Erweiterung == null)
				{
					Erweiterung = new BT_UebertragungswertPflegeErweiterung();
				}
				if (!(Erweiterung is BT_UebertragungswertPflegeErweiterung))
				{
					ErweiterungUmwandeln<BT_UebertragungswertPflegeErweiterung>();
				}
				if (!(Erweiterung is BT_UebertragungswertPflegeErweiterung))
				{
					String b = String.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), b));
				}
				return (BT_UebertragungswertPflegeErweiterung)Erweiterung;
			}
		}

		/// <summary>
		/// Sonstiger Abzug in der Leistungsauszahlung
		/// </summary>
		[XmlIgnore]
		[BT_ValidAttribute(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? SonstigerAbzug
		{
			// SonstigerAbzug has no XML element of its own, so its value is carried only inside
			// the extension. The setter passes the value straight to the extension without a check
			// of its own.
			get
			{
				return UebertragungswertPflegeErweiterung.SonstigerAbzug;
			}
			set
			{
				UebertragungswertPflegeErweiterung.SonstigerAbzug = value;
			}
		}
#endregion



#region Methoden

		/// <summary>
		/// Initialisiert die Instanz mit Zufallswerten
		/// </summary>
		public override void Initialize()
		{
			// The dates are set through the DateTime properties, so neither string check runs. The
			// serialized Datum and Beginn then both read "2000-01-01".
			Datum_DateTime = new DateTime(2000, 1, 1);
			Hoehe = 1.99M;
			Referenzwert = 1.99M;
			Beginn_DateTime = new DateTime(2000, 1, 1);
		}

#endregion

	}
}
