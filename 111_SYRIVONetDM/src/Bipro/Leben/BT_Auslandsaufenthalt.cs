/*
 * Holds a stay abroad as an object in the BiPRO leben XML namespace that both DataContract and
 * XmlSerializer can write, with country, area, start date and duration. The start date is stored
 * once, as a nullable DateTime, and exposed three ways: directly, as the yyyy-MM-dd string that
 * the Beginn XML element uses, and as a dd.MM.yyyy string for German input and display. Setting
 * any of the three changes what the other two return. The text and date setters check their input
 * and throw a BT_Exception when it is rejected, and the true-flag constructor fills in sample
 * values through Initialize.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	[Serializable]
	[DataContract()]
	[XmlType(TypeName = "Auslandsaufenthalt", Namespace = "http://www.bipro.net/namespace/leben")]
	public class BT_Auslandsaufenthalt : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		#region Attribute, nicht serialisierbar
		/// <summary>
		/// Nullable so that an unset country is different from every enum value; because Land is
		/// serialized with IsNullable = true, XmlSerializer writes a nil element for null.
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Laenderkennzeichen? m_Land;

		
		[XmlIgnore()]
		private string m_Gebiet;

		
		[XmlIgnore()]
		private System.DateTime? m_Beginn_DateTime;

		
		[XmlIgnore()]
		private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer m_Dauer;
		#endregion

		#region Konstruktoren
		
		/// <summary>
		/// Default-Konstruktor
		/// </summary>
		public BT_Auslandsaufenthalt()
		{}
		
		/// <summary>
		/// _initFlag = true ruft die Methode "Initialize" auf
		/// </summary>
		public BT_Auslandsaufenthalt(bool _initFlag) : base(_initFlag)
		{
			// The base constructor has already run with the same flag, so this class's sample
			// values are applied after the base class's.
			if (_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion
		#region serialisierbare Attribute

		[DataMember()]
		[XmlElement(ElementName = "Land", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Laenderkennzeichen? Land
		{
			get
			{
				return m_Land;
			}
			set
			{
				m_Land = value;
			}
		}
	
		[DataMember()]
		[XmlElement(ElementName = "Gebiet", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		[SYRIVO.Net.Global.Serialisierung.BT_Valid(MinLaenge = "0", MaxLaenge = "80")]
		public string Gebiet
		{
			get
			{
				return m_Gebiet;
			}
			set
			{
				// Validation is skipped when the value is unchanged or null, so null clears the
				// area without a check. When BT_ST_Text080.IsValid reports false, the exception it
				// hands back through c is thrown before the assignment, and the old value stays.
				if ((this.m_Gebiet != value) && (value != null))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception c;
					if (!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text080.IsValid(value, out c))) throw c;
				}
				m_Gebiet = value;
			}
		}

		#endregion
		#region CSharp-spezifische Attribute

		[XmlIgnore()]
		public System.DateTime? Beginn_DateTime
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
		#endregion
		#region serialisierbare CSharp-spezifische Attribute

		[DataMember()]
		[XmlElement(ElementName = "Beginn", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		public string Beginn
		{
			get
			{
				// Example: a start of 1 January 2000 is written as "2000-01-01". With no start the
				// getter returns null, and XmlSerializer then leaves the non-nullable element out.
				if (m_Beginn_DateTime != null)
				{
					return m_Beginn_DateTime.Value.ToString("yyyy-MM-dd");
				}
				return null;
			}
			set
			{
				// Null leaves the stored date unchanged instead of clearing it, so clearing has to
				// go through Beginn_DateTime.
				if (value != null)
				{
					SYRIVO.Net.Global.Meldung.BT_Exception c;
					if (!(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out c))) throw c;
					System.DateTime dt;
					dt = new System.DateTime();
					// The format check runs first, and the string is then parsed with the current
					// thread culture. A failed parse throws the FalschesDatumsFormat message.
					if (DateTime.TryParse(value, out dt))
					{
						m_Beginn_DateTime = dt;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		[XmlIgnore()]
		public string Beginn_Datum
		{
			get
			{
				if (m_Beginn_DateTime != null)
				{
					// Example: 1 January 2000 is shown as "01.01.2000".
					return m_Beginn_DateTime.Value.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{
				System.Text.RegularExpressions.Regex regex;
				// The dots are unescaped and the pattern is unanchored, so any character may
				// separate the parts and longer text containing such a run also matches; input
				// that does not match is silently ignored, as is a null value.
				regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				if (value != null && regex.IsMatch(value))
				{
					DateTime dt;
					dt = new DateTime();
					// Parsing uses de-DE explicitly, so the day comes before the month whatever
					// the thread culture is. A string that fits the pattern but names an
					// impossible date, such as 31.02.2000, fails here and throws.
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dt))
					{
						m_Beginn_DateTime = dt;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}

		#endregion
		#region serialisierbare Objekt-Attribute
	
		[DataMember()]
		[XmlElement(ElementName = "Dauer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
		public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer Dauer
		{
			get
			{
				return m_Dauer;
			}
			set
			{
				m_Dauer = value;
			}
		}


        #endregion
    
		#region Methoden

		/// <summary>
		/// Gebiet goes through its setter, so the sample text passes the 80-character check. Land
		/// stays null, and Dauer is built with its own init flag set.
		/// </summary>
		public override void Initialize()
		{
			this.Gebiet = "Test";
			this.Beginn_DateTime = new DateTime(2000, 1, 1);
			this.Dauer = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer(true);
		}
		#endregion
	}
}
