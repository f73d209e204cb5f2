/*
 * Holds a partner's private health insurance data as a serializable BT_Objekt that both
 * XmlSerializer and DataContract serialization can read and write. Each of the three dates is
 * stored once, in a nullable DateTime field. Three properties share that field: a _DateTime
 * property for code, an ISO string (yyyy-MM-dd) that is the serialized form, and a dd.MM.yyyy
 * string for GUIs that the serializers skip. The text and date setters run the BT_ST_* checks and
 * throw BT_Exception when they fail. Constructing with true fills every member with sample values
 * through Initialize.
 */
using System;
using System.ServiceModel.Configuration;
using System.Resources;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
	/// <summary>
	/// Only the public properties carry serializer attributes; each date reaches the wire solely
	/// through its ISO string property.
	/// </summary>
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "PrivateKrankenversicherung", Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
	public class BT_PrivateKrankenversicherung : BT_Objekt
	{
		#region private Felder 

		/// <summary>
		/// Stays null until set; non-null values get in only after BT_ST_Text255 accepts them.
		/// </summary>
		[XmlIgnore()]
		private System.String m_PkvName;
		[XmlIgnore()]
		private Nullable<System.DateTime> m_VersichertSeit_DateTime;
		[XmlIgnore()]
		private Nullable<System.DateTime> m_VersichertBis_DateTime;
		[XmlIgnore()]
		private Nullable<System.Boolean> m_Vollversicherung;
		[XmlIgnore()]
		private Nullable<System.Boolean> m_Beitragsrueckstand;
		[XmlIgnore()]
		private Nullable<System.DateTime> m_BeitragsrueckstandSeit_DateTime;
		/// <summary>
		/// Null until VersicherungssummeOderLeistung is first read or assigned.
		/// </summary>
		[XmlIgnore()]
		private BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung> m_VersicherungssummeOderLeistung;
		[XmlIgnore()]
		private System.String m_Tarife;
		[XmlIgnore()]
		private Nullable<System.Boolean> m_Versichert;

		#endregion

		#region Konstruktoren
		/// <summary>
		/// Leaves every field null; XmlSerializer needs a public parameterless constructor to
		/// rebuild the object.
		/// </summary>
		public BT_PrivateKrankenversicherung() : base()
		{}

		/// <summary>
		/// The base constructor runs first with the same flag; only after it returns, and only when
		/// the flag is true, does Initialize overwrite the fields with sample values.
		/// </summary>
		public BT_PrivateKrankenversicherung(System.Boolean _initFlag) : base(_initFlag)
		{ 
			if(_initFlag)
			{
				Initialize();
			}
		}
		#endregion

		#region Properties zum Serialisieren und Deserialisieren des Wertes
		#region PkvName
		/// <summary>
		/// Name der PKV
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "PkvName", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public System.String PkvName
		{
			get
			{ 
				return m_PkvName;
			}
			set
			{ 
				// Assigning the current value again skips validation and changes nothing; null
				// skips the check and clears the name.
				if (m_PkvName != value)
				{
					if (value != null)
					{
						BT_Exception __BT_Exception = null;
						// BT_ST_Text255 hands back the exception to throw, so a rejected value
						// leaves the old name in place.
						if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out __BT_Exception))
						{
							throw __BT_Exception;
						}
					}
					m_PkvName = value;
				}
			}
		}
		#endregion

		#region VersichertSeit
		/// <summary>
		/// Versicherung PKV bestehend seit
		/// </summary>
		[XmlIgnore()]
		public System.Nullable<System.DateTime> VersichertSeit_DateTime
		{
			get
			{ 
				return m_VersichertSeit_DateTime;
			}
			set
			{ 
				m_VersichertSeit_DateTime = value;
			}
		}

		/// <summary>
		/// Serialized form of the start date. The getter yields null when no date is stored, and
		/// because IsNullable is false, XmlSerializer then leaves the element out entirely.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "VersichertSeit", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		public System.String VersichertSeit
		{
			get
			{
				if (m_VersichertSeit_DateTime.HasValue)
				{
					return m_VersichertSeit_DateTime.Value.ToString("yyyy-MM-dd");
					}
				return null;
			}
			set
			{
				// A null value is ignored and the stored date stays as it is; only
				// VersichertSeit_DateTime can clear it.
				if (value != null)
				{
					BT_Exception __BT_Exception = null;
					// The BT_ST_Datum check runs before any parsing; a rejected string throws that
					// type's exception and leaves the field untouched.
					if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out __BT_Exception))
					{
						throw __BT_Exception;
					}
					System.DateTime __val  = new System.DateTime();
					// Reached only for strings BT_ST_Datum accepted; if DateTime still cannot read
					// them, the FalschesDatumsFormat message is thrown instead.
					if (System.DateTime.TryParse(value, out __val))
					{
						m_VersichertSeit_DateTime = __val;
					} else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		#endregion

		#region VersichertSeit_Datum
		/// <summary>
		/// Versicherung PKV bestehend seit Format dd.mm.yyyy für GUIs
		/// </summary>
		[XmlIgnore()]
		public System.String VersichertSeit_Datum
		{
			// Reads the same field as VersichertSeit, day first: for 1 March 2000 this gives
			// "01.03.2000" where VersichertSeit gives "2000-03-01".
			get
			{
				if (m_VersichertSeit_DateTime.HasValue)
				{
					return m_VersichertSeit_DateTime.Value.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{
				// Input that does not match the pattern, including null, is dropped without an
				// error and the previous date stays.
				System.Text.RegularExpressions.Regex __Regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if ((value != null) && __Regex.IsMatch(value))
				{
					System.DateTime __val = new System.DateTime();
					// TryParse uses the German culture, so "05.03.2021" is read day first whatever
					// the thread's culture is. A string that matches but cannot be parsed, such as
					// "39.19.2021", throws.
					if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out __val))
					{
						m_VersichertSeit_DateTime = __val;
					} else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		#endregion

		#region VersichertBis
		/// <summary>
		/// Versicherung PKV bestehend bis
		/// </summary>
		[XmlIgnore()]
		public System.Nullable<System.DateTime> VersichertBis_DateTime
		{
			get
			{ 
				return m_VersichertBis_DateTime;
			}
			set
			{ 
				m_VersichertBis_DateTime = value;
			}
		}

		/// <summary>
		/// Serialized end date; null when unset, and the element is then omitted because IsNullable
		/// is false.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "VersichertBis", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		public System.String VersichertBis
		{
			get
			{
				if (m_VersichertBis_DateTime.HasValue)
				{
					return m_VersichertBis_DateTime.Value.ToString("yyyy-MM-dd");
					}
				return null;
			}
			set
			{
				// Same rules as VersichertSeit: null keeps the end date, a failed format check or
				// parse throws BT_Exception.
				if (value != null)
				{
					BT_Exception __BT_Exception = null;
					if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out __BT_Exception))
					{
						throw __BT_Exception;
					}
					System.DateTime __val  = new System.DateTime();
					if (System.DateTime.TryParse(value, out __val))
					{
						m_VersichertBis_DateTime = __val;
					} else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		#endregion

		#region VersichertBis_Datum
		/// <summary>
		/// Versicherung PKV bestehend bis Format dd.mm.yyyy für GUIs
		/// </summary>
		[XmlIgnore()]
		public System.String VersichertBis_Datum
		{
			get
			{
				if (m_VersichertBis_DateTime.HasValue)
				{
					return m_VersichertBis_DateTime.Value.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{
				// Same pattern and de-DE parsing as VersichertSeit_Datum; "31.12.2020" stores 31
				// December 2020.
				System.Text.RegularExpressions.Regex __Regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if ((value != null) && __Regex.IsMatch(value))
				{
					System.DateTime __val = new System.DateTime();
					if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out __val))
					{
						m_VersichertBis_DateTime = __val;
					} else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		#endregion

		#region Vollversicherung
		/// <summary>
		/// Vollversicherung
		/// Wert true -> Vollversicherung
		/// Wert false -> Zusatzversicherung
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Vollversicherung", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		public System.Nullable<System.Boolean> Vollversicherung
		{
			// IsNullable is true here, so a null value is written as an element marked xsi:nil
			// instead of being left out as the date strings are.
			get
			{ 
				return m_Vollversicherung;
			}
			set
			{ 
				m_Vollversicherung = value;
			}
		}
		#endregion

		#region Beitragsrueckstand
		/// <summary>
		/// Beitragsrückstand PKV
		/// Wert true -> besteht Beitragsrückstand
		/// Wert false -> kein Beitragsrückstand
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Beitragsrueckstand", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		public System.Nullable<System.Boolean> Beitragsrueckstand
		{
			// Also written as xsi:nil when null; nothing in this class links the flag to
			// BeitragsrueckstandSeit.
			get
			{ 
				return m_Beitragsrueckstand;
			}
			set
			{ 
				m_Beitragsrueckstand = value;
			}
		}
		#endregion

		#region BeitragsrueckstandSeit
		/// <summary>
		/// Beitragsrückstand seit
		/// </summary>
		[XmlIgnore()]
		public System.Nullable<System.DateTime> BeitragsrueckstandSeit_DateTime
		{
			get
			{ 
				return m_BeitragsrueckstandSeit_DateTime;
			}
			set
			{ 
				m_BeitragsrueckstandSeit_DateTime = value;
			}
		}

		[DataMember()]
		[XmlElement(ElementName = "BeitragsrueckstandSeit", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		public System.String BeitragsrueckstandSeit
		{
			// The date is kept independently of Beitragsrueckstand, so it can be set while the
			// flag is false or null.
			get
			{
				if (m_BeitragsrueckstandSeit_DateTime.HasValue)
				{
					return m_BeitragsrueckstandSeit_DateTime.Value.ToString("yyyy-MM-dd");
					}
				return null;
			}
			set
			{
				// Null is ignored here too; the stored date changes only on a string that passes
				// both BT_ST_Datum and DateTime.TryParse.
				if (value != null)
				{
					BT_Exception __BT_Exception = null;
					if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out __BT_Exception))
					{
						throw __BT_Exception;
					}
					System.DateTime __val  = new System.DateTime();
					if (System.DateTime.TryParse(value, out __val))
					{
						m_BeitragsrueckstandSeit_DateTime = __val;
					} else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		#endregion

		#region BeitragsrueckstandSeit_Datum
		/// <summary>
		/// Beitragsrückstand seit Format dd.mm.yyyy für GUIs
		/// </summary>
		[XmlIgnore()]
		public System.String BeitragsrueckstandSeit_Datum
		{
			get
			{
				if (m_BeitragsrueckstandSeit_DateTime.HasValue)
				{
					return m_BeitragsrueckstandSeit_DateTime.Value.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{
				// Same GUI rules as the other _Datum setters: a non-matching value is ignored, and
				// a matching value that is not a real date throws.
				System.Text.RegularExpressions.Regex __Regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if ((value != null) && __Regex.IsMatch(value))
				{
					System.DateTime __val = new System.DateTime();
					if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out __val))
					{
						m_BeitragsrueckstandSeit_DateTime = __val;
					} else {
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		#endregion

		#region VersicherungssummeOderLeistung
		/// <summary>
		/// Versicherungssumme / Leistung
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "VersicherungssummeOderLeistung", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_NichtOeffentlich()]
		public BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung> VersicherungssummeOderLeistung
		{
			// Creates an empty list on the first read, so callers can Add without a null check;
			// after null is assigned, the next read creates a fresh empty list.
			get
			{ 
				if(m_VersicherungssummeOderLeistung == null)
				{
					m_VersicherungssummeOderLeistung = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung>();
				}
				return m_VersicherungssummeOderLeistung;
			}
			set
			{ 
				m_VersicherungssummeOderLeistung = value;
			}
		}
		#endregion

		#region Tarife
		/// <summary>
		/// Tarif(e) PKV z.B. Ambulant, Stationär, Krankentagegeld, Kranken-Zusatz, Auslandsreise-Krankenversicherung, Zahnversicherung etc.
		/// Die angegebenen Tarife können variieren und eine komplette Auflistung ist nicht vorgesehen.
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Tarife", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxLaenge = "100", MinLaenge = "0")]
		public System.String Tarife
		{
			get
			{ 
				return m_Tarife;
			}
			set
			{ 
				// Follows the PkvName pattern, but the check comes from BT_ST_Text100 instead of
				// BT_ST_Text255.
				if (m_Tarife != value)
				{
					if (value != null)
					{
						BT_Exception __BT_Exception = null;
						if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text100.IsValid(value, out __BT_Exception))
						{
							throw __BT_Exception;
						}
					}
					m_Tarife = value;
				}
			}
		}
		#endregion

		#region Versichert
		/// <summary>
		/// Mitversicherung PKV
		/// Wert true -> Es liegt Mitversicherung vor
		/// Wert false -> Keine Mitversicherung
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Versichert", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		public System.Nullable<System.Boolean> Versichert
		{
			get
			{ 
				// Serialized as xsi:nil when null, like the other flags.
				return m_Versichert;
			}
			set
			{ 
				m_Versichert = value;
			}
		}
		#endregion
		#endregion
		
		#region initialize
		/// <summary>
		/// Sets sample values: "Test" for both texts, 1 January 2000 for every date and false for
		/// every flag. The dates go through the _DateTime properties and so skip the string checks,
		/// while the texts still pass their BT_ST_Text validation.
		/// </summary>
		public override void Initialize()
		{
			this.PkvName = "Test";
			this.VersichertSeit_DateTime = new DateTime(2000, 1, 1);
			this.VersichertBis_DateTime = new DateTime(2000, 1, 1);
			this.Vollversicherung = false;
			this.Beitragsrueckstand = false;
			this.BeitragsrueckstandSeit_DateTime = new DateTime(2000, 1, 1);
			this.Tarife = "Test";
			this.Versichert = false;
			//
			// VersicherungssummeOderLeistung
			//
			this.VersicherungssummeOderLeistung = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung>();
			// The list was replaced just above, so afterwards it holds exactly this one entry,
			// itself built with its init flag set.
			VersicherungssummeOderLeistung.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung(true));
		}
		#endregion
	}
}
