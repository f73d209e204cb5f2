/*
 * Describes an animal as an insured item built on BT_Gegenstand, covering type, breeds, name,
 * registration number, birth date, sex, colour and use in the sachen namespace. Rasse and
 * Hunderasse are string lists that their getters create on first read, so callers can add to them
 * without a null check. Name, Farbe and the elements of an assigned Rasse list are checked by
 * BT_ST_ text validators. The birth date is held once as a nullable DateTime, behind an ISO string
 * for serialization and a dd.MM.yyyy string for display. The constructor with true fills in test
 * values through Initialize after the base constructor.
 */
namespace SYRIVO.Net.DM.Bipro.Sachen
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
	/// XSD Type: Tier
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/sachen", TypeName="Tier")]
	[System.Runtime.Serialization.DataContractAttribute()]
	public class BT_Tier : SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand
	{
		
		public BT_Tier()
        :
                base()
		{
		}
		
		public BT_Tier(bool _initFlag)
        :
                base(_initFlag)
		{
			if (_initFlag)
			{
				this.Initialize();
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Tierart> m_ArtID;
		
		/// <summary>
		/// Because the element is declared nullable, a null type code is written as an empty
		/// element marked xsi:nil.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/sachen")]
		public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Tierart> ArtID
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
		private SYRIVO.Net.DM.Basis.BT_List<string> m_Rasse;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Rasse", IsNullable=false, Namespace="http://www.bipro.net/namespace/sachen")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="80", MinLaenge="0")]
		public SYRIVO.Net.DM.Basis.BT_List<string> Rasse
		{
			get
			{
				// An empty list is created on first read, so the getter never returns null; after
				// Rasse is set to null, the next read returns a fresh empty list.
				if ((this.m_Rasse == null))
				{
					this.m_Rasse = new SYRIVO.Net.DM.Basis.BT_List<string>();
				}
				return this.m_Rasse;
			}
			set
			{
				// Only a different, non-null list is checked, element by element in index order.
				// The first element BT_ST_Text080 rejects throws, and the old list stays. Strings
				// added later through the list the getter returns do not pass through this check.
				if (((this.m_Rasse != value) 
							&& (value != null)))
				{
					for (int i = 0; (i < value.Count); i = (i + 1))
					{
						SYRIVO.Net.Global.Meldung.BT_Exception ex;
						if ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text080.IsValid(value[i], out ex) == false))
						{
							throw ex;
						}
					}
				}
				this.m_Rasse = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Basis.BT_List<string> m_Hunderasse;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Hunderasse", IsNullable=false, Namespace="http://www.bipro.net/namespace/sachen")]
		public SYRIVO.Net.DM.Basis.BT_List<string> Hunderasse
		{
			get
			{
				// Created on first read just like Rasse, but the setter below stores any list with
				// no element checks.
				if ((this.m_Hunderasse == null))
				{
					this.m_Hunderasse = new SYRIVO.Net.DM.Basis.BT_List<string>();
				}
				return this.m_Hunderasse;
			}
			set
			{
				this.m_Hunderasse = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Name;
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Name", IsNullable=false, Namespace="http://www.bipro.net/namespace/sachen")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="60", MinLaenge="0")]
		public string Name
		{
			get
			{
				return this.m_Name;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception ex;
				// A non-null name that differs from the current one must pass BT_ST_Text060; null
				// clears it, and a rejected name throws before anything is stored.
				if (((m_Name != value) 
							&& ((value != null) 
							&& (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text060.IsValid(value, out ex) == false))))
				{
					throw ex;
				}
				this.m_Name = value;
			}
		}
		
		/// <summary>
		/// Backing field for the registration number, stored as given with no check.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Registriernummer;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		///  Registriernummer
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Registriernummer", IsNullable=false, Namespace="http://www.bipro.net/namespace/sachen")]
		public string Registriernummer
		{
			get
			{
				return this.m_Registriernummer;
			}
			set
			{
				this.m_Registriernummer = value;
			}
		}
		
		/// <summary>
		/// Single store for the birth date, shared by Geburtsdatum_DateTime, the ISO Geburtsdatum
		/// and the display Geburtsdatum_Datum.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<System.DateTime> m_Geburtsdatum_DateTime;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public System.Nullable<System.DateTime> Geburtsdatum_DateTime
		{
			get
			{
				return this.m_Geburtsdatum_DateTime;
			}
			set
			{
				this.m_Geburtsdatum_DateTime = value;
			}
		}
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Geburtsdatum", IsNullable=false, Namespace="http://www.bipro.net/namespace/sachen")]
		public string Geburtsdatum
		{
			get
			{
				if (m_Geburtsdatum_DateTime.HasValue)
				{
					// Only the date part is written, so 1 January 2000 serializes as "2000-01-01";
					// with no value the getter returns null and the element is left out.
					return m_Geburtsdatum_DateTime.Value.ToString("yyyy-MM-dd");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Null leaves the stored date unchanged. Other text must pass BT_ST_Datum before
				// it is parsed, and a rejected string throws that validator's exception.
				if ((value != null))
				{
					SYRIVO.Net.Global.Meldung.BT_Exception tempBT_Exception;
					if ((SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out tempBT_Exception) == false))
					{
						throw tempBT_Exception;
					}
					System.DateTime tempDate = new DateTime();
					// Parsed with the current culture; text that passed the check but fails here
					// throws the FalschesDatumsFormat error and leaves the date as it was.
					if (DateTime.TryParse(value, out tempDate))
					{
						this.m_Geburtsdatum_DateTime = tempDate;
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
		public string Geburtsdatum_Datum
		{
			get
			{
				if (m_Geburtsdatum_DateTime.HasValue)
				{
					return m_Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy");
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Null or text not fitting the pattern is skipped without error. Fitting text is
				// parsed as de-DE, so "03.07.2015" stores 3 July 2015, while "31.04.2015" throws
				// the format error.
				System.Text.RegularExpressions.Regex test = new System.Text.RegularExpressions.Regex("[0-3][0-9].[0-1][0-9].\\d{4}");
				if ((value != null) && test.IsMatch(value))
				{
					System.DateTime tempDate = new DateTime();
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out tempDate))
					{
						this.m_Geburtsdatum_DateTime = tempDate;
					}
					else
					{
						throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
					}
				}
			}
		}
		
		/// <summary>
		/// Because the element is declared nullable, a null sex is written as xsi:nil rather than
		/// omitted.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_TierGeschlecht> m_Geschlecht;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Geschlecht", IsNullable=true, Namespace="http://www.bipro.net/namespace/sachen")]
		public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_TierGeschlecht> Geschlecht
		{
			get
			{
				return this.m_Geschlecht;
			}
			set
			{
				this.m_Geschlecht = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private string m_Farbe;
		
		/// <summary>
		/// Xml Schema documentation: Optionales Element
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Farbe", IsNullable=false, Namespace="http://www.bipro.net/namespace/sachen")]
		[SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge="60", MinLaenge="0")]
		public string Farbe
		{
			get
			{
				return this.m_Farbe;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception ex;
				// Same rule as Name, again with BT_ST_Text060: null clears the colour, an
				// unchanged value skips the check, and rejected text throws before storing.
				if (((m_Farbe != value) 
							&& ((value != null) 
							&& (SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text060.IsValid(value, out ex) == false))))
				{
					throw ex;
				}
				this.m_Farbe = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_TierNutzungsart> m_Nutzungsart;
		
		/// <summary>
		/// Nullable use code, stored unchecked and written as xsi:nil when null.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Nutzungsart", IsNullable=true, Namespace="http://www.bipro.net/namespace/sachen")]
		public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_TierNutzungsart> Nutzungsart
		{
			get
			{
				return this.m_Nutzungsart;
			}
			set
			{
				this.m_Nutzungsart = value;
			}
		}
		
		/// <summary>
		/// Setzt Variablen im Objekt auf Default Werte.
		/// </summary>
		public override void Initialize()
		{
			// Eigentliche Klasse
			this.Rasse = new SYRIVO.Net.DM.Basis.BT_List<string>();
			// Rasse is first replaced by an empty list, which passes the element loop with nothing
			// to check; "Test" is then added to the returned list directly, so the setter does not
			// check that string.
			this.Rasse.Add("Test");
			this.Hunderasse = new SYRIVO.Net.DM.Basis.BT_List<string>();
			// Hunderasse is filled the same way, without any element check.
			this.Hunderasse.Add("Test");
			this.Name = "Test";
			this.Registriernummer = "Test";
			// The birth date goes straight into the DateTime view, so it serializes as
			// "2000-01-01" and displays as "01.01.2000".
			this.Geburtsdatum_DateTime = new System.DateTime(2000, 1, 1);
			// Farbe passes through its checked setter; Geschlecht, Nutzungsart and ArtID keep
			// their defaults.
			this.Farbe = "Test";
		}
	}
}
