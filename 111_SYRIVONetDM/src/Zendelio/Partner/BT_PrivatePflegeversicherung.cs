/*
 * Holds a partner's private long-term care insurance data as a serializable BT_Objekt, laid out
 * like the health insurance object but without full cover, tariffs or co-insurance. Each date
 * lives in one nullable DateTime field that three properties share: a _DateTime property, an ISO
 * string (yyyy-MM-dd) that the serializers write, and a dd.MM.yyyy string for GUIs that they skip.
 * Setters throw BT_Exception when the BT_ST_* checks or date parsing fail. The sum or benefit is a
 * single object, and its property never creates one on demand.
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
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "PrivatePflegeversicherung", Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
	public class BT_PrivatePflegeversicherung : BT_Objekt
	{
		#region private Felder 

		[XmlIgnore()]
		private System.String m_PpvName;
		[XmlIgnore()]
		private Nullable<System.DateTime> m_VersichertSeit_DateTime;
		[XmlIgnore()]
		private Nullable<System.DateTime> m_VersichertBis_DateTime;
		[XmlIgnore()]
		private Nullable<System.Boolean> m_Beitragsrueckstand;
		[XmlIgnore()]
		private Nullable<System.DateTime> m_BeitragsrueckstandSeit_DateTime;
		/// <summary>
		/// A single reference rather than a list; null until it is assigned or Initialize runs.
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung m_VersicherungssummeOderLeistung;

		#endregion

		#region Konstruktoren
		/// <summary>
		/// Leaves every field null; XmlSerializer depends on a public parameterless constructor.
		/// </summary>
		public BT_PrivatePflegeversicherung() : base()
		{}

		/// <summary>
		/// Runs the base constructor with the flag, then fills sample values only when the flag is
		/// true.
		/// </summary>
		public BT_PrivatePflegeversicherung(System.Boolean _initFlag) : base(_initFlag)
		{ 
			if(_initFlag)
			{
				Initialize();
			}
		}
		#endregion

		#region Properties zum Serialisieren und Deserialisieren des Wertes
		#region PpvName
		/// <summary>
		/// Name der PPV
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "PpvName", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public System.String PpvName
		{
			get
			{ 
				return m_PpvName;
			}
			set
			{ 
				// An unchanged value is neither validated nor stored again; null is accepted
				// without a check.
				if (m_PpvName != value)
				{
					if (value != null)
					{
						BT_Exception __BT_Exception = null;
						// If BT_ST_Text255 rejects the value, its exception is thrown and the
						// previous name survives.
						if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out __BT_Exception))
						{
							throw __BT_Exception;
						}
					}
					m_PpvName = value;
				}
			}
		}
		#endregion

		#region VersichertSeit
		/// <summary>
		/// Versicherung PPV bestehend seit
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

		[DataMember()]
		[XmlElement(ElementName = "VersichertSeit", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		public System.String VersichertSeit
		{
			// Returns null when no date is stored; because IsNullable is false, the element is
			// then omitted from the XML.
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
				// A null value does not clear the date; clearing is done through
				// VersichertSeit_DateTime.
				if (value != null)
				{
					BT_Exception __BT_Exception = null;
					if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out __BT_Exception))
					{
						throw __BT_Exception;
					}
					System.DateTime __val  = new System.DateTime();
					// Runs only after the BT_ST_Datum check passed; a string DateTime cannot read
					// still throws the FalschesDatumsFormat message.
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
		/// Versicherung PPV bestehend seit Format dd.mm.yyyy für GUIs
		/// </summary>
		[XmlIgnore()]
		public System.String VersichertSeit_Datum
		{
			// Same field as VersichertSeit, formatted day first; for 15 July 2010 this returns
			// "15.07.2010".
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
				// A value that does not match, or null, is skipped silently and the old date
				// remains.
				System.Text.RegularExpressions.Regex __Regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if ((value != null) && __Regex.IsMatch(value))
				{
					System.DateTime __val = new System.DateTime();
					// Parsed day first with de-DE, so "12.04.2019" becomes 12 April 2019; a
					// matching but impossible date such as "31.02.2019" throws.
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
		/// Versicherung PPV bestehend bis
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

		[DataMember()]
		[XmlElement(ElementName = "VersichertBis", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		public System.String VersichertBis
		{
			// Null when unset, which makes XmlSerializer leave out the VersichertBis element.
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
				// Same flow as VersichertSeit: null is ignored, a failed check or parse throws.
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
		/// Versicherung PPV bestehend bis Format dd.mm.yyyy für GUIs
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
				// Same GUI rules as VersichertSeit_Datum, applied to the end date.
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

		#region Beitragsrueckstand
		/// <summary>
		/// Beitragsrückstand PPV
		/// Wert true -> besteht Beitragsrückstand
		/// Wert false -> kein Beitragsrückstand
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "Beitragsrueckstand", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-partner")]
		public System.Nullable<System.Boolean> Beitragsrueckstand
		{
			// IsNullable is true, so a null flag is written as an xsi:nil element rather than
			// omitted.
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
			// The date is held separately from Beitragsrueckstand; nothing here requires the flag
			// to be true.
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
				// Null leaves the stored date unchanged; a rejected string throws before the field
				// is touched.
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
				// A non-matching input is ignored; a matching one that is not a valid date throws.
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
		public SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung VersicherungssummeOderLeistung
		{
			// Returns null until something is assigned; unlike the list in the health insurance
			// object, no instance is created on read.
			get
			{ 
				return m_VersicherungssummeOderLeistung;
			}
			set
			{ 
				m_VersicherungssummeOderLeistung = value;
			}
		}
		#endregion
		#endregion
		
		#region initialize
		/// <summary>
		/// Sets sample values: "Test" for the name, 1 January 2000 for every date and false for the
		/// arrears flag. The dates bypass the string checks through the _DateTime properties, and
		/// the sum or benefit is a new object built with its init flag set.
		/// </summary>
		public override void Initialize()
		{
			this.PpvName = "Test";
			this.VersichertSeit_DateTime = new DateTime(2000, 1, 1);
			this.VersichertBis_DateTime = new DateTime(2000, 1, 1);
			this.Beitragsrueckstand = false;
			this.BeitragsrueckstandSeit_DateTime = new DateTime(2000, 1, 1);
			//
			// VersicherungssummeOderLeistung
			//
			this.VersicherungssummeOderLeistung = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung(true);
		}
		#endregion
	}
}
