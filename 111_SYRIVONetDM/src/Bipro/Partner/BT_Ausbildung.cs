/*
 * Holds one education record of a partner as an XML and data-contract type in the partner
 * namespace, built on BT_Objekt. Each of the two dates is stored once as a nullable DateTime and
 * shown three ways: the raw value, an ISO string, and a German dd.MM.yyyy string for display. Of
 * the three, only the ISO string is serialized, and all three read and write the same field. Text
 * and date setters check input through BT_ST_ validators and throw the resulting BT_Exception
 * before anything is stored. Passing true to the constructor fills in test defaults through
 * Initialize once the base constructor has run.
 */
namespace SYRIVO.Net.DM.Bipro.Partner
{
	using System;
	using System.Xml;
	using System.ServiceModel;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;

	using SYRIVO.Net.DM.Bipro;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Basis;using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;

	/// <summary>
	/// XSD Type: Ausbildung
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/partner", TypeName="Ausbildung")]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class BT_Ausbildung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		
		public BT_Ausbildung()
        :
                base()
		{
		}
		
		/// <summary>
		/// With true, Initialize runs after the base constructor, so its assignments come after
		/// anything the base constructor set; with false, only the base constructor runs.
		/// </summary>
		public BT_Ausbildung(bool _initFlag)
        :
                base(_initFlag)
		{
			if (_initFlag)
			{
				this.Initialize();
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumAusbildungsartBasis m_ArtID;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/partner")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumAusbildungsartBasis ArtID
		{
			get
			{
				return this.m_ArtID;
			}
			set
			{
				this.m_ArtID = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Fachrichtung;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Fachrichtung", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="255", MinLaenge="0")]
		public string Fachrichtung
		{
			get
			{
				return this.m_Fachrichtung;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception ex;
				// Validation runs only for a non-null value that differs from the current one.
				// Null is always accepted and clears the text, and assigning the same string again
				// skips the check. Text that BT_ST_Text255 rejects throws the exception it
				// returned and leaves the old value in place.
				if (((m_Fachrichtung != value) 
							&& ((value != null) 
							&& (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out ex) == false))))
				{
					throw ex;
				}
				this.m_Fachrichtung = value;
			}
		}
		
		/// <summary>
		/// Single store for the completion date. Abschlussdatum, Abschlussdatum_DateTime and
		/// Abschlussdatum_Datum all read and write this field, so a date set through one view shows
		/// up in the other two.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<System.DateTime> m_Abschlussdatum_DateTime;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.Nullable<System.DateTime> Abschlussdatum_DateTime
		{
			get
			{
				return this.m_Abschlussdatum_DateTime;
			}
			set
			{
				this.m_Abschlussdatum_DateTime = value;
			}
		}
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Abschlussdatum", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		public string Abschlussdatum
		{
			get
			{
				// Only the date part is formatted, so 1 January 2000 at any time of day serializes
				// as "2000-01-01". With no value the getter yields null and the element is left
				// out of the XML.
				if (m_Abschlussdatum_DateTime.HasValue)
				{
					return m_Abschlussdatum_DateTime.Value.ToString("yyyy-MM-dd");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Null leaves the stored date unchanged; to clear it, set Abschlussdatum_DateTime
				// to null.
				if ((value != null))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception tempBT_Exception;
					// The BT_ST_Datum check comes before parsing, so text it rejects throws its
					// own exception and never reaches TryParse.
					if ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out tempBT_Exception) == false))
					{
						throw tempBT_Exception;
					}
					System.DateTime tempDate = new DateTime();
					// Parsing uses the current culture; an ISO string such as "2000-01-01" becomes
					// 1 January 2000 and reads back unchanged through the getter.
					if (DateTime.TryParse(value, out tempDate))
					{
						this.m_Abschlussdatum_DateTime = tempDate;
					}
					else
					{
						// Text that passed the format check but does not parse ends here with an
						// error-type message from the shared factory, built from the
						// FalschesDatumsFormat resource; the stored date stays as it was.
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Abschlussdatum_Datum
		{
			// Display form of the same date: 1 January 2000 gives "01.01.2000". This view is not
			// serialized.
			get
			{
				if (m_Abschlussdatum_DateTime.HasValue)
				{
					return m_Abschlussdatum_DateTime.Value.ToString("dd.MM.yyyy");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// The display setter ignores null, and text that does not match is dropped with no
				// error.
				System.Text.RegularExpressions.Regex test = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				// Matching text such as "31.12.1999" goes on to parsing, while "2000-01-01" does
				// not fit the pattern and leaves the stored date as it was.
				if (value != null && test.IsMatch(value))
				{
					System.DateTime tempDate = new DateTime();
					// Parsing is fixed to de-DE whatever the current culture is. Text that fits
					// the pattern but names no real day, such as "31.02.2000", throws the
					// date-format error instead of being dropped.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tempDate))
					{
						this.m_Abschlussdatum_DateTime = tempDate;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		/// <summary>
		/// Store for the company-entry date, shared the same way by Firmeneintritt_DateTime,
		/// Firmeneintritt and Firmeneintritt_Datum.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<System.DateTime> m_Firmeneintritt_DateTime;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.Nullable<System.DateTime> Firmeneintritt_DateTime
		{
			get
			{
				return this.m_Firmeneintritt_DateTime;
			}
			set
			{
				this.m_Firmeneintritt_DateTime = value;
			}
		}
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Firmeneintritt", IsNullable=false, Namespace="http://www.bipro.net/namespace/partner")]
		public string Firmeneintritt
		{
			get
			{
				if (m_Firmeneintritt_DateTime.HasValue)
				{
					return m_Firmeneintritt_DateTime.Value.ToString("yyyy-MM-dd");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Same order as for Abschlussdatum: null changes nothing, BT_ST_Datum validates
				// first, and then the current-culture parse must succeed or the format error is
				// thrown.
				if ((value != null))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception tempBT_Exception;
					if ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out tempBT_Exception) == false))
					{
						throw tempBT_Exception;
					}
					System.DateTime tempDate = new DateTime();
					if (DateTime.TryParse(value, out tempDate))
					{
						this.m_Firmeneintritt_DateTime = tempDate;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string Firmeneintritt_Datum
		{
			get
			{
				if (m_Firmeneintritt_DateTime.HasValue)
				{
					return m_Firmeneintritt_DateTime.Value.ToString("dd.MM.yyyy");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Null, or text not fitting the pattern, is ignored without error. Fitting text is
				// parsed as de-DE, so "15.04.2010" stores 15 April 2010 and "30.02.2010" throws.
				System.Text.RegularExpressions.Regex test = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				if (value != null && test.IsMatch(value))
				{
					System.DateTime tempDate = new DateTime();
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tempDate))
					{
						this.m_Firmeneintritt_DateTime = tempDate;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		/// <summary>
		/// Backing field for HoechsterAbschluss. It is stored without checks and not set by
		/// Initialize.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis m_HoechsterAbschluss;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="HoechsterAbschluss", IsNullable=true, Namespace="http://www.bipro.net/namespace/partner")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBildungsabschlussBasis HoechsterAbschluss
		{
			get
			{
				return this.m_HoechsterAbschluss;
			}
			set
			{
				this.m_HoechsterAbschluss = value;
			}
		}
		
		/// <summary>
		/// Setzt Variablen im Objekt auf Default Werte.
		/// </summary>
		public override void Initialize()
		{
			// Eigentliche Klasse
			this.Fachrichtung = "Test";
			// Both dates are set to 1 January 2000 through the DateTime views, so the serialized
			// elements read "2000-01-01" and the display views "01.01.2000". ArtID and
			// HoechsterAbschluss are not touched here.
			this.Abschlussdatum_DateTime = new System.DateTime(2000, 1, 1);
			this.Firmeneintritt_DateTime = new System.DateTime(2000, 1, 1);
		}
	}
}
