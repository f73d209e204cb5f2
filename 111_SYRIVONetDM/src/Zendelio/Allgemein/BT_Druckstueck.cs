/*
 * A serializable data object derived from BT_Objekt that carries an identifier, a version, short
 * and long labels, a page count and a filled-in flag. Each string property checks a changed,
 * non-null value against a text or ID type before storing it. The nullable page count and flag are
 * stored without any check. The initializing constructor lets the base class initialize first,
 * then calls Initialize, which fills every property with fixed defaults through those same
 * setters.
 */
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	// Klasse BT_Druckstueck ist von BT_Objekt abgeleitet
	[global::System.Xml.Serialization.XmlType(TypeName = "Druckstueck", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein"), global::System.SerializableAttribute, global::System.Runtime.Serialization.DataContract]
	public class BT_Druckstueck : global::SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		#region Attribute

		/// <summary>
		/// The backing fields are private and marked XmlIgnore. XML and data-contract serialization
		/// go through the public properties below, so the setter checks also run when a serializer
		/// assigns values.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_DruckstueckNummer;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_Version;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_KurzBezeichnung;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_LangBezeichnung;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::System.Int32> m_SeitenAnzahl;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::System.Boolean> m_AusgefuelltJN;


		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor ohne Initialisierung
		/// </summary>
		public BT_Druckstueck() : base()
		{ }

		/// <summary>
		/// Konstruktor mit Initialisierung der Daten
		/// </summary>
		public BT_Druckstueck(System.Boolean _initFlag) : base(_initFlag)
		{
			// With false, only the base constructor runs and all six fields stay null. With true,
			// Initialize then overwrites them.
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion

		#region Properties

		[global::System.Xml.Serialization.XmlElement(ElementName = "DruckstueckNummer", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinLaenge = "1")]
		public global::System.String DruckstueckNummer
		{
			get
			{ return m_DruckstueckNummer; }
			set
			{
				// Validation is skipped for null and for an unchanged value, so null can always be
				// stored and clears the field. Otherwise BT_ST_ID.IsValid decides, and if it
				// rejects the value, the exception it returns through exc is thrown before the
				// assignment, leaving the old value in place.
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				if ( (m_DruckstueckNummer != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_ID.IsValid(value, out exc))
				{ throw exc; }
				m_DruckstueckNummer = value;
			}
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "Version", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "12", MinLaenge = "0")]
		public global::System.String Version
		{
			get
			{ return m_Version; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				// Same guard as DruckstueckNummer, but checked with BT_ST_Text012, matching the
				// declared maximum length of 12.
				if ( (m_Version != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text012.IsValid(value, out exc))
				{ throw exc; }
				m_Version = value;
			}
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "KurzBezeichnung", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public global::System.String KurzBezeichnung
		{
			get
			{ return m_KurzBezeichnung; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				if ( (m_KurzBezeichnung != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out exc))
				{ throw exc; }
				m_KurzBezeichnung = value;
			}
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "LangBezeichnung", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "255", MinLaenge = "0")]
		public global::System.String LangBezeichnung
		{
			get
			{ return m_LangBezeichnung; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				if ( (m_LangBezeichnung != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out exc))
				{ throw exc; }
				m_LangBezeichnung = value;
			}
		}

		/// <summary>
		/// IsNullable = true means a null page count is written to XML as an element flagged nil.
		/// The string properties above use IsNullable = false, so they are left out when null.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "SeitenAnzahl", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::System.Int32> SeitenAnzahl
		{
			get
			{ return m_SeitenAnzahl; }
			set
			{ m_SeitenAnzahl = value; }
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "AusgefuelltJN", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::System.Boolean> AusgefuelltJN
		{
			get
			{ return m_AusgefuelltJN; }
			set
			{ m_AusgefuelltJN = value; }
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisierung mit Default-Werten
		/// </summary>
		public override void Initialize()
		{
			// These defaults pass through the validating setters, so a validator rejecting one of
			// them would make the initializing constructor throw.
			DruckstueckNummer = "Test";
			Version = "Test";
			KurzBezeichnung = "Test";
			LangBezeichnung = "Test";
			SeitenAnzahl = 1;
			AusgefuelltJN = false;
		}


		#endregion
	}
}
