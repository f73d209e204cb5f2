/*
 * A serializable extension object derived from BT_Erweiterung that carries document selections,
 * PDF profile keys, a module name, revision and upgrade strings, several yes/no switches, three
 * Selteno strings, a list of signature IDs, a version object and an optional enum value. String
 * setters tied to a text or ID type check a changed, non-null value and throw the validator's
 * exception on failure. The two list properties create an empty list on first read, while
 * BTVersion has no such fallback. Constructing with true fills most properties with fixed defaults
 * through the same setters.
 */
namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	// Klasse BT_GeschaeftsvorgangErweiterung ist von BT_Erweiterung abgeleitet
	[global::System.Xml.Serialization.XmlType(TypeName = "GeschaeftsvorgangErweiterung", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein"), global::System.SerializableAttribute, global::System.Runtime.Serialization.DataContract]
	public class BT_GeschaeftsvorgangErweiterung : global::SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
	{
		#region Attribute

		/// <summary>
		/// Like every field here, this one is private and XmlIgnore-marked. Serializers use the
		/// public properties, so deserialized values pass the same setter checks as values set in
		/// code.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		private global::SYRIVO.Net.DM.Basis.BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten> m_ZusaetzlicheGeschaeftsvorgangDaten;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::System.Boolean> m_Test;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_Dokumentenauswahl;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::System.Boolean> m_BeratungsbogenJN;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_Modulname;

		/// <summary>
		/// Field initializer: a plainly constructed object already carries this revision string,
		/// but Initialize replaces it with "Test".
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_Revision = @"678";

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_DokumentenauswahlAbschluss;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_PdfSchluessel1;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_PdfSchluessel2;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::System.Boolean> m_RechercheberichtJN;

		/// <summary>
		/// Same pattern as m_Revision: this default holds after the plain constructor and is
		/// replaced when Initialize runs.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_Upgrade = "3";

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::System.Boolean> m_StandardtextVerwenden;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_Vorabanfrage;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_DokumentenauswahlBeratung;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_DokumentenauswahlAntrag;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::SYRIVO.Net.DM.Zendelio.Allgemein.BT_InfoVersion m_BTVersion;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::System.Boolean> m_AngebotVerschluesseln;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::System.Boolean> m_AntragsdatenSendenJN;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::System.Boolean> m_ZusatzFormulareVerschluesseln;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_SeltenoUser;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_SeltenoSessionId;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.String m_SeltenoDocId;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::SYRIVO.Net.DM.Basis.BT_List<global::System.String> m_UnterschriftenIDs;

		[global::System.Xml.Serialization.XmlIgnore()]
		private global::System.Nullable<global::SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_WeitereGeVoArt> m_WeitereGeVoArt;


		#endregion

		#region Konstruktoren

		/// <summary>
		/// Konstruktor ohne Initialisierung
		/// </summary>
		public BT_GeschaeftsvorgangErweiterung() : base()
		{ }

		/// <summary>
		/// Konstruktor mit Initialisierung der Daten
		/// </summary>
		public BT_GeschaeftsvorgangErweiterung(System.Boolean _initFlag) : base(_initFlag)
		{
			// The base constructor has already run with the same flag. With false, only the
			// initializers of m_Revision and m_Upgrade give non-null values, and everything else
			// stays null until set or first read.
			if (_initFlag)
			{
				Initialize();
			}
		}

		#endregion

		#region Properties

		[global::System.Xml.Serialization.XmlElement(ElementName = "ZusaetzlicheGeschaeftsvorgangDaten", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute]
		public global::SYRIVO.Net.DM.Basis.BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten> ZusaetzlicheGeschaeftsvorgangDaten
		{
			get
			{
				// Lazy creation means this getter never returns null: reading it on a fresh object
				// creates and keeps an empty list, and assigning null through the setter lasts
				// only until the next read.
				if (m_ZusaetzlicheGeschaeftsvorgangDaten == null)
				{ m_ZusaetzlicheGeschaeftsvorgangDaten = new SYRIVO.Net.DM.Basis.BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten>(); }
				return m_ZusaetzlicheGeschaeftsvorgangDaten;
			}
			set
			{ m_ZusaetzlicheGeschaeftsvorgangDaten = value; }
		}

		/// <summary>
		/// Test=true können Demo/Upd-Override-DLLen Daten bearbeiten Test=null Prüfprotokoll wird an Anbieter (nur Bipro) versendet, bei Angebot
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "Test", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::System.Boolean> Test
		{
			get
			{ return m_Test; }
			set
			{ m_Test = value; }
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "Dokumentenauswahl", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public global::System.String Dokumentenauswahl
		{
			get
			{ return m_Dokumentenauswahl; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				// Validation is skipped for null and for an unchanged value. Otherwise
				// BT_ST_Text050.IsValid must accept the value, or its exception is thrown and the
				// previous value is kept. DokumentenauswahlAbschluss, DokumentenauswahlBeratung
				// and DokumentenauswahlAntrag use the same check.
				if ( (m_Dokumentenauswahl != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out exc))
				{ throw exc; }
				m_Dokumentenauswahl = value;
			}
		}

		/// <summary>
		/// Beratungsdokumentation ausfüllen bei Antrag in Bipro, beim erstmalige Upload Straightest
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "BeratungsbogenJN", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::System.Boolean> BeratungsbogenJN
		{
			get
			{ return m_BeratungsbogenJN; }
			set
			{ m_BeratungsbogenJN = value; }
		}

		/// <summary>
		/// Eindeutiger Name des Modules (Standardmodul, Bipro_Template, Wohnen_mit_Sicherheit, EVB, KFZ, Makler, Sonstige)
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "Modulname", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
		public global::System.String Modulname
		{
			get
			{ return m_Modulname; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				// Same guard, checked with BT_ST_Text030 to match the declared maximum length of
				// 30. PdfSchluessel1 and PdfSchluessel2 use the same type.
				if ( (m_Modulname != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exc))
				{ throw exc; }
				m_Modulname = value;
			}
		}

		/// <summary>
		/// Gibt die Version des VP-Servers an, der den Antrag bearbeiten soll
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "Revision", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		public global::System.String Revision
		{
			// There is no validator here, so any string or null is stored as given. Unlike the
			// other plain strings, it starts non-null because of its field initializer.
			get
			{ return m_Revision; }
			set
			{ m_Revision = value; }
		}

		/// <summary>
		/// automatische generierte abschlussdokumente
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "DokumentenauswahlAbschluss", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public global::System.String DokumentenauswahlAbschluss
		{
			get
			{ return m_DokumentenauswahlAbschluss; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				if ( (m_DokumentenauswahlAbschluss != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out exc))
				{ throw exc; }
				m_DokumentenauswahlAbschluss = value;
			}
		}

		/// <summary>
		/// Pdf-Profil der Abschlussdokumente
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "PdfSchluessel1", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
		public global::System.String PdfSchluessel1
		{
			get
			{ return m_PdfSchluessel1; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				if ( (m_PdfSchluessel1 != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exc))
				{ throw exc; }
				m_PdfSchluessel1 = value;
			}
		}

		/// <summary>
		/// Pdf-Profil der Verträge
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "PdfSchluessel2", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "30", MinLaenge = "0")]
		public global::System.String PdfSchluessel2
		{
			get
			{ return m_PdfSchluessel2; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				if ( (m_PdfSchluessel2 != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text030.IsValid(value, out exc))
				{ throw exc; }
				m_PdfSchluessel2 = value;
			}
		}

		/// <summary>
		/// automatische(r) Recherchebericht(e)
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "RechercheberichtJN", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::System.Boolean> RechercheberichtJN
		{
			get
			{ return m_RechercheberichtJN; }
			set
			{ m_RechercheberichtJN = value; }
		}

		/// <summary>
		/// Gibt die Version an, in die der Geschäftsvorgang upgedated werden soll
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "Upgrade", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		public global::System.String Upgrade
		{
			// Stored unchecked like Revision, so any string or null is accepted.
			get
			{ return m_Upgrade; }
			set
			{ m_Upgrade = value; }
		}

		/// <summary>
		/// Kunde will Standardtexte nicht unterschreiben
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "StandardtextVerwenden", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::System.Boolean> StandardtextVerwenden
		{
			get
			{ return m_StandardtextVerwenden; }
			set
			{ m_StandardtextVerwenden = value; }
		}

		/// <summary>
		/// Id eines Kurzangebots, der einem NVPStraight_Vorgang zu Grunde liegt
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "Vorabanfrage", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MinLaenge = "1")]
		public global::System.String Vorabanfrage
		{
			get
			{ return m_Vorabanfrage; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				// Checked with BT_ST_ID rather than a text type, the same type BT_Druckstueck uses
				// for DruckstueckNummer. The attribute declares only a minimum length of 1.
				if ( (m_Vorabanfrage != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_ID.IsValid(value, out exc))
				{ throw exc; }
				m_Vorabanfrage = value;
			}
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "DokumentenauswahlBeratung", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public global::System.String DokumentenauswahlBeratung
		{
			get
			{ return m_DokumentenauswahlBeratung; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				if ( (m_DokumentenauswahlBeratung != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out exc))
				{ throw exc; }
				m_DokumentenauswahlBeratung = value;
			}
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "DokumentenauswahlAntrag", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "50", MinLaenge = "0")]
		public global::System.String DokumentenauswahlAntrag
		{
			get
			{ return m_DokumentenauswahlAntrag; }
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception exc;
				if ( (m_DokumentenauswahlAntrag != value) && (value != null)
				    && !global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out exc))
				{ throw exc; }
				m_DokumentenauswahlAntrag = value;
			}
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "BTVersion", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute]
		public global::SYRIVO.Net.DM.Zendelio.Allgemein.BT_InfoVersion BTVersion
		{
			// Unlike the two list properties, this getter has no lazy creation. It returns null
			// until a value is assigned or Initialize has run, so callers must check before use.
			get
			{ return m_BTVersion; }
			set
			{ m_BTVersion = value; }
		}

		/// <summary>
		/// A nullable flag with IsNullable = true: null is serialized to XML as an element flagged
		/// nil. The string properties use IsNullable = false and are left out when null.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "AngebotVerschluesseln", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::System.Boolean> AngebotVerschluesseln
		{
			get
			{ return m_AngebotVerschluesseln; }
			set
			{ m_AngebotVerschluesseln = value; }
		}

		/// <summary>
		/// true: Software fragt (abdingbare) Formulare ab, ob Antragsdaten gesendet werden sollen
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "AntragsdatenSendenJN", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::System.Boolean> AntragsdatenSendenJN
		{
			get
			{ return m_AntragsdatenSendenJN; }
			set
			{ m_AntragsdatenSendenJN = value; }
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "ZusatzFormulareVerschluesseln", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::System.Boolean> ZusatzFormulareVerschluesseln
		{
			get
			{ return m_ZusatzFormulareVerschluesseln; }
			set
			{ m_ZusatzFormulareVerschluesseln = value; }
		}

		/// <summary>
		/// The three Selteno strings have no validator and no length attribute, so any value is
		/// stored as given.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "SeltenoUser", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		public global::System.String SeltenoUser
		{
			get
			{ return m_SeltenoUser; }
			set
			{ m_SeltenoUser = value; }
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "SeltenoSessionId", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		public global::System.String SeltenoSessionId
		{
			get
			{ return m_SeltenoSessionId; }
			set
			{ m_SeltenoSessionId = value; }
		}

		[global::System.Xml.Serialization.XmlElement(ElementName = "SeltenoDocId", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		public global::System.String SeltenoDocId
		{
			get
			{ return m_SeltenoDocId; }
			set
			{ m_SeltenoDocId = value; }
		}

		/// <summary>
		/// The length limits in BT_ValidAttribute describe each string in the list. The setter
		/// below enforces them element by element with BT_ST_Text255.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "UnterschriftenIDs", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = false), global::System.Runtime.Serialization.DataMember]
		[global::SYRIVO.Net.Global.Serialisierung.BT_ValidAttribute(MaxLaenge = "255", MinLaenge = "0")]
		public global::SYRIVO.Net.DM.Basis.BT_List<global::System.String> UnterschriftenIDs
		{
			get
			{
				if (m_UnterschriftenIDs == null)
				{ m_UnterschriftenIDs = new SYRIVO.Net.DM.Basis.BT_List<global::System.String>(); }
				return m_UnterschriftenIDs;
			}
			set
			{
				// Element checks run only when a different, non-null list is assigned. Items added
				// later through the list returned by the getter are not checked here. Assigning
				// null clears the field, so the next read creates an empty list.
				if ( (m_UnterschriftenIDs != value) && (value != null) )
				{
					foreach (global::System.String buffer in value)
					{
						SYRIVO.Net.Global.Meldung.BT_Exception exc;
						// Every element must pass BT_ST_Text255. The first one rejected ends the
						// loop by throwing its exception before the field changes, so the old list
						// stays in place.
						if (!global::SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(buffer, out exc))
						{ throw exc; }
					}
				}
				m_UnterschriftenIDs = value;
			}
		}

		/// <summary>
		/// Initialize does not set this property, so it stays null unless a caller assigns one of
		/// the BT_ST_WeitereGeVoArt values.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement(ElementName = "WeitereGeVoArt", Namespace = "http://services.evrador.de/bipro/zendelio-allgemein", IsNullable = true), global::System.Runtime.Serialization.DataMember]
		public global::System.Nullable<global::SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_WeitereGeVoArt> WeitereGeVoArt
		{
			get
			{ return m_WeitereGeVoArt; }
			set
			{ m_WeitereGeVoArt = value; }
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisierung mit Default-Werten
		/// </summary>
		public override void Initialize()
		{
			// String defaults go through their validating setters, so a validator rejecting "Test"
			// would make the initializing constructor throw. ZusaetzlicheGeschaeftsvorgangDaten
			// and WeitereGeVoArt are not touched here.
			Test = false;
			Dokumentenauswahl = "Test";
			BeratungsbogenJN = false;
			Modulname = "Test";
			// Replaces the field-initializer value of m_Revision. Upgrade below does the same for
			// the "3" in m_Upgrade.
			Revision = "Test";
			DokumentenauswahlAbschluss = "Test";
			PdfSchluessel1 = "Test";
			PdfSchluessel2 = "Test";
			RechercheberichtJN = false;
			Upgrade = "Test";
			StandardtextVerwenden = false;
			// Vorabanfrage is checked with BT_ST_ID, not a text type, so "Test" must satisfy the
			// ID rules.
			Vorabanfrage = "Test";
			DokumentenauswahlBeratung = "Test";
			DokumentenauswahlAntrag = "Test";
			AngebotVerschluesseln = false;
			AntragsdatenSendenJN = false;
			ZusatzFormulareVerschluesseln = false;
			SeltenoUser = "Test";
			SeltenoSessionId = "Test";
			SeltenoDocId = "Test";
			// Assigning a fresh empty list passes the setter's element check with nothing to
			// check. The Add on the next line goes to that list directly, so the setter never runs
			// "Test" through BT_ST_Text255.
			UnterschriftenIDs = new global::SYRIVO.Net.DM.Basis.BT_List<global::System.String>();
			UnterschriftenIDs.Add("Test");
			// BT_InfoVersion is built with its init flag set to true, the same constructor pattern
			// this class uses for itself.
			BTVersion = new BT_InfoVersion(true);
		}

		#endregion
	} // end class BT_GeschaeftsvorgangErweiterung
}
