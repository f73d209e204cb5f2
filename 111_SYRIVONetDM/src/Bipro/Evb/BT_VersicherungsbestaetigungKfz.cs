/*
 * Holds the data of a vehicle insurance confirmation and maps it to and from XML and data
 * contracts. Each date is stored once, in a nullable DateTime field, and is exposed three ways.
 * The _DateTime property reads and writes the field directly. A string property, serialized as the
 * XML element, converts to and from ISO form after checking with BT_ST_Zeitstempel or BT_ST_Datum.
 * An XmlIgnore _Datum property does the same in German dd.MM.yyyy form. Because all three share
 * one field, a value set through any of them shows through the others.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;


namespace SYRIVO.Net.DM.Bipro.Evb
{
	/// <summary>
	/// 
	///     Datenobjekt der Versicherungsbestätigung Kfz
	///     
	/// 
	/// </summary>
	[Serializable()]
	[DataContract]
	[XmlType(TypeName="VersicherungsbestaetigungKfz", Namespace="http://www.bipro.net/namespace/evb")]
	public class BT_VersicherungsbestaetigungKfz : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		#region Felder für Attribute
		#endregion
		#region Felder für Klassenvariablen
		// Versicherungsbestätigungsnummer
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Versicherungsbestaetigungsnummer;

		// Versicherungsbestätigungsart
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VbArt> m_VbArt;

		// Versicherungsbestätigung abrufbar ab Datum / Zeitpunkt
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private Nullable<DateTime> m_VbAbrufbarAb_DateTime;

		// Versicherungsbestätigung abrufbar bis Datum
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private Nullable<DateTime> m_VbAbrufbarBis_DateTime;

		// 
		// 
		// Zulassungsfahrten
		// 
		// 
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private Nullable<bool> m_Zulassungsfahrten;

		// 
		// 
		// Mietfahrzeug für Selbstfahrer
		// 
		// 
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private Nullable<bool> m_MietfahrzeugFuerSelbstfahrer;

		// Datum Versicherungsbeginn
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private Nullable<DateTime> m_DatumVersicherungsbeginn_DateTime;

		// Halter weicht von Versicherungsnehmer ab
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private Nullable<bool> m_HalterAbweichendVonVersicherungsnehmer;

		// 
		// 
		// Die Versicherungsbestätigung wird herausgegeben von
		// 
		// 
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VbAusgegebenDurch> m_VbAusgegebenDurch;

		#endregion
		#region Konstruktoren
		public BT_VersicherungsbestaetigungKfz()
		{
		}
		/// <summary>
		/// The flag is also passed to the base constructor, and Initialize here runs only after
		/// that base constructor has returned.
		/// </summary>
		public BT_VersicherungsbestaetigungKfz(bool _initFlag)
			:base(_initFlag)
		{
			// Vorbelegung aller nicht optionalen Elemente der Klasse mit Default Werten
			if(_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion
	
		#region Properties
		// Versicherungsbestätigungsnummer
		[DataMember()]
		[XmlElement(ElementName="Versicherungsbestaetigungsnummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string Versicherungsbestaetigungsnummer
		{  
			get
			{
				return m_Versicherungsbestaetigungsnummer; 
			}
			set
			{
				m_Versicherungsbestaetigungsnummer = value;
			}
		}
		// Versicherungsbestätigungsart
		[DataMember()]
		[XmlElement(ElementName="VbArt", IsNullable=true, Namespace="http://www.bipro.net/namespace/evb")]
		public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VbArt> VbArt
		{  
			get
			{
				return m_VbArt; 
			}
			set
			{
				m_VbArt = value;
			}
		}
		// Versicherungsbestätigung abrufbar ab Datum / Zeitpunkt
		[XmlIgnore()]
		public Nullable<DateTime> VbAbrufbarAb_DateTime
		{  
			get
			{
				return m_VbAbrufbarAb_DateTime; 
			}
			set
			{
				m_VbAbrufbarAb_DateTime = value;
			}
		}
		// Versicherungsbestätigung abrufbar ab Datum / Zeitpunkt
		[DataMember()]
		[XmlElement(ElementName="VbAbrufbarAb", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string VbAbrufbarAb
		{  
			// Returns null when the field is unset. With IsNullable=false, the XmlSerializer then
			// leaves out the VbAbrufbarAb element instead of writing an empty or nil one.
			// Otherwise the value is formatted as yyyy-MM-ddTHH:mm:ss, where the T is copied
			// literally.
			get
			{
				if(m_VbAbrufbarAb_DateTime == null)
				{
					return null;
				}
				else
				{
					DateTime dateVal = (DateTime) m_VbAbrufbarAb_DateTime;
					return dateVal.ToString("yyyy-MM-ddTHH:mm:ss");	
				}
			}
			// A null value is skipped, so it leaves the stored date unchanged; to clear the date,
			// assign null to VbAbrufbarAb_DateTime. Non-null input must first pass
			// BT_ST_Zeitstempel.IsValid, and that exception is rethrown as is. Only then is the
			// input parsed with DateTime.TryParse under the current thread culture, and a parse
			// failure throws the FalschesDatumZeitFormat message. On any throw the field keeps its
			// old value.
			set
			{
				if(value != null)
				{
					BT_Exception exc;					
					if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zeitstempel.IsValid(value, out exc))
					{
						throw exc;
					}
					DateTime dateVal = new DateTime();
					if(DateTime.TryParse(value, out dateVal))
					{
						m_VbAbrufbarAb_DateTime = dateVal;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}
		// Versicherungsbestätigung abrufbar ab Datum / Zeitpunkt
		[XmlIgnore()]
		public string VbAbrufbarAb_Datum
		{  
			// Reads the same field in German day-month-year order with a literal T before the
			// time; the date part of 1 January 2000 renders as 01.01.2000.
			get
			{
				if(m_VbAbrufbarAb_DateTime == null)
				{
					return null;
				}
				else
				{
					DateTime dateVal = (DateTime) m_VbAbrufbarAb_DateTime;
					return dateVal.ToString("dd.MM.yyyyTHH:mm:ss");	
				}
			}
			// No BT_ST_ validator is called here. The regex only has to match somewhere in the
			// string, and parsing then uses the de-DE culture whatever the thread culture is. For
			// example, 01.01.2000 matches and is stored, while 2000-01-01 does not match and
			// leaves the field unchanged.
			set
			{
				Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				// Non-matching input and a null value are silently ignored.
				if(value != null && regex.IsMatch(value))
				{
					DateTime dateVal = new DateTime();
					if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dateVal))
					{
						m_VbAbrufbarAb_DateTime = dateVal;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}
		// Versicherungsbestätigung abrufbar bis Datum
		[XmlIgnore()]
		public Nullable<DateTime> VbAbrufbarBis_DateTime
		{  
			get
			{
				return m_VbAbrufbarBis_DateTime; 
			}
			set
			{
				m_VbAbrufbarBis_DateTime = value;
			}
		}
		// Versicherungsbestätigung abrufbar bis Datum
		[DataMember()]
		[XmlElement(ElementName="VbAbrufbarBis", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string VbAbrufbarBis
		{  
			// Date-only counterpart of VbAbrufbarAb: the Initialize default serializes as
			// 2000-01-01, and a null field leaves the element out of the XML.
			get
			{
				if(m_VbAbrufbarBis_DateTime == null)
				{
					return null;
				}
				else
				{
					DateTime dateVal = (DateTime) m_VbAbrufbarBis_DateTime;
					return dateVal.ToString("yyyy-MM-dd");	
				}
			}
			// Checks with BT_ST_Datum instead of BT_ST_Zeitstempel and reports
			// FalschesDatumsFormat when parsing fails; null again leaves the stored date as it is.
			set
			{
				if(value != null)
				{
					BT_Exception exc;					
					if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out exc))
					{
						throw exc;
					}
					DateTime dateVal = new DateTime();
					if(DateTime.TryParse(value, out dateVal))
					{
						m_VbAbrufbarBis_DateTime = dateVal;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		// Versicherungsbestätigung abrufbar bis Datum
		[XmlIgnore()]
		public string VbAbrufbarBis_Datum
		{  
			get
			{
				if(m_VbAbrufbarBis_DateTime == null)
				{
					return null;
				}
				else
				{
					DateTime dateVal = (DateTime) m_VbAbrufbarBis_DateTime;
					return dateVal.ToString("dd.MM.yyyy");	
				}
			}
			// Works like the VbAbrufbarAb_Datum setter: 01.01.2000 is parsed with de-DE and
			// stored, while a string that fails the regex, or null, changes nothing.
			set
			{
				Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if(value != null && regex.IsMatch(value))
				{
					DateTime dateVal = new DateTime();
					if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dateVal))
					{
						m_VbAbrufbarBis_DateTime = dateVal;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		// 
		// 
		// Zulassungsfahrten
		// 
		// 
		[DataMember()]
		[XmlElement(ElementName="Zulassungsfahrten", IsNullable=true, Namespace="http://www.bipro.net/namespace/evb")]
		public Nullable<bool> Zulassungsfahrten
		{  
			// Unlike the string-backed elements, a nullable element declared with IsNullable=true
			// is written with xsi:nil when it is null instead of being left out.
			get
			{
				return m_Zulassungsfahrten; 
			}
			set
			{
				m_Zulassungsfahrten = value;
			}
		}
		// 
		// 
		// Mietfahrzeug für Selbstfahrer
		// 
		// 
		[DataMember()]
		[XmlElement(ElementName="MietfahrzeugFuerSelbstfahrer", IsNullable=true, Namespace="http://www.bipro.net/namespace/evb")]
		public Nullable<bool> MietfahrzeugFuerSelbstfahrer
		{  
			get
			{
				return m_MietfahrzeugFuerSelbstfahrer; 
			}
			set
			{
				m_MietfahrzeugFuerSelbstfahrer = value;
			}
		}
		// Datum Versicherungsbeginn
		[XmlIgnore()]
		public Nullable<DateTime> DatumVersicherungsbeginn_DateTime
		{  
			get
			{
				return m_DatumVersicherungsbeginn_DateTime; 
			}
			set
			{
				m_DatumVersicherungsbeginn_DateTime = value;
			}
		}
		// Datum Versicherungsbeginn
		[DataMember()]
		[XmlElement(ElementName="DatumVersicherungsbeginn", IsNullable=false, Namespace="http://www.bipro.net/namespace/evb")]
		public string DatumVersicherungsbeginn
		{  
			// Uses the same ISO date form as VbAbrufbarBis, so the Initialize default reads back
			// as 2000-01-01.
			get
			{
				if(m_DatumVersicherungsbeginn_DateTime == null)
				{
					return null;
				}
				else
				{
					DateTime dateVal = (DateTime) m_DatumVersicherungsbeginn_DateTime;
					return dateVal.ToString("yyyy-MM-dd");	
				}
			}
			// Follows the VbAbrufbarBis rules: the BT_ST_Datum check comes first, then a
			// current-culture parse, with FalschesDatumsFormat on failure; null is ignored.
			set
			{
				if(value != null)
				{
					BT_Exception exc;					
					if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out exc))
					{
						throw exc;
					}
					DateTime dateVal = new DateTime();
					if(DateTime.TryParse(value, out dateVal))
					{
						m_DatumVersicherungsbeginn_DateTime = dateVal;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		// Datum Versicherungsbeginn
		[XmlIgnore()]
		public string DatumVersicherungsbeginn_Datum
		{  
			get
			{
				if(m_DatumVersicherungsbeginn_DateTime == null)
				{
					return null;
				}
				else
				{
					DateTime dateVal = (DateTime) m_DatumVersicherungsbeginn_DateTime;
					return dateVal.ToString("dd.MM.yyyy");	
				}
			}
			// Parses a string that matches the regex with de-DE and DateTimeStyles.None, so a
			// date-only input is stored at midnight of that day.
			set
			{
				Regex regex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if(value != null && regex.IsMatch(value))
				{
					DateTime dateVal = new DateTime();
					if(DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dateVal))
					{
						m_DatumVersicherungsbeginn_DateTime = dateVal;
					}
					else
					{
						throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		// Halter weicht von Versicherungsnehmer ab
		[DataMember()]
		[XmlElement(ElementName="HalterAbweichendVonVersicherungsnehmer", IsNullable=true, Namespace="http://www.bipro.net/namespace/evb")]
		public Nullable<bool> HalterAbweichendVonVersicherungsnehmer
		{  
			get
			{
				return m_HalterAbweichendVonVersicherungsnehmer; 
			}
			set
			{
				m_HalterAbweichendVonVersicherungsnehmer = value;
			}
		}
		// 
		// 
		// Die Versicherungsbestätigung wird herausgegeben von
		// 
		// 
		[DataMember()]
		[XmlElement(ElementName="VbAusgegebenDurch", IsNullable=true, Namespace="http://www.bipro.net/namespace/evb")]
		public Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_VbAusgegebenDurch> VbAusgegebenDurch
		{  
			get
			{
				return m_VbAusgegebenDurch; 
			}
			set
			{
				m_VbAusgegebenDurch = value;
			}
		}
		#endregion
		#region Initialization
		/// <summary>
		/// Sets the required elements through the _DateTime and bool properties, so the string
		/// validators and regexes are bypassed. VbArt and VbAusgegebenDurch are left untouched, and
		/// Versicherungsbestaetigungsnummer gets the literal "Test". The three dates become
		/// midnight of 1 January 2000, which reads back as 2000-01-01 through the XML properties.
		/// </summary>
		public override void Initialize()
		{
			// Versicherungsbestätigungsnummer
			this.Versicherungsbestaetigungsnummer = "Test";
			// Versicherungsbestätigung abrufbar ab Datum / Zeitpunkt
			this.VbAbrufbarAb_DateTime = new DateTime(2000, 1, 1);
			// Versicherungsbestätigung abrufbar bis Datum
			this.VbAbrufbarBis_DateTime = new DateTime(2000, 1, 1);
			// 
			// 
			// Zulassungsfahrten
			// 
			// 
			this.Zulassungsfahrten = false;
			// 
			// 
			// Mietfahrzeug für Selbstfahrer
			// 
			// 
			this.MietfahrzeugFuerSelbstfahrer = false;
			// Datum Versicherungsbeginn
			this.DatumVersicherungsbeginn_DateTime = new DateTime(2000, 1, 1);
			// Halter weicht von Versicherungsnehmer ab
			this.HalterAbweichendVonVersicherungsnehmer = false;
		}
	}
	#endregion
} //end of root class BT_VersicherungsbestaetigungKfz
