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
	/// Datenmausklasse für das BiPRO-Objekt BT_EinkommenErweiterung
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlType(Namespace = "http://services.insurer.example/bipro/zendelio-partner", TypeName = "EinkommenErweiterung")]
	public class BT_EinkommenErweiterung : BT_Erweiterung
	{
		//Standardkonstruktor 
		public BT_EinkommenErweiterung() : base ()
		{ }

		//Initialisierungskonstruktor
		public BT_EinkommenErweiterung(bool _initFlag) : base (_initFlag)
		{
			// Initialize runs only on request and only after the base constructor has finished.
			// Because it is virtual, a subclass override runs here before that subclass's own
			// constructor body.
			if (_initFlag)
			{
				Initialize();
			}
		}

		#region Properties
		#region KindergeldProMonat
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_KindergeldProMonat - Kindergeldpauschale pro Monat
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_KindergeldProMonat;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "KindergeldProMonat", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? KindergeldProMonat
		{
			// Returns null when no child benefit amount has been set or received; callers must
			// treat null as "not given", not as zero.
			get { return m_KindergeldProMonat; }
			set
			{
				// The check runs only when the value actually changes, so re-assigning the current
				// value can never throw, even if that value would fail validation today.
				if (m_KindergeldProMonat != value)
				{
					BT_Exception exc;
					// A null clears the amount without validation. Any other value must pass
					// BT_ST_Betrag.IsValid, which supplies the exception to throw. On a throw the
					// old value stays, because the assignment below is never reached.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_KindergeldProMonat = value;
				}
			}
		}
		#endregion
		#region NettoBerechnungsArt
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_NaeherungErfassung
		/// DatenFeldKlasse: BT_DataEnum
		/// </summary>
		[XmlIgnore()]
		private BT_ST_NaeherungErfassung? m_NettoBerechnungsArt;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "NettoBerechnungsArt", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public BT_ST_NaeherungErfassung? NettoBerechnungsArt
		{
			get { return m_NettoBerechnungsArt; }
			set
			{
				// Approximation enums take any value, including null, with no check.
				if (m_NettoBerechnungsArt != value)
				{
					m_NettoBerechnungsArt = value;
				}
			}
		}
		#endregion
		#region ZusaetzlicheJaehrlicheEinkuenfte
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_ZusaetzlicheJaehrlicheEinkuenfte - Zusätzliche jährliche Einkünfte neben festen Bezügen
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_ZusaetzlicheJaehrlicheEinkuenfte;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "ZusaetzlicheJaehrlicheEinkuenfte", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? ZusaetzlicheJaehrlicheEinkuenfte
		{
			get { return m_ZusaetzlicheJaehrlicheEinkuenfte; }
			set
			{
				if (m_ZusaetzlicheJaehrlicheEinkuenfte != value)
				{
					BT_Exception exc;
					// Same amount rule as the monthly fields: a null clears without a check, a
					// non-null value goes through BT_ST_Betrag and the field keeps its old value
					// if that throws.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_ZusaetzlicheJaehrlicheEinkuenfte = value;
				}
			}
		}
		#endregion
		#region SteuerPflichtigProMonat
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_SteuerPflichtigProMonat - Steuerpflichtiges Brutto
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_SteuerPflichtigProMonat;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "SteuerPflichtigProMonat", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? SteuerPflichtigProMonat
		{
			get { return m_SteuerPflichtigProMonat; }
			set
			{
				if (m_SteuerPflichtigProMonat != value)
				{
					BT_Exception exc;
					// A non-null taxable gross must pass the amount check before it is stored; a
					// null simply clears it.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_SteuerPflichtigProMonat = value;
				}
			}
		}
		#endregion
		#region SVPflichtigProMonat
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_SVPflichtigProMonat - Sozialversicherungspflichtiges Brutto
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_SVPflichtigProMonat;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "SVPflichtigProMonat", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? SVPflichtigProMonat
		{
			get { return m_SVPflichtigProMonat; }
			set
			{
				if (m_SVPflichtigProMonat != value)
				{
					BT_Exception exc;
					// The social-insurance gross uses the same amount check and the same null and
					// failure rules as the taxable gross above.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_SVPflichtigProMonat = value;
				}
			}
		}
		#endregion
		#region SteuerPflichtigVorgabeArt
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_NaeherungErfassung
		/// DatenFeldKlasse: BT_DataEnum
		/// </summary>
		[XmlIgnore()]
		private BT_ST_NaeherungErfassung? m_SteuerPflichtigVorgabeArt;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "SteuerPflichtigVorgabeArt", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public BT_ST_NaeherungErfassung? SteuerPflichtigVorgabeArt
		{
			get { return m_SteuerPflichtigVorgabeArt; }
			set
			{
				if (m_SteuerPflichtigVorgabeArt != value)
				{
					m_SteuerPflichtigVorgabeArt = value;
				}
			}
		}
		#endregion
		#region SVPflichtigVorgabeArt
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_NaeherungErfassung
		/// DatenFeldKlasse: BT_DataEnum
		/// </summary>
		[XmlIgnore()]
		private BT_ST_NaeherungErfassung? m_SVPflichtigVorgabeArt;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "SVPflichtigVorgabeArt", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public BT_ST_NaeherungErfassung? SVPflichtigVorgabeArt
		{
			get { return m_SVPflichtigVorgabeArt; }
			set
			{
				if (m_SVPflichtigVorgabeArt != value)
				{
					m_SVPflichtigVorgabeArt = value;
				}
			}
		}
		#endregion
		#region Monat
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: BT_ST_Monat - Monat einer Jahresangabe
		/// DatenFeldKlasse: BT_DataEnum
		/// </summary>
		[XmlIgnore()]
		private BT_ST_Monat? m_Monat;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "Monat", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public BT_ST_Monat? Monat
		{
			get { return m_Monat; }
			set
			{
				if (m_Monat != value)
				{
					m_Monat = value;
				}
			}
		}
		#endregion
		#region Jahr
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: BT_ST_Jahr - Spezifiziert ein Jahr. 
		/// DatenFeldKlasse: BT_DataInt
		/// </summary>
		[XmlIgnore()]
		private int? m_Jahr;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "Jahr", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxWert = "9999")]
		public int? Jahr
		{
			get { return m_Jahr; }
			set
			{
				if (m_Jahr != value)
				{
					BT_Exception exc;
					// The year is checked by BT_ST_Jahr, not by the amount check; the BT_Valid
					// attribute above declares at most 9999. A null clears the year without any
					// check.
					if (value != null && !BT_ST_Jahr.IsValid(value, out exc)) { throw exc; }
					m_Jahr = value;
				}
			}
		}
		#endregion
		#region SonstEinkommenMtl
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_SonstEinkommenMtl - Sonstiges monatliches Einkommen neben den festen Bezügen.
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_SonstEinkommenMtl;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "SonstEinkommenMtl", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? SonstEinkommenMtl
		{
			get { return m_SonstEinkommenMtl; }
			set
			{
				if (m_SonstEinkommenMtl != value)
				{
					BT_Exception exc;
					// Other monthly income follows the same amount rule: null clears, an invalid
					// value throws and leaves the field unchanged.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_SonstEinkommenMtl = value;
				}
			}
		}
		#endregion
		#region Versorgungspunkte
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_Versorgungspunkte - Wert der Versorgungspunkte
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_Versorgungspunkte;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "Versorgungspunkte", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public decimal? Versorgungspunkte
		{
			get { return m_Versorgungspunkte; }
			set
			{
				if (m_Versorgungspunkte != value)
				{
					// No range check happens here: any decimal, including negative values or ones
					// with many decimal places, is stored as given.
					m_Versorgungspunkte = value;
				}
			}
		}
		#endregion
		#region VorjahresGehalt
		//lokale Variablen

		/// <summary>
		/// Gehaltsperiode
		/// </summary>
		[XmlIgnore()]
		private BT_List<BT_VorjahresGehalt> m_VorjahresGehalt;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "VorjahresGehalt", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_NichtOeffentlich()]
		public BT_List<BT_VorjahresGehalt> VorjahresGehalt
		{
			// The getter never returns null. The list is created on first read, so callers can
			// call Add without testing for null first.
			get
			{
				if (m_VorjahresGehalt == null)
				{
					m_VorjahresGehalt = new BT_List<BT_VorjahresGehalt>();
				}
				return m_VorjahresGehalt;
			}
			set
			{
				// A null is accepted here; the next read then replaces it with a new empty list,
				// so the null never reaches a caller.
				m_VorjahresGehalt = value;
			}
		}
		#endregion
		#region BezuegeAlsBeamter
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: Zendelio:BT_ST_BezuegeAlsBeamter - Bezüge als Beamter
		/// DatenFeldKlasse: BT_DataBool
		/// </summary>
		[XmlIgnore()]
		private bool? m_BezuegeAlsBeamter;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "BezuegeAlsBeamter", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public bool? BezuegeAlsBeamter
		{
			get { return m_BezuegeAlsBeamter; }
			set
			{
				if (m_BezuegeAlsBeamter != value)
				{
					m_BezuegeAlsBeamter = value;
				}
			}
		}
		#endregion
		#region Gehaltsentwicklung
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: BT_ST_Prozent - Spezifiziert einen Prozentwert 
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_Gehaltsentwicklung;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "Gehaltsentwicklung", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MinWert = "0")]
		public decimal? Gehaltsentwicklung
		{
			get {
				return m_Gehaltsentwicklung;
			}
			set
			{
				if (m_Gehaltsentwicklung != value)
				{
					BT_Exception exc;
					// The percentage goes through BT_ST_Prozent rather than the amount check; the
					// BT_Valid attribute declares a minimum of 0. A null clears without a check.
					if (value != null && !BT_ST_Prozent.IsValid(value, out exc)) { throw exc; }
					m_Gehaltsentwicklung = value;
				}
			}
		}
		#endregion
		#region Wochenstunden
		//lokale Variablen

		/// <summary>
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_Wochenstunden;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "Wochenstunden", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		public decimal? Wochenstunden
		{
			get { return m_Wochenstunden; }
			set
			{
				if (m_Wochenstunden != value)
				{
					// Weekly hours are stored without any validation; any decimal value is
					// accepted.
					m_Wochenstunden = value;
				}
			}
		}
		#endregion
		#region Abfindung
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: BT_ST_Betrag - Abfindung
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_Abfindung;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "Abfindung", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? Abfindung
		{
			get { return m_Abfindung; }
			set
			{
				if (m_Abfindung != value)
				{
					BT_Exception exc;
					// The severance amount uses the amount check; a null clears it, and an invalid
					// value throws before the field changes.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_Abfindung = value;
				}
			}
		}
		#endregion
		#region HaushaltsBudget
		//lokale Variablen

		/// <summary>
		/// AttributKlasse: BT_ST_Haushaltsbudget - Spezifiziert den Wert des Haushaltsbudgets
		/// DatenFeldKlasse: BT_DataDecimal
		/// </summary>
		[XmlIgnore()]
		private decimal? m_HaushaltsBudget;

		/// <summary>
		/// XML-Serialisierung des Datenfeldes (über die OnSend- und OnReceive-Funktion)
		/// </summary>
		[DataMember()][XmlElement(ElementName = "HaushaltsBudget", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-partner")]
		[BT_Valid(MaxNachkommastellen = "2", MaxWert = "9999999999.99")]
		public decimal? HaushaltsBudget
		{
			get { return m_HaushaltsBudget; }
			set
			{
				if (m_HaushaltsBudget != value)
				{
					BT_Exception exc;
					// The household budget uses the amount check; a null clears it, and an invalid
					// value throws before the field changes.
					if (value != null && !BT_ST_Betrag.IsValid(value, out exc)) { throw exc; }
					m_HaushaltsBudget = value;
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
		    // The placeholder values are assigned through the setters, so each one still goes
		    // through validation. 1.99 has two decimal places and passes the amount rules.
		    KindergeldProMonat = 1.99M;
			ZusaetzlicheJaehrlicheEinkuenfte = 1.99M;
			SteuerPflichtigProMonat = 1.99M;
			SVPflichtigProMonat = 1.99M;
			// Year 1 is assigned through the BT_ST_Jahr check like any other year.
			Jahr = 1;
			SonstEinkommenMtl = 1.99M;
			Versorgungspunkte = 1.99M;
			// The enum fields (approximation types, Monat) are not set here and stay null.
			BezuegeAlsBeamter = false;
			Gehaltsentwicklung = 1.99M;
			Wochenstunden = 1.99M;
			Abfindung = 1.99M;
			HaushaltsBudget = 1.99M;
			// Any existing list is replaced, so calling Initialize again leaves exactly one entry,
			// not one more each time.
			VorjahresGehalt = new BT_List<BT_VorjahresGehalt>();
			// The added entry is built with its own init flag, so it carries its own placeholder
			// values.
			VorjahresGehalt.Add(new BT_VorjahresGehalt(true));
		}
		#endregion
	}
}
