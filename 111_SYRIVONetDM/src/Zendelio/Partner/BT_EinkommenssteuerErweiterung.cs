using System;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
//Usings
using System.Xml;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
	/// <summary>
	/// Datenmausklasse für das BiPRO-Objekt BT_EinkommenssteuerErweiterung
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlType(Namespace = "http://services.insurer.example/bipro/zendelio-partner", TypeName = "EinkommenssteuerErweiterung")]
	public class BT_EinkommenssteuerErweiterung : BT_Erweiterung
	{
		//Standardkonstruktor 
		public BT_EinkommenssteuerErweiterung() : base ()
		{ }

		//Initialisierungskonstruktor
		public BT_EinkommenssteuerErweiterung(bool _initFlag) : base (_initFlag)
		{
			// Initialize runs only on request, after the base constructor. Because it is virtual,
			// an override runs before the derived constructor body.
			if (_initFlag)
			{
				Initialize();
			}
		}

		#region Properties
		#region Lohnsteuerklasse
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_Lohnsteuerklasse - Lohnsteuerklassen, für Berechnung Lohnsteuer
		/// DatenFeldKlasse: BT_DataEnum
		/// </summary>
		[XmlIgnore()]
		private BT_ST_Lohnsteuerklasse? m_Lohnsteuerklasse;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "Lohnsteuerklasse", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public BT_ST_Lohnsteuerklasse? Lohnsteuerklasse
		{
			get { return m_Lohnsteuerklasse; }
			set
			{
				// Enum setters accept any value, including null, with no check; only an actual
				// change is written.
				if (m_Lohnsteuerklasse != value)
				{
					m_Lohnsteuerklasse = value;
				}
			}
		}
		#endregion
		#region Veranlagung
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_Veranlagung - Steuerliche Veranlagung
		/// DatenFeldKlasse: BT_DataEnum
		/// </summary>
		[XmlIgnore()]
		private BT_ST_Veranlagung? m_Veranlagung;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "Veranlagung", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public BT_ST_Veranlagung? Veranlagung
		{
			get { return m_Veranlagung; }
			set
			{
				if (m_Veranlagung != value)
				{
					m_Veranlagung = value;
				}
			}
		}
		#endregion
		#region AnzahlKinderfreibetrag
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_AnzahlKinderfreibetrag - Anzahl des Kinderfreibetrages
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_AnzahlKinderfreibetrag;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "AnzahlKinderfreibetrag", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public decimal? AnzahlKinderfreibetrag
		{
			get { return m_AnzahlKinderfreibetrag; }
			set
			{
				if (m_AnzahlKinderfreibetrag != value)
				{
					// The allowance count is stored unchecked, so fractional and negative values
					// are accepted.
					m_AnzahlKinderfreibetrag = value;
				}
			}
		}
		#endregion
		#region SteuerJahr
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: BT_ST_Jahr - Spezifiziert ein Jahr. 
		/// DatenFeldKlasse: BT_DataInt
		/// </summary>
		[XmlIgnore()]
		private int? m_SteuerJahr;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "SteuerJahr", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxWert = "9999")]
		public int? SteuerJahr
		{
			get { return m_SteuerJahr; }
			set
			{
				if (m_SteuerJahr != value)
				{
					BT_Exception exc;
					// The tax year is checked by BT_ST_Jahr; the attribute declares at most 9999.
					// A null clears the year without any check.
					if (value != null && !BT_ST_Jahr.IsValid(value, out exc)) { throw exc; }
					m_SteuerJahr = value;
				}
			}
		}
		#endregion
		#region SteuerMonat
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: BT_ST_Monat - Monat einer Jahresangabe
		/// DatenFeldKlasse: BT_DataEnum
		/// </summary>
		[XmlIgnore()]
		private BT_ST_Monat? m_SteuerMonat;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "SteuerMonat", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public BT_ST_Monat? SteuerMonat
		{
			get { return m_SteuerMonat; }
			set
			{
				if (m_SteuerMonat != value)
				{
					m_SteuerMonat = value;
				}
			}
		}
		#endregion
		#region Betrachtungsweise
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: BT_ST_Zahlungsweise - Beschreibt die Zahlungsweise, in der Beträge ausgewiesen werden.
		/// DatenFeldKlasse: BT_DataEnum
		/// </summary>
		[XmlIgnore()]
		private BT_ST_Zahlungsweise? m_Betrachtungsweise;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "Betrachtungsweise", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public BT_ST_Zahlungsweise? Betrachtungsweise
		{
			get { return m_Betrachtungsweise; }
			set
			{
				if (m_Betrachtungsweise != value)
				{
					m_Betrachtungsweise = value;
				}
			}
		}
		#endregion
		#region GrvVersorgungswerkBeitragJahr
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_GrvVersorgungswerkBeitragJahr - GrvVersorgungswerkBeitragJahr
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_GrvVersorgungswerkBeitragJahr;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "GrvVersorgungswerkBeitragJahr", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? GrvVersorgungswerkBeitragJahr
		{
			get { return m_GrvVersorgungswerkBeitragJahr; }
			set
			{
				if (m_GrvVersorgungswerkBeitragJahr != value)
				{
					BT_Exception exc;
					// A null clears the contribution without a check. A non-null value must pass
					// BT_ST_Betrag, or its exception is thrown and the stored value stays
					// unchanged.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_GrvVersorgungswerkBeitragJahr = value;
				}
			}
		}
		#endregion
		#region LVBeitragJahr
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_LVBeitragJahr - Lebensversicherungsbeitrag für ein Jahr
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_LVBeitragJahr;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "LVBeitragJahr", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? LVBeitragJahr
		{
			get { return m_LVBeitragJahr; }
			set
			{
				if (m_LVBeitragJahr != value)
				{
					BT_Exception exc;
					// The life insurance contribution uses the same amount check; an invalid value
					// throws before assignment.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_LVBeitragJahr = value;
				}
			}
		}
		#endregion
		#region SonstigjalveNexJahr
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_SonstigjalveNexJahr - Sonstige Vorsorge für ein Jahr
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_SonstigjalveNexJahr;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "SonstigjalveNexJahr", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? SonstigjalveNexJahr
		{
			get { return m_SonstigjalveNexJahr; }
			set
			{
				if (m_SonstigjalveNexJahr != value)
				{
					BT_Exception exc;
					// Other provision uses the same amount check, with the same null and failure
					// rules.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_SonstigjalveNexJahr = value;
				}
			}
		}
		#endregion
		#region AngenommenerSteuersatzImAlter
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_AngenommenerSteuersatzImAlter - Angenommener Steuersatz im Alter
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_AngenommenerSteuersatzImAlter;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "AngenommenerSteuersatzImAlter", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? AngenommenerSteuersatzImAlter
		{
			get { return m_AngenommenerSteuersatzImAlter; }
			set
			{
				if (m_AngenommenerSteuersatzImAlter != value)
				{
					BT_Exception exc;
					// The assumed rate is checked by the amount rule (BT_ST_Betrag), not the
					// percentage rule, so the amount limits of two decimal places and
					// 9999999999.99 apply.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_AngenommenerSteuersatzImAlter = value;
				}
			}
		}
		#endregion
		#region NaeherungsrechnungDurchSteuersatz
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_NaherungDurchSteuersatz - Steuerliche Näherungsrechnung durch Steuersatz
		/// DatenFeldKlasse: BT_DataBool
		/// </summary>
		[XmlIgnore()]
		private bool? m_NaeherungsrechnungDurchSteuersatz;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "NaeherungsrechnungDurchSteuersatz", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public bool? NaeherungsrechnungDurchSteuersatz
		{
			get { return m_NaeherungsrechnungDurchSteuersatz; }
			set
			{
				if (m_NaeherungsrechnungDurchSteuersatz != value)
				{
					m_NaeherungsrechnungDurchSteuersatz = value;
				}
			}
		}
		#endregion
		#region MitKindernOderUnter23
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_MitKindernOderUnter23 - Mit Kindern oder unter 23
		/// DatenFeldKlasse: BT_DataBool
		/// </summary>
		[XmlIgnore()]
		private bool? m_MitKindernOderUnter23;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "MitKindernOderUnter23", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public bool? MitKindernOderUnter23
		{
			get { return m_MitKindernOderUnter23; }
			set
			{
				if (m_MitKindernOderUnter23 != value)
				{
					m_MitKindernOderUnter23 = value;
				}
			}
		}
		#endregion
		#region NaeherungsrechnungDurchZVE
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_NaeherungDurchZVE - Lohnsteuerberechnung ist im Wege der Näherungsrechnung durch Zuversteuerndes Einkommen
		/// DatenFeldKlasse: BT_DataBool
		/// </summary>
		[XmlIgnore()]
		private bool? m_NaeherungsrechnungDurchZVE;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "NaeherungsrechnungDurchZVE", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public bool? NaeherungsrechnungDurchZVE
		{
			get { return m_NaeherungsrechnungDurchZVE; }
			set
			{
				if (m_NaeherungsrechnungDurchZVE != value)
				{
					m_NaeherungsrechnungDurchZVE = value;
				}
			}
		}
		#endregion
		#region ZuVersteuerndesEinkommen
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_ZuVersteuerndesEinkommen - Zu versteuerndes Einkommen nach Verrechnung der Kinderfreibeträge
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_ZuVersteuerndesEinkommen;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "ZuVersteuerndesEinkommen", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? ZuVersteuerndesEinkommen
		{
			get { return m_ZuVersteuerndesEinkommen; }
			set
			{
				if (m_ZuVersteuerndesEinkommen != value)
				{
					BT_Exception exc;
					// Taxable income uses the amount check; a null clears it, and an invalid value
					// throws before the field changes.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_ZuVersteuerndesEinkommen = value;
				}
			}
		}
		#endregion
		#region LohnsteuerFaktor
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_LohnsteuerFaktor - Faktor für Berechnung der Lohnsteuer
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_LohnsteuerFaktor;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "LohnsteuerFaktor", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public decimal? LohnsteuerFaktor
		{
			get { return m_LohnsteuerFaktor; }
			set
			{
				if (m_LohnsteuerFaktor != value)
				{
					// The factor is stored unchecked; any decimal is accepted.
					m_LohnsteuerFaktor = value;
				}
			}
		}
		#endregion
		#endregion
		#region Methods
		/// <summary>
		/// Initialisierung 
		/// </summary>
		public override void Initialize()
		{
			// The placeholders go through the setters, so the validated fields are checked even
			// here.
			AngenommenerSteuersatzImAlter = 1.99M;
			AnzahlKinderfreibetrag = 1.99M;
			GrvVersorgungswerkBeitragJahr = 1.99M;
			LVBeitragJahr = 1.99M;
			MitKindernOderUnter23 = false;
			NaeherungsrechnungDurchSteuersatz = false;
			NaeherungsrechnungDurchZVE = false;
			SonstigjalveNexJahr = 1.99M;
			// Year 1 passes through the BT_ST_Jahr check.
			SteuerJahr = 1;
			ZuVersteuerndesEinkommen = 1.99M;
			// Lohnsteuerklasse, Veranlagung, SteuerMonat and Betrachtungsweise are not set by
			// Initialize and stay null.
			LohnsteuerFaktor = 1.99M;
		}
		#endregion
	}
}
