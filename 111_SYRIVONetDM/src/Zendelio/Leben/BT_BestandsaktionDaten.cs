namespace SYRIVO.Net.DM.Zendelio.Leben
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Text.RegularExpressions;
	using System.Runtime.Serialization;
	using System.ServiceModel;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.DM;
	using SYRIVO.Net.DM.Basis;
	using SYRIVO.Net.DM.Bipro;
	using SYRIVO.Net.DM.Bipro.Partner;
	using SYRIVO.Net.DM.Zendelio.Allgemein;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.DM.Zendelio;
	using SYRIVO.Net.DM.Bipro.Tarifierung;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.Global;
	using SYRIVO.Net.Global.Meldung;

	#region Biprosource - BT_BestandsaktionDaten (BESTANDSAKTION.Bestandsaktion.BestandsaktionDaten)
	
	/// <summary>
	/// <para>Angaben zur Bestaqndsaktion.</para>
	/// <p>Klasse: BT_BestandsaktionDaten, Modell-ID: 8de0b335-f630-4396-871e-4d785a5af296, Nachfolger-ID: bee0f118-51e7-40da-b45a-00174db58f8c</p>
	/// </summary>
	[SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName = "BestandsaktionDaten", Namespace="http://services.evrador.example/bipro/zendelio-leben")]
	public class BT_BestandsaktionDaten : SYRIVO.Net.DM.Zendelio.Allgemein.BT_ZusaetzlicheGeschaeftsvorgangDaten
	{
		
		#region "Constructors/Initialization"
		/// <summary>Initialisiert eine neue Instanz der BT_BestandsaktionDaten-Klasse.</summary>
		///
		public BT_BestandsaktionDaten()
		{}
		
		/// <summary>Initialisiert eine neue Instanz der BT_BestandsaktionDaten-Klasse.</summary>
		/// <param name="_initFlag">Wird vom .NET Serializer benötigt</param>
		public BT_BestandsaktionDaten(bool _initFlag) : base(_initFlag)
		{
			// The base constructor runs first with the same flag, and only afterwards are this
			// class's defaults applied. With false, every field keeps its default value, except
			// AusgabeDateiNameFormat, which is set to Standard in its field initializer.
			if(_initFlag)
			{
				Initialize();
			}
		}
		
		#endregion

			#region "Class Attributes"
			/// <summary>Art der Aktion</summary>
			[XmlIgnore]
			private Nullable<BT_ST_BestandsaktionAktionsArt> m_Aktionsart;

			/// <summary>Kontext der Bearbeitung, in welchem die Abfrage durchgeführt werden soll.</summary>
			[XmlIgnore]
			private Nullable<BT_ST_BestandsaktionBearbeitungskontext> m_Bearbeitungskontext;

			/// <summary>Feld für Class-Attribute BerufsvorgabeStandardberuf</summary>
			[XmlIgnore]
			private SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit m_BerufsvorgabeStandardberuf;

			/// <summary>Feld für Class-Attribute BerufsvorgabeZuErsetzenderBeruf</summary>
			[XmlIgnore]
			private BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit> m_BerufsvorgabeZuErsetzenderBeruf;

			/// <summary>Soll eine Berufsvorgabe erfolgen?</summary>
			[XmlIgnore]
			private Nullable<bool> m_Berufsvorgabe;

			/// <summary>Fachliche Nummer der Bestandsaktion</summary>
			[XmlIgnore]
			private string m_FachlicheNummer;

			/// <summary>Interne Name für die Ausgabebündel</summary>
			[XmlIgnore]
			private string m_Name;

			/// <summary>Produktzuordnung</summary>
			[XmlIgnore]
			private string m_Produktzuordnung;

			/// <summary>Referenzaktion (Produktkurzname) (Hier einfach nur den Produktnamen übergeben)</summary>
			[XmlIgnore]
			private string m_Referenzaktion;

			/// <summary>Feld für Class-Attribute SummeUndBeitragsVorgabe</summary>
			[XmlIgnore]
			private Nullable<BT_ST_SummeUndBeitragsVorgabe> m_SummeUndBeitragsVorgabe;

			/// <summary>Feld für Class-Attribute SummeUndBeitragsVorgabeWert</summary>
			[XmlIgnore]
			private Nullable<decimal> m_SummeUndBeitragsVorgabeWert;

			/// <summary>Flag für die Steuerung der Erstellung der KBM-AV-Klausel. S. R22030 F15/F16</summary>
			[XmlIgnore]
			private string m_KBMAVNummer;

			/// <summary>Angabe, ob die hochgeladene Datei an alle erzeugten PDF-Dokumente angefügt werden soll</summary>
			[XmlIgnore]
			private Nullable<bool> m_CalneDexDateiAnfuegen;

			/// <summary>Testlauf</summary>
			[XmlIgnore]
			private Nullable<bool> m_Testlauf;

			/// <summary>Feld für Class-Attribute BestandsaktionFreitext</summary>
			[XmlIgnore]
			private BT_List<BT_BestandsaktionFreitext> m_BestandsaktionFreitext;

			/// <summary>Feld für Class-Attribute VorvertragsDatenuebernahmeBUAuspraegung</summary>
			[XmlIgnore]
			private Nullable<bool> m_VorvertragsDatenuebernahmeBUAuspraegung;

			/// <summary>Handelt es sich um Nürnberger Bestandsaktion</summary>
			[XmlIgnore]
			private Nullable<bool> m_EvradorBestandsaktion;

			/// <summary>Fachliche Nummer der Bestandsaktion (nur im Kontext Ausgabe)</summary>
			[XmlIgnore]
			private string m_Aktionsnummer;

			/// <summary>Kundensatznummer (Leattmotif-Id) der Bestandsaktion (nur im Kontext Ausgabe)</summary>
			[XmlIgnore]
			private string m_Kundensatznummer;

			/// <summary>Angabe, ob die Bestandsaktion freigeschaltet ist.</summary>
			[XmlIgnore]
			private Nullable<bool> m_Freigeschaltet;

			/// <summary>Angabe, ob die Bestandsaktion für Testzwecke noch bearbeitbar freigeschaltet ist.</summary>
			[XmlIgnore]
			private Nullable<bool> m_FreigeschaltetFuerTest;

			/// <summary>Auftraggeber zur Namensbildung</summary>
			[XmlIgnore]
			private string m_Auftraggeber;

			/// <summary>Feld für Class-Attribute VorvertragsDatenuebernahmeBUSumme</summary>
			[XmlIgnore]
			private Nullable<bool> m_VorvertragsDatenuebernahmeBUSumme;

			/// <summary>Feld für Class-Attribute VorvertragsDatenuebernahmeProzentsatz</summary>
			[XmlIgnore]
			private Nullable<decimal> m_VorvertragsDatenuebernahmeProzentsatz;

			/// <summary>Feld für Class-Attribute VorvertragsDatenuebernahmeBUEndalter</summary>
			[XmlIgnore]
			private Nullable<bool> m_VorvertragsDatenuebernahmeBUEndalter;

			/// <summary>Feld für Class-Attribute VorvertragsDatenuebernahmeDynamik</summary>
			[XmlIgnore]
			private Nullable<bool> m_VorvertragsDatenuebernahmeDynamik;

			/// <summary>Feld für Class-Attribute AlleBerufeUeberschreiben</summary>
			[XmlIgnore]
			private Nullable<bool> m_AlleBerufeUeberschreiben;

			/// <summary>Beschreibungstext der Aktion</summary>
			[XmlIgnore]
			private string m_Beschreibungstext;

			/// <summary>Angabe, ob die Bestandslisten bei Geschlecht und Alter eines Kind beschränkt werden soll</summary>
			[XmlIgnore]
			private Nullable<bool> m_BestandslisteEinschraenken;

			/// <summary>Angabe für die durchschnittliche Erzeugungsdauer in Sekunden</summary>
			[XmlIgnore]
			private Nullable<int> m_DurchschnittlicheErzeugungsdauer;

			/// <summary>Feld für Class-Attribute VorgabeAusPotentialArt</summary>
			[XmlIgnore]
			private Nullable<BT_ST_BestandsaktionVorgabeAusPotentialArt> m_VorgabeAusPotentialArt;

			/// <summary>Anpassung der Endalter an Höchstwerte Hauptversicherung</summary>
			[XmlIgnore]
			private Nullable<bool> m_EndalteranpassungHauptversicherung;

			/// <summary>Anpassung der Endalter an Höchstwerte Zusatzversicherung</summary>
			[XmlIgnore]
			private Nullable<bool> m_EndalteranpassungZusatzversicherung;

			/// <summary>Anzahl der Kinder aus den Vorvertragsdaten</summary>
			[XmlIgnore]
			private Nullable<int> m_VorvertragsdatenAnzahlKinder;

			/// <summary>Feld für Class-Attribute GesamtJahresBeitragAllerVorvertraege</summary>
			[XmlIgnore]
			private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag m_GesamtJahresBeitragAllerVorvertraege;

			/// <summary>Anzahl der relevanten Riesterverträge</summary>
			[XmlIgnore]
			private Nullable<int> m_AnzahlRelevanterRiestervertraege;

			/// <summary>GUID für diese Aktion</summary>
			[XmlIgnore]
			private string m_GUID;

			/// <summary>Wurde der Beitrag laut der automatischen Endalterbestimmung angepasst?</summary>
			[XmlIgnore]
			private Nullable<bool> m_AutomatischeVersicherungsbeginnAnpassung;

			/// <summary>Spätester Versicherungsbeginn der ohne Antragsstellung automatisch von CalneDex angepasst wird (damit der Beitrag stimmt).</summary>
			[XmlIgnore]
			private Nullable<System.DateTime> m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime;

			/// <summary>Angabe der Berufstätigkeit der versicherten Person, die aus der Übergabedatei kommt</summary>
			[XmlIgnore]
			private SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit m_BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle;

			/// <summary>Angabe, ob die Ausführung eine Sonderberechtigung erfordert</summary>
			[XmlIgnore]
			private Nullable<bool> m_AusfuehrungErfordertSonderberechtigung;

			/// <summary>Flag für Einfügen Berufsvorgabe</summary>
			[XmlIgnore]
			private Nullable<bool> m_BerufAngepasst;

			/// <summary>Feld für Class-Attribute AusgangsVorNebenVersicherung</summary>
			[XmlIgnore]
			private SYRIVO.Net.DM.Bipro.Tarifierung.BT_VorNebenVersicherung m_AusgangsVorNebenVersicherung;

			/// <summary>Feld für Class-Attribute AusgangsVermittler</summary>
			[XmlIgnore]
			private SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler m_AusgangsVermittler;

			/// <summary>Kontext der Druckausgabe</summary>
			[XmlIgnore]
			private Nullable<BT_ST_BestandsaktionDruckAusgabekontext> m_DruckAusgabekontext;

			/// <summary> FB 67369</summary>
			[XmlIgnore]
			private Nullable<int> m_EndalterAusDerUebergabedatei;

			/// <summary>Feld für Class-Attribute BestandsaktionGesamtErgebnis</summary>
			[XmlIgnore]
			private BT_BestandsaktionGesamtErgebnis m_BestandsaktionGesamtErgebnis;

			/// <summary>Angabe des gewünschten sprechenden Ausgabedateinamens</summary>
			[XmlIgnore]
			private Nullable<BT_ST_BestandsaktionAusgabeDateiNameFormat> m_AusgabeDateiNameFormat = BT_ST_BestandsaktionAusgabeDateiNameFormat.Standard;
			#endregion

			#region "Class Methods"
			/// <summary>Initialisiert die Klasse BestandsaktionDaten mit Default-Werten</summary>
			public override void Initialize()
			{
				// These defaults are placeholder values: "Test" strings, 1.99 amounts and 1
				// counts. Each list receives one default-initialized element, and each nested
				// object is built with the true flag so that it fills its own defaults. Initialize
				// only runs through the bool constructor with true, so the parameterless
				// constructor leaves all of these unset.
				this.Berufsvorgabe = false;
				this.Name = "Test";
				this.FachlicheNummer = "Test";
				this.Produktzuordnung = "Test";
				this.Referenzaktion = "Test";
				this.SummeUndBeitragsVorgabeWert = 1.99M;
				this.VorvertragsDatenuebernahmeBUAuspraegung = false;
				this.VorvertragsDatenuebernahmeBUEndalter = false;
				this.VorvertragsDatenuebernahmeDynamik = false;
				this.KBMAVNummer = "Test";
				this.CalneDexDateiAnfuegen = false;
				this.Testlauf = false;
				this.EvradorBestandsaktion = false;
				this.Aktionsnummer = "Test";
				this.Kundensatznummer = "Test";
				this.Freigeschaltet = false;
				this.FreigeschaltetFuerTest = false;
				this.Auftraggeber = "Test";
				this.VorvertragsDatenuebernahmeBUSumme = false;
				this.VorvertragsDatenuebernahmeProzentsatz = 1.99M;
				this.AlleBerufeUeberschreiben = false;
				this.Beschreibungstext = "Test";
				this.BestandslisteEinschraenken = false;
				this.DurchschnittlicheErzeugungsdauer = 1;
				this.EndalteranpassungHauptversicherung = false;
				this.EndalteranpassungZusatzversicherung = false;
				this.VorvertragsdatenAnzahlKinder = 1;
				this.AnzahlRelevanterRiestervertraege = 1;
				this.GUID = "Test";
				this.AutomatischeVersicherungsbeginnAnpassung = false;
				// The placeholder date is set through the DateTime property, so it bypasses the
				// string validation and always serializes as "2000-01-01".
				this.SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime = new System.DateTime(2000, 1, 1);
				this.AusfuehrungErfordertSonderberechtigung = false;
				this.BerufAngepasst = false;
				this.EndalterAusDerUebergabedatei = 1;
				this.BestandsaktionFreitext = new BT_List<SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionFreitext>();
				this.BestandsaktionFreitext.Add(new SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionFreitext(true));
				this.AusgangsVorNebenVersicherung = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_VorNebenVersicherung(true);
				this.BerufsvorgabeZuErsetzenderBeruf = new BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit>();
				this.BerufsvorgabeZuErsetzenderBeruf.Add(new SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit(true));
				this.AusgangsVermittler = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler(true);
				this.BestandsaktionGesamtErgebnis = new SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionGesamtErgebnis(true);
				this.BerufsvorgabeStandardberuf = new SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit(true);
				this.GesamtJahresBeitragAllerVorvertraege = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag(true);
			}
			#endregion

		#region "Properties"
			#region "Class Attributes"
			/// <summary>
			/// <para>Aktionsart</para>
			/// <p>Art der Aktion. Etwas aus der SZA-Konstantenliste.</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Aktionsart", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<BT_ST_BestandsaktionAktionsArt> Aktionsart
			{
				#region "T:BT_BestandsaktionDaten:Aktionsart:get"
				// Aktionsart is not set by Initialize and stays null until assigned.
				get
				{
					// Aktion
					return this.m_Aktionsart;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Aktionsart:set"
				set
				{
					// Aktion
					this.m_Aktionsart = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Bearbeitungskontext</para>
			/// <p>Kontext der Bearbeitung, in welchem die Abfrage durchgeführt werden soll.</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Bearbeitungskontext", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<BT_ST_BestandsaktionBearbeitungskontext> Bearbeitungskontext
			{
				#region "T:BT_BestandsaktionDaten:Bearbeitungskontext:get"
				// Bearbeitungskontext is not set by Initialize and stays null until assigned.
				get
				{
					// Aktion
					return this.m_Bearbeitungskontext;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Bearbeitungskontext:set"
				set
				{
					// Aktion
					this.m_Bearbeitungskontext = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>BerufsvorgabeStandardberuf</para>
			/// <p>Standardberuf der Berufsvorgabe.</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "BerufsvorgabeStandardberuf", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			[BT_NichtOeffentlich()]
			public SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit BerufsvorgabeStandardberuf
			{
				#region "T:BT_BestandsaktionDaten:BerufsvorgabeStandardberuf:get"
				// This reference is not created on read. It is null unless it is set or Initialize
				// ran, and callers must check it before use.
				get
				{
					// Aktion
					return this.m_BerufsvorgabeStandardberuf;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:BerufsvorgabeStandardberuf:set"
				set
				{
					// Aktion
					this.m_BerufsvorgabeStandardberuf = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>BerufsvorgabeZuErsetzenderBeruf</para>
			/// <p>Zu ersetzende Berufe der Berufsvorgabe.</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "BerufsvorgabeZuErsetzenderBeruf", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			[BT_NichtOeffentlich()]
			public BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit> BerufsvorgabeZuErsetzenderBeruf
			{
				#region "T:BT_BestandsaktionDaten:BerufsvorgabeZuErsetzenderBeruf:get"
				// The getter creates an empty list on first read, so callers never see null and
				// can Add at once. After an explicit set to null, the next read replaces it with a
				// new empty list.
				get
				{
					// Aktion
					if (this.m_BerufsvorgabeZuErsetzenderBeruf == null)
					{
						this.m_BerufsvorgabeZuErsetzenderBeruf = new BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit>();
					}
					return this.m_BerufsvorgabeZuErsetzenderBeruf;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:BerufsvorgabeZuErsetzenderBeruf:set"
				set
				{
					// Aktion
					this.m_BerufsvorgabeZuErsetzenderBeruf = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Berufsvorgabe</para>
			/// <p>Soll eine Berufsvorgabe erfolgen? True oder False</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Berufsvorgabe", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> Berufsvorgabe
			{
				#region "T:BT_BestandsaktionDaten:Berufsvorgabe:get"
				get
				{
					// Aktion
					return this.m_Berufsvorgabe;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Berufsvorgabe:set"
				set
				{
					// Aktion
					this.m_Berufsvorgabe = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>FachlicheNummer</para>
			/// <p>Fachliche Nummer der Bestandsaktion</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "FachlicheNummer", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string FachlicheNummer
			{
				#region "T:BT_BestandsaktionDaten:FachlicheNummer:get"
				get
				{
					// Aktion
					return this.m_FachlicheNummer;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:FachlicheNummer:set"
				set
				{
					// Aktion
					this.m_FachlicheNummer = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Name</para>
			/// <p>Interne Name für die Ausgabebündel</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Name", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string Name
			{
				#region "T:BT_BestandsaktionDaten:Name:get"
				get
				{
					// Aktion
					return this.m_Name;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Name:set"
				set
				{
					// Aktion
					this.m_Name = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Produktzuordnung</para>
			/// <p>Produktzuordnung</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Produktzuordnung", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string Produktzuordnung
			{
				#region "T:BT_BestandsaktionDaten:Produktzuordnung:get"
				get
				{
					// Aktion
					return this.m_Produktzuordnung;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Produktzuordnung:set"
				set
				{
					// Aktion
					this.m_Produktzuordnung = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Referenzaktion</para>
			/// <p>Referenzaktion (Produktkurzname) (Hier einfach nur den Produktnamen übergeben)</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Referenzaktion", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string Referenzaktion
			{
				#region "T:BT_BestandsaktionDaten:Referenzaktion:get"
				get
				{
					// Aktion
					return this.m_Referenzaktion;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Referenzaktion:set"
				set
				{
					// Aktion
					this.m_Referenzaktion = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>SummeUndBeitragsVorgabe</para>
			/// <p>Soll eine Summe- oder Beitragsvorgabe erfolgen?</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "SummeUndBeitragsVorgabe", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<BT_ST_SummeUndBeitragsVorgabe> SummeUndBeitragsVorgabe
			{
				#region "T:BT_BestandsaktionDaten:SummeUndBeitragsVorgabe:get"
				// SummeUndBeitragsVorgabe is not set by Initialize and stays null, while its
				// companion value SummeUndBeitragsVorgabeWert does get a default.
				get
				{
					// Aktion
					return this.m_SummeUndBeitragsVorgabe;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:SummeUndBeitragsVorgabe:set"
				set
				{
					// Aktion
					this.m_SummeUndBeitragsVorgabe = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>SummeUndBeitragsVorgabeWert</para>
			/// <p>Wert der Summe- order Beitragsvorgabe</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "SummeUndBeitragsVorgabeWert", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<decimal> SummeUndBeitragsVorgabeWert
			{
				#region "T:BT_BestandsaktionDaten:SummeUndBeitragsVorgabeWert:get"
				get
				{
					// Aktion
					return this.m_SummeUndBeitragsVorgabeWert;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:SummeUndBeitragsVorgabeWert:set"
				set
				{
					// Aktion
					this.m_SummeUndBeitragsVorgabeWert = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>VorvertragsDatenuebernahmeBUAuspraegung</para>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "VorvertragsDatenuebernahmeBUAuspraegung", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> VorvertragsDatenuebernahmeBUAuspraegung
			{
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeBUAuspraegung:get"
				get
				{
					// Aktion
					return this.m_VorvertragsDatenuebernahmeBUAuspraegung;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeBUAuspraegung:set"
				set
				{
					// Aktion
					this.m_VorvertragsDatenuebernahmeBUAuspraegung = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>VorvertragsDatenuebernahmeBUSumme</para>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "VorvertragsDatenuebernahmeBUSumme", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> VorvertragsDatenuebernahmeBUSumme
			{
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeBUSumme:get"
				get
				{
					// Aktion
					return this.m_VorvertragsDatenuebernahmeBUSumme;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeBUSumme:set"
				set
				{
					// Aktion
					this.m_VorvertragsDatenuebernahmeBUSumme = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>VorvertragsDatenuebernahmeProzentsatz</para>
			/// </summary>
			/// <remarks>
			/// <p>Valid: Minimum-Wert des Attributes muss mindestens 0 sein.</p>
			/// </remarks>
			[DataMember]
			[XmlElement(ElementName = "VorvertragsDatenuebernahmeProzentsatz", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			[BT_Valid(MinWert="0")]
			public Nullable<decimal> VorvertragsDatenuebernahmeProzentsatz
			{
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeProzentsatz:get"
				// The BT_Valid attribute declares a minimum of 0. That attribute is evaluated
				// elsewhere and not in this getter or setter.
				get
				{
					// Aktion
					return this.m_VorvertragsDatenuebernahmeProzentsatz;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeProzentsatz:set"
				// The data-type check runs only when the value actually changes and is not null.
				// Assigning the same value again or clearing it never throws. Any other value must
				// pass BT_ST_Prozent.IsValid, or the BT_Exception it reports is thrown and the
				// stored value stays unchanged.
				set
				{
					#region "Check: Datentyp"
					// check
					if (!m_VorvertragsDatenuebernahmeProzentsatz.Equals(value) && (value != null))
					{
						// Exceptions
						BT_Exception _dataTypeException = null;
						// Check
						if (!BT_ST_Prozent.IsValid(value, out _dataTypeException))
						{
							// Aktion
							throw _dataTypeException;
						}
					}
					#endregion
					// Aktion
					this.m_VorvertragsDatenuebernahmeProzentsatz = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>VorvertragsDatenuebernahmeBUEndalter</para>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "VorvertragsDatenuebernahmeBUEndalter", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> VorvertragsDatenuebernahmeBUEndalter
			{
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeBUEndalter:get"
				get
				{
					// Aktion
					return this.m_VorvertragsDatenuebernahmeBUEndalter;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeBUEndalter:set"
				set
				{
					// Aktion
					this.m_VorvertragsDatenuebernahmeBUEndalter = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>VorvertragsDatenuebernahmeDynamik</para>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "VorvertragsDatenuebernahmeDynamik", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> VorvertragsDatenuebernahmeDynamik
			{
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeDynamik:get"
				get
				{
					// Aktion
					return this.m_VorvertragsDatenuebernahmeDynamik;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:VorvertragsDatenuebernahmeDynamik:set"
				set
				{
					// Aktion
					this.m_VorvertragsDatenuebernahmeDynamik = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>AlleBerufeUeberschreiben</para>
			/// <p>Flag um festzulegen, ob immer alle Berufe des Genau mit den BTN-Vorgaben (Standardberufe und zu ersetzende Berufe) überschrieben werden sollen.</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "AlleBerufeUeberschreiben", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> AlleBerufeUeberschreiben
			{
				#region "T:BT_BestandsaktionDaten:AlleBerufeUeberschreiben:get"
				get
				{
					// Aktion
					return this.m_AlleBerufeUeberschreiben;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:AlleBerufeUeberschreiben:set"
				set
				{
					// Aktion
					this.m_AlleBerufeUeberschreiben = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Beschreibungstext</para>
			/// <p>Beschreibungstext der Aktion</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Beschreibungstext", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string Beschreibungstext
			{
				#region "T:BT_BestandsaktionDaten:Beschreibungstext:get"
				get
				{
					// Class-Attributes
					return this.m_Beschreibungstext;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Beschreibungstext:set"
				set
				{
					// Class-Attributes
					this.m_Beschreibungstext = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>BestandslisteEinschraenken</para>
			/// <p>Angabe, ob die Bestandslisten bei Geschlecht und Alter eines Kind beschränkt werden soll</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "BestandslisteEinschraenken", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> BestandslisteEinschraenken
			{
				#region "T:BT_BestandsaktionDaten:BestandslisteEinschraenken:get"
				get
				{
					// Aktion
					return this.m_BestandslisteEinschraenken;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:BestandslisteEinschraenken:set"
				set
				{
					// Aktion
					this.m_BestandslisteEinschraenken = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>AusgabeDateiNameFormat</para>
			/// <p>Angabe des gewünschten sprechenden Ausgabedateinamens</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "AusgabeDateiNameFormat", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<BT_ST_BestandsaktionAusgabeDateiNameFormat> AusgabeDateiNameFormat
			{
				#region "T:BT_BestandsaktionDaten:AusgabeDateiNameFormat:get"
				// This starts as Standard from the field initializer even when Initialize is not
				// run. Initialize does not touch it.
				get
				{
					// Aktion
					return this.m_AusgabeDateiNameFormat;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:AusgabeDateiNameFormat:set"
				set
				{
					// Aktion
					this.m_AusgabeDateiNameFormat = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>DurchschnittlicheErzeugungsdauer</para>
			/// <p>Angabe für die durchschnittliche Erzeugungsdauer in Sekunden</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "DurchschnittlicheErzeugungsdauer", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<int> DurchschnittlicheErzeugungsdauer
			{
				#region "T:BT_BestandsaktionDaten:DurchschnittlicheErzeugungsdauer:get"
				get
				{
					// Aktion
					return this.m_DurchschnittlicheErzeugungsdauer;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:DurchschnittlicheErzeugungsdauer:set"
				set
				{
					// Aktion
					this.m_DurchschnittlicheErzeugungsdauer = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>KBMAVNummer</para>
			/// <p>Flag für die Steuerung der Erstellung der KBM-AV-Klausel. S. R22030 F15/F16</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "KBMAVNummer", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string KBMAVNummer
			{
				#region "T:BT_BestandsaktionDaten:KBMAVNummer:get"
				get
				{
					// Aktion
					return this.m_KBMAVNummer;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:KBMAVNummer:set"
				set
				{
					// Aktion
					this.m_KBMAVNummer = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>CalneDexDateiAnfuegen</para>
			/// <p>Angabe, ob die hochgeladene Datei an alle erzeugten PDF-Dokumente angefügt werden soll</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "CalneDexDateiAnfuegen", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> CalneDexDateiAnfuegen
			{
				#region "T:BT_BestandsaktionDaten:CalneDexDateiAnfuegen:get"
				get
				{
					// Aktion
					return this.m_CalneDexDateiAnfuegen;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:CalneDexDateiAnfuegen:set"
				set
				{
					// Aktion
					this.m_CalneDexDateiAnfuegen = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Testlauf</para>
			/// <p>Testlauf</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Testlauf", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> Testlauf
			{
				#region "T:BT_BestandsaktionDaten:Testlauf:get"
				get
				{
					// Aktion
					return this.m_Testlauf;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Testlauf:set"
				set
				{
					// Aktion
					this.m_Testlauf = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>BestandsaktionFreitext</para>
			/// <p>Freitext.</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "BestandsaktionFreitext", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			[BT_NichtOeffentlich()]
			public BT_List<BT_BestandsaktionFreitext> BestandsaktionFreitext
			{
				#region "T:BT_BestandsaktionDaten:BestandsaktionFreitext:get"
				// The getter creates an empty list on first read, so reading never returns null.
				// The serializer and callers can append items without checking for null first.
				get
				{
					// Aktion
					if (this.m_BestandsaktionFreitext == null)
					{
						this.m_BestandsaktionFreitext = new BT_List<BT_BestandsaktionFreitext>();
					}
					return this.m_BestandsaktionFreitext;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:BestandsaktionFreitext:set"
				set
				{
					// Aktion
					this.m_BestandsaktionFreitext = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>EvradorBestandsaktion</para>
			/// <p>Handelt es sich um Nürnberger Bestandsaktion</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "EvradorBestandsaktion", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> EvradorBestandsaktion
			{
				#region "T:BT_BestandsaktionDaten:EvradorBestandsaktion:get"
				get
				{
					// Aktion
					return this.m_EvradorBestandsaktion;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:EvradorBestandsaktion:set"
				set
				{
					// Aktion
					this.m_EvradorBestandsaktion = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Aktionsnummer</para>
			/// <p>Fachliche Nummer der Bestandsaktion (nur im Kontext Ausgabe)</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Aktionsnummer", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string Aktionsnummer
			{
				#region "T:BT_BestandsaktionDaten:Aktionsnummer:get"
				get
				{
					// Aktion
					return this.m_Aktionsnummer;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Aktionsnummer:set"
				set
				{
					// Aktion
					this.m_Aktionsnummer = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Kundensatznummer</para>
			/// <p>Kundensatznummer (Leattmotif-Id) der Bestandsaktion (nur im Kontext Ausgabe)</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Kundensatznummer", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string Kundensatznummer
			{
				#region "T:BT_BestandsaktionDaten:Kundensatznummer:get"
				get
				{
					// Aktion
					return this.m_Kundensatznummer;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Kundensatznummer:set"
				set
				{
					// Aktion
					this.m_Kundensatznummer = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Freigeschaltet</para>
			/// <p>Angabe, ob die Bestandsaktion freigeschaltet ist.</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Freigeschaltet", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> Freigeschaltet
			{
				#region "T:BT_BestandsaktionDaten:Freigeschaltet:get"
				get
				{
					// Aktion
					return this.m_Freigeschaltet;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Freigeschaltet:set"
				set
				{
					// Aktion
					this.m_Freigeschaltet = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>FreigeschaltetFuerTest</para>
			/// <p>Angabe, ob die Bestandsaktion für Testzwecke noch bearbeitbar freigeschaltet ist.</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "FreigeschaltetFuerTest", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> FreigeschaltetFuerTest
			{
				#region "T:BT_BestandsaktionDaten:FreigeschaltetFuerTest:get"
				get
				{
					// Aktion
					return this.m_FreigeschaltetFuerTest;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:FreigeschaltetFuerTest:set"
				set
				{
					// Aktion
					this.m_FreigeschaltetFuerTest = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>Auftraggeber</para>
			/// <p>Auftraggeber zur Namensbildung</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "Auftraggeber", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string Auftraggeber
			{
				#region "T:BT_BestandsaktionDaten:Auftraggeber:get"
				get
				{
					// Aktion
					return this.m_Auftraggeber;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:Auftraggeber:set"
				set
				{
					// Aktion
					this.m_Auftraggeber = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>VorgabeAusPotentialArt</para>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "VorgabeAusPotentialArt", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<BT_ST_BestandsaktionVorgabeAusPotentialArt> VorgabeAusPotentialArt
			{
				#region "T:BT_BestandsaktionDaten:VorgabeAusPotentialArt:get"
				// VorgabeAusPotentialArt is not set by Initialize and stays null until assigned.
				get
				{
					// Aktion
					return this.m_VorgabeAusPotentialArt;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:VorgabeAusPotentialArt:set"
				set
				{
					// Aktion
					this.m_VorgabeAusPotentialArt = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>EndalteranpassungHauptversicherung</para>
			/// <p>Anpassung der Endalter an Höchstwerte Hauptversicherung</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "EndalteranpassungHauptversicherung", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> EndalteranpassungHauptversicherung
			{
				#region "T:BT_BestandsaktionDaten:EndalteranpassungHauptversicherung:get"
				get
				{
					// Aktion
					return this.m_EndalteranpassungHauptversicherung;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:EndalteranpassungHauptversicherung:set"
				set
				{
					// Aktion
					this.m_EndalteranpassungHauptversicherung = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>EndalteranpassungZusatzversicherung</para>
			/// <p>Anpassung der Endalter an Höchstwerte Zusatzversicherung</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "EndalteranpassungZusatzversicherung", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> EndalteranpassungZusatzversicherung
			{
				#region "T:BT_BestandsaktionDaten:EndalteranpassungZusatzversicherung:get"
				get
				{
					// Aktion
					return this.m_EndalteranpassungZusatzversicherung;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:EndalteranpassungZusatzversicherung:set"
				set
				{
					// Aktion
					this.m_EndalteranpassungZusatzversicherung = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>VorvertragsdatenAnzahlKinder</para>
			/// <p>Anzahl der Kinder aus den Vorvertragsdaten</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "VorvertragsdatenAnzahlKinder", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<int> VorvertragsdatenAnzahlKinder
			{
				#region "T:BT_BestandsaktionDaten:VorvertragsdatenAnzahlKinder:get"
				get
				{
					// Aktion
					return this.m_VorvertragsdatenAnzahlKinder;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:VorvertragsdatenAnzahlKinder:set"
				set
				{
					// Aktion
					this.m_VorvertragsdatenAnzahlKinder = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>GesamtJahresBeitragAllerVorvertraege</para>
			/// <p>Jahresbeitrag für alle Bestandsverträge.</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "GesamtJahresBeitragAllerVorvertraege", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			[BT_NichtOeffentlich()]
			public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag GesamtJahresBeitragAllerVorvertraege
			{
				#region "T:BT_BestandsaktionDaten:GesamtJahresBeitragAllerVorvertraege:get"
				get
				{
					// Aktion
					return this.m_GesamtJahresBeitragAllerVorvertraege;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:GesamtJahresBeitragAllerVorvertraege:set"
				set
				{
					// Aktion
					this.m_GesamtJahresBeitragAllerVorvertraege = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>AnzahlRelevanterRiestervertraege</para>
			/// <p>Anzahl der relevanten Riesterverträge</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "AnzahlRelevanterRiestervertraege", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<int> AnzahlRelevanterRiestervertraege
			{
				#region "T:BT_BestandsaktionDaten:AnzahlRelevanterRiestervertraege:get"
				get
				{
					// Aktion
					return this.m_AnzahlRelevanterRiestervertraege;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:AnzahlRelevanterRiestervertraege:set"
				set
				{
					// Aktion
					this.m_AnzahlRelevanterRiestervertraege = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>GUID</para>
			/// <p>GUID für diese Aktion</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "GUID", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string GUID
			{
				#region "T:BT_BestandsaktionDaten:GUID:get"
				get
				{
					// Aktion
					return this.m_GUID;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:GUID:set"
				set
				{
					// Aktion
					this.m_GUID = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>AutomatischeVersicherungsbeginnAnpassung</para>
			/// <p>Wurde der Beitrag laut der automatischen Endalterbestimmung angepasst?</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "AutomatischeVersicherungsbeginnAnpassung", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> AutomatischeVersicherungsbeginnAnpassung
			{
				#region "T:BT_BestandsaktionDaten:AutomatischeVersicherungsbeginnAnpassung:get"
				get
				{
					// Aktion
					return this.m_AutomatischeVersicherungsbeginnAnpassung;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:AutomatischeVersicherungsbeginnAnpassung:set"
				set
				{
					// Aktion
					this.m_AutomatischeVersicherungsbeginnAnpassung = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>SpaetesterAutomatischAngepassterVersicherungsbeginn</para>
			/// <p>Spätester Versicherungsbeginn der ohne Antragsstellung automatisch von CalneDex angepasst wird (damit der Beitrag stimmt).</p>
			/// </summary>
			[XmlIgnore]
			public Nullable<System.DateTime> SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime
			{
				#region "T:BT_BestandsaktionDaten:SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime:get"
				// This is the typed store behind both string forms. It is XmlIgnore and has no
				// DataMember, so it travels only through the ISO string property.
				get
				{
					// Aktion
					return this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime:set"
				set
				{
					// Aktion
					this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>SpaetesterAutomatischAngepassterVersicherungsbeginn</para>
			/// <p>Spätester Versicherungsbeginn der ohne Antragsstellung automatisch von CalneDex angepasst wird (damit der Beitrag stimmt).</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "SpaetesterAutomatischAngepassterVersicherungsbeginn", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public string SpaetesterAutomatischAngepassterVersicherungsbeginn
			{
				#region "T:BT_BestandsaktionDaten:SpaetesterAutomatischAngepassterVersicherungsbeginn:get"
				// This is the serialized form of the date, written as ISO "yyyy-MM-dd". For
				// example, 2000-01-01 serializes as "2000-01-01". Null is returned when no date is
				// set. Because IsNullable is false, the XmlSerializer then leaves the element out.
				get
				{
					// Status
					if (this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime != null)
					{
						// Return
						#region "Return: DateTime ISO"
						System.DateTime _value = this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime.Value;
						return this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime.Value.ToString("yyyy-MM-dd");
						#endregion
					}
					else
					{
						// Return
						return null;
					}
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:SpaetesterAutomatischAngepassterVersicherungsbeginn:set"
				// A null value is ignored rather than clearing the date, so once a date is set it
				// cannot be removed through this string property; only the _DateTime property can
				// set it back to null. This property carries the XML and DataContract element, so
				// deserializing an element without a value never resets a date that Initialize
				// already set.
				set
				{
					// Status
					if (value != null)
					{
						#region "Check DataType: Datum"
						// The value is first checked by BT_ST_Datum.IsValid and only then parsed
						// with DateTime.TryParse. TryParse uses the current culture, so a string
						// that passes the type check can still fail to parse on a machine with
						// another date format and then raises the FalschesDatumsFormat exception.
						BT_Exception _dataTypeException = null;
						if (!BT_ST_Datum.IsValid(value, out _dataTypeException))
						{
							// Throw
							throw _dataTypeException;
						}
						#endregion
						// DateTime
						#region "Get DateTime ISO Value: Datum"
						System.DateTime _dateValue = new System.DateTime();
						// Convert
						if (System.DateTime.TryParse(value, out _dateValue))
						{
							// Aktion
							this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime = _dateValue;
						}
						else
						{
							// throw
							throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
						}
						#endregion
					}
				}
				#endregion
			}

			/// <summary>
			/// <para>SpaetesterAutomatischAngepassterVersicherungsbeginn_Datum</para>
			/// <p>Spätester Versicherungsbeginn der ohne Antragsstellung automatisch von CalneDex angepasst wird (damit der Beitrag stimmt).</p>
			/// </summary>
			[XmlIgnore]
			public string SpaetesterAutomatischAngepassterVersicherungsbeginn_Datum
			{
				#region "T:BT_BestandsaktionDaten:SpaetesterAutomatischAngepassterVersicherungsbeginn_Datum:get"
				// This view uses the German display format "dd.MM.yyyy", so 2000-01-01 reads
				// "01.01.2000". It is XmlIgnore and is not a DataMember, so it is never exchanged.
				get
				{
					// Status
					if (this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime != null)
					{
						// Return
						#region "Return: DateTime Datum"
						System.DateTime _value = this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime.Value;
						return this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime.Value.ToString("dd.MM.yyyy");
						#endregion
					}
					else
					{
						// Return
						return null;
					}
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:SpaetesterAutomatischAngepassterVersicherungsbeginn_Datum:set"
				// A null value, or a value that does not match the pattern, is silently ignored
				// and leaves the stored date unchanged. The dots in the pattern are unescaped and
				// match any character, and the pattern is unanchored, so "01-02-2020" and a longer
				// string that contains such a run both pass the pattern check.
				set
				{
					#region "Check"
					// check
					Regex _check = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
					// check
					if ((value != null) && _check.IsMatch(value))
					{
						#region "GET DateTime from Value-DateParameter"
						// check
						System.DateTime _dateValue = new System.DateTime();
						// Convert
						if (System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _dateValue))
						{
							// Aktion
							this.m_SpaetesterAutomatischAngepassterVersicherungsbeginn_DateTime = _dateValue;
						}
						else
						{
							// throw
							throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
						}
						#endregion
					}
					#endregion
				}
				#endregion
			}

			/// <summary>
			/// <para>BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle</para>
			/// <p>Angabe der Berufstätigkeit der versicherten Person, die aus der Übergabedatei kommt</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle
			{
				#region "T:BT_BestandsaktionDaten:BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle:get"
				// This property is not set by Initialize, so it stays null until it is assigned,
				// even on an initialized instance.
				get
				{
					// Aktion
					return this.m_BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle:set"
				set
				{
					// Aktion
					this.m_BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>AusfuehrungErfordertSonderberechtigung</para>
			/// <p>Angabe, ob die Ausführung eine Sonderberechtigung erfordert</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "AusfuehrungErfordertSonderberechtigung", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> AusfuehrungErfordertSonderberechtigung
			{
				#region "T:BT_BestandsaktionDaten:AusfuehrungErfordertSonderberechtigung:get"
				get
				{
					// Aktion
					return this.m_AusfuehrungErfordertSonderberechtigung;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:AusfuehrungErfordertSonderberechtigung:set"
				set
				{
					// Aktion
					this.m_AusfuehrungErfordertSonderberechtigung = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>BerufAngepasst</para>
			/// <p>Flag für Einfügen Berufsvorgabe</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "BerufAngepasst", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<bool> BerufAngepasst
			{
				#region "T:BT_BestandsaktionDaten:BerufAngepasst:get"
				get
				{
					// Aktion
					return this.m_BerufAngepasst;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:BerufAngepasst:set"
				set
				{
					// Aktion
					this.m_BerufAngepasst = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>AusgangsVorNebenVersicherung</para>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "AusgangsVorNebenVersicherung", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			[BT_NichtOeffentlich()]
			public SYRIVO.Net.DM.Bipro.Tarifierung.BT_VorNebenVersicherung AusgangsVorNebenVersicherung
			{
				#region "T:BT_BestandsaktionDaten:AusgangsVorNebenVersicherung:get"
				get
				{
					// Aktion
					return this.m_AusgangsVorNebenVersicherung;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:AusgangsVorNebenVersicherung:set"
				set
				{
					// Aktion
					this.m_AusgangsVorNebenVersicherung = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>AusgangsVermittler</para>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "AusgangsVermittler", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			[BT_NichtOeffentlich()]
			public SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler AusgangsVermittler
			{
				#region "T:BT_BestandsaktionDaten:AusgangsVermittler:get"
				get
				{
					// Aktion
					return this.m_AusgangsVermittler;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:AusgangsVermittler:set"
				set
				{
					// Aktion
					this.m_AusgangsVermittler = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>DruckAusgabekontext</para>
			/// <p>Kontext der Druckausgabe</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "DruckAusgabekontext", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<BT_ST_BestandsaktionDruckAusgabekontext> DruckAusgabekontext
			{
				#region "T:BT_BestandsaktionDaten:DruckAusgabekontext:get"
				// DruckAusgabekontext is not set by Initialize and stays null until assigned.
				get
				{
					// Aktion
					return this.m_DruckAusgabekontext;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:DruckAusgabekontext:set"
				set
				{
					// Aktion
					this.m_DruckAusgabekontext = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>EndalterAusDerUebergabedatei</para>
			/// <p> FB 67369</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "EndalterAusDerUebergabedatei", IsNullable = true, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			public Nullable<int> EndalterAusDerUebergabedatei
			{
				#region "T:BT_BestandsaktionDaten:EndalterAusDerUebergabedatei:get"
				get
				{
					// Aktion
					return this.m_EndalterAusDerUebergabedatei;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:EndalterAusDerUebergabedatei:set"
				set
				{
					// Aktion
					this.m_EndalterAusDerUebergabedatei = value;
				}
				#endregion
			}

			/// <summary>
			/// <para>BestandsaktionGesamtErgebnis</para>
			/// <p>Gesamtergebnis (Contract) der Bestandsaktion</p>
			/// </summary>
			[DataMember]
			[XmlElement(ElementName = "BestandsaktionGesamtErgebnis", IsNullable = false, Namespace="http://services.evrador.example/bipro/zendelio-leben")]
			[BT_NichtOeffentlich()]
			public BT_BestandsaktionGesamtErgebnis BestandsaktionGesamtErgebnis
			{
				#region "T:BT_BestandsaktionDaten:BestandsaktionGesamtErgebnis:get"
				// This reference is not created on read. It is null unless it is set or Initialize
				// ran.
				get
				{
					// Aktion
					return this.m_BestandsaktionGesamtErgebnis;
				}
				#endregion
				#region "T:BT_BestandsaktionDaten:BestandsaktionGesamtErgebnis:set"
				set
				{
					// Aktion
					this.m_BestandsaktionGesamtErgebnis = value;
				}
				#endregion
			}
			#endregion
		#endregion
	}
	#endregion
}
