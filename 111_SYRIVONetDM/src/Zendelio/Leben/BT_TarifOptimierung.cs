using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// Datenobjekt TarifOptimierung.
	/// </summary>
	[Serializable, DataContract, XmlType("TarifOptimierung", Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public class BT_TarifOptimierung : BT_Objekt
	{
		#region Membervariable

		#region Schlüssel

		#endregion

		#region Sonstige

		/// <summary>
		/// Interne Variable, die das Attribut Beginn enthält, jedoch im Format
		/// DateTime. Dies ist notwendig, da das Attribut bei der Serialisierung in ein
		/// vorgegebenes Format gemäß dem WSDL-Dokument gebracht werden muss (string).
		/// </summary>
		[XmlIgnore]
		private DateTime? m_Beginn_DateTime;

		/// <summary>
		/// Der Konzerngesellschaftstyp des Kunden dieses Produktes.
		/// 
		/// Anmerkung: Muss bei einem Geschäftsvorfall ZENDELIO-Tarifierung vorhanden sein.
		/// </summary>
		[XmlIgnore]
		private BT_ST_Konzerngesellschaft? m_Konzern;

		/// <summary>
		/// Vorgabe der Produkteigenschaft, die als k.o.-Kriterium für die Suche nach weiteren
		/// Produkten verwendet wird.
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_ST_Produktattribut> m_Produktattribut;

		/// <summary>
		/// Festsetzung des Rabatt-Typen für die Tarifkalkulation.
		/// </summary>
		[XmlIgnore]
		private BT_EnumVarianteBasis m_Rabatt;

		/// <summary>
		/// Wenn true, dann wird Tod zusätzlich zum jährlichen Überschuss zugerechnet.
		/// </summary>
		[XmlIgnore]
		private bool? m_TodAlleJahre;

		/// <summary>
		/// Soll eine verrentete Bonusrente als Dynamische- oder als Kostenreduzierte-Bonusrente
		/// ausgegeben werden.
		/// </summary>
		[XmlIgnore]
		private bool? m_VerrentungKostenreduziert;

		/// <summary>
		/// Ziel der Optimierung, in welcher Art soll versorgt werden.
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_ST_Versorgungsart> m_Ziel;

		/// <summary>
		/// ID-Wert, entsprechend der verwendeten Optimierungsart.
		/// </summary>
		[XmlIgnore]
		private BT_ST_TopArt? m_ArtID;

		/// <summary>
		/// Liste der verfügbaren Tarifauswahlmöglichkeiten aufgeteilt nach Zeit.
		/// 
		/// Anmerkung: Muss bei einem Geschäftsvorfall ZENDELIO-Tarifierung vorhanden sein.
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_TarifArt> m_TarifAuswahl;

		/// <summary>
		/// Liste von gewünschten Zusagewerten, jeweils ein Element für Tod, Berufsunfähigkeit, Rente, Erlebensfall
		/// und Prämienrückgewähr.
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_ZusageVerlauf> m_Vorgabe;

		/// <summary>
		/// Liefert beim TOP die Verkaufsprodukt-ID, sowie einen Rang für das gefundene Ergebnis.
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_TopErgebnis> m_Ergebnis;

		/// <summary>
		/// Vorgabe für die Tarifierung einer Berufsunfähigkeitszusatzversicherung.
		/// 
		/// Anmerkung: Muss bei einem Geschäftsvorfall ZENDELIO-Tarifierung vorhanden sein.
		/// </summary>
		[XmlIgnore]
		private BT_TopBu m_Bu;

		/// <summary>
		/// Vorgabe für die Verwendung des Überschusses
		/// 
		/// Anmerkung: Muss bei einem Geschäftsvorfall ZENDELIO-Tarifierung vorhanden sein.
		/// </summary>
		[XmlIgnore]
		private BT_TopUeberschuss m_Ueberschuss;

		/// <summary>
		/// Vorgabe für die Beitragstarifierung.
		/// 
		/// Anmerkung: Muss bei einem Geschäftsvorfall ZENDELIO-Tarifierung vorhanden sein.
		/// </summary>
		[XmlIgnore]
		private BT_Beitrag m_Beitrag;

		/// <summary>
		/// Vorgabe der Produkteigenschaft, die als k.o.-Kriterium für die Suche nach weiteren
		/// Produkten verwendet wird.
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_ST_WeiteresProduktAttribut> m_WeiteresProduktAttribut;

		/// <summary>
		/// Wenn angegeben, soll die Phase der Ausfinanzierung auf eine bestimmte Art ablaufen.
		/// </summary>
		[XmlIgnore]
		private BT_ST_AusfinanzierungArt? m_AusfinanzierungArt;

		/// <summary>
		/// Wenn true, dann soll die Verrentung bei einer (teil-)dynamischen Bonusrente auf dem
		/// rechnungsmäßigen Deckungskapital der Bonusrente beruhen.
		/// </summary>
		[XmlIgnore]
		private bool? m_VerrentungTeildynamischeBonusrente;

		/// <summary>
		/// Gibt an, wann sich das Rückdeckungsbedürfnis des Kunden ändert.
		/// </summary>
		[XmlIgnore]
		private BT_ST_AblaufRueckdeckung? m_AblaufDerRueckdeckung;

		#endregion

		#region Wrapper-Properties
		#region Schlüssel

		#region Beginn_DateTime

		/// <summary>
		/// Hilfsproperty zur Konvertierung des Beginn_DateTime-Attributes,
		/// da dieses für die Serialisierung in ein bestimmtes String-Format
		/// konvertiert werden muss.
		/// </summary>
		[XmlIgnore]
		public DateTime? Beginn_DateTime
		{
			get { return m_Beginn_DateTime;			}
			set { m_Beginn_DateTime = value;		}
		}

		/// <summary>
		/// Wrperklasse zu Beginn_DateTime, für die Serialisierung. BT_Beginn_DateTime ist vom Typ DateTime, 
		/// muss aber beim Serialisieren in einen String umgewandel werden.
		/// </summary>
		[DataMember, XmlElement("Beginn", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
		public string Beginn
		{
			get
			{
				if (m_Beginn_DateTime != null)
				{
					// Emits the start date in the wire format, year first with hours and minutes
					// and no seconds. Example: 1 March 2024 at 09:30 becomes "2024-03-01T09:30";
					// any seconds are dropped on output.
					return m_Beginn_DateTime.Value.ToString("yyyy-MM-ddTHH:mm");
				}
				else
				{
					// With no start date the property returns null, and IsNullable = false then
					// lets the XML serializer omit the element rather than write a nil element.
					return null;
				}
			}
			set
			{
				// A null value leaves the stored start date as it was. Setting Beginn to null
				// therefore never clears a date that was set earlier; assign Beginn_DateTime =
				// null to clear it.
				if (value != null)
				{
					BT_Exception e;
					// The BT_ST_DatumZeit check runs first, so a string in the wrong format fails
					// with that exception and never reaches the parse below.
					if (!BT_ST_DatumZeit.IsValid(value, out e)) throw e;

					DateTime tempDateTime;
					// DateTime.TryParse uses the current culture. A string that passes the format
					// check but names no real date, such as month 13, ends up in the error branch.
					if (DateTime.TryParse(value, out tempDateTime))
					{
						// Vorm Setzen des Attributes (Prüfungen auf Gültigkeit durchführen)
						m_Beginn_DateTime = tempDateTime;
					}
					else
					{
						// The field is only assigned after a successful parse, so a failed set
						// keeps the previous start date unchanged.
						throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));
					}
				}
			}
		}

	/// <summary>
	/// Wrperklasse zu Beginn_DateTime, für die Serialisierung. BT_Beginn_DateTime ist vom Typ DateTime, 
	/// muss aber beim Aufruf des Getters in einen String umgewandel werden.
	/// </summary>
	[XmlIgnore]
	public string Beginn_Datum
	{
		get
		{
		if (m_Beginn_DateTime != null)
		{
		// Display form, day first. Example: 1 March 2024 at 09:30 gives "01.03.2024T09:30". This
		// string differs from the Beginn wire format, so it must not be fed back into Beginn.
		return m_Beginn_DateTime.Value.ToString("dd.MM.yyyyTHH:mm");
		}
		else
		{
		return null;
		}
		}
		set
		{
		// The dots in this pattern are unescaped and the pattern is unanchored. Any character may
		// stand between the parts, and a match anywhere in the string is enough. "01.03.2024"
		// matches, and so does "01/03/2024".
		Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
		// A null value is ignored, as in Beginn.
		if ((value != null) && r.IsMatch(value))
		{
		DateTime tempDateTime;
		// A value that does not match the pattern is ignored without an error, and the stored date
		// stays as it was. Only a value that matches the pattern but does not parse reaches the
		// exception.
		if (DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out tempDateTime))
		{
		// Vorm Setzen des Attributes (Prüfungen auf Gültigkeit durchführen)
		m_Beginn_DateTime = tempDateTime;
		}
		else
		{
		throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumZeitFormat));
		}
		}
		}
	}
	#endregion			

	#endregion

	#region Sonstige
#region Konzern

	/// <summary>
	/// Getter und Setter für das Property Konzern.
	/// </summary>
	[DataMember, XmlElement("Konzern", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_ST_Konzerngesellschaft? Konzern
	{
		get { return m_Konzern; }
		set { m_Konzern = value; }
	}
#endregion
	#region Produktattribut
	
	/// <summary>
	///    Vorgabe der Produkteigenschaft, die als k.o.-Kriterium für die Suche nach weiteren Produkten verwendet wird.
	///  </summary>
	/// Getter und Setter des Properties Produktattribut.
	/// </summary>
	[DataMember, XmlElement("Produktattribut", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_List<BT_ST_Produktattribut> Produktattribut
	{
		get
		{
			// The list is created lazily, so callers can always add to it without a null check.
			// Reading this property on an empty object therefore leaves an empty list behind, and
			// that list is then serialised.
			if (m_Produktattribut == null) m_Produktattribut = new BT_List<BT_ST_Produktattribut>();
			return m_Produktattribut;
		}
		set { m_Produktattribut = value; }
	}
	#endregion
	#region Rabatt
	
	/// <summary>
	///    Festsetzung des Rabatt-Typen für die Tarifkalkulation.
	///  </summary>
	/// Getter und Setter des Properties Rabatt.
	/// </summary>
	[DataMember, XmlElement("Rabatt", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_EnumVarianteBasis Rabatt
	{
		get { return m_Rabatt; }
		set { m_Rabatt = value; }
	}
	#endregion
	#region TodAlleJahre
	
	/// <summary>
	///    Wenn true, dann wird Tod zusätzlich zum jährlichen Überschuss zugerechnet.
	///  </summary>
	/// Getter und Setter des Properties TodAlleJahre.
	/// </summary>
	[DataMember, XmlElement("TodAlleJahre", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public bool? TodAlleJahre
	{
		get { return m_TodAlleJahre; }
		set { m_TodAlleJahre = value; }
	}
	#endregion
	#region VerrentungKostenreduziert
	
	/// <summary>
	///    Soll eine verrentete Bonusrente als Dynamische- oder als Kostenreduzierte-Bonusrente ausgegeben werden.
	///  </summary>
	/// Getter und Setter des Properties VerrentungKostenreduziert.
	/// </summary>
	[DataMember, XmlElement("VerrentungKostenreduziert", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public bool? VerrentungKostenreduziert
	{
		get { return m_VerrentungKostenreduziert; }
		set { m_VerrentungKostenreduziert = value; }
	}
	#endregion
	#region Ziel
	
	/// <summary>
	///    Ziel der Optimierung, in welcher Art soll versorgt werden.
	///  </summary>
	/// Getter und Setter des Properties Ziel.
	/// </summary>
	[DataMember, XmlElement("Ziel", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_List<BT_ST_Versorgungsart> Ziel
	{
		get
		{
			// Created lazily like Produktattribut, so reading Ziel is never null, and reading it
			// sets the field.
			if (m_Ziel == null) m_Ziel = new BT_List<BT_ST_Versorgungsart>();
			return m_Ziel;
		}
		set { m_Ziel = value; }
	}
	#endregion
	#region ArtID
	
	/// <summary>
	///    ID-Wert, entsprechend der verwendeten Optimierungsart.
	///  </summary>
	/// Getter und Setter des Properties ArtID.
	/// </summary>
	[DataMember, XmlElement("ArtID", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_ST_TopArt? ArtID
	{
		get { return m_ArtID; }
		set { m_ArtID = value; }
	}
	#endregion
	#region TarifAuswahl
	
	/// <summary>
	/// Liste der verfügbaren Tarifauswahlmöglichkeiten aufgeteilt nach Zeit.
	/// 
	/// Anmerkung: Muss bei einem Geschäftsvorfall ZENDELIO-Tarifierung vorhanden sein.
	/// </summary>
	/// Getter und Setter des Properties TarifAuswahl.
	/// </summary>
	[DataMember, XmlElement("TarifAuswahl", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben"), BT_NichtOeffentlich]
	public BT_List<BT_TarifArt> TarifAuswahl
	{
		get
		{
			// Created lazily. Initialize replaces the list with one default entry.
			if (m_TarifAuswahl == null) m_TarifAuswahl = new BT_List<BT_TarifArt>();
			return m_TarifAuswahl;
		}
		set { m_TarifAuswahl = value; }
	}
	#endregion
	#region Vorgabe
	
	/// <summary>
	/// Liste von gewünschten Zusagewerten, jeweils ein Element für Tod, Berufsunfähigkeit, Rente, Erlebensfall
	/// und Prämienrückgewähr.
	/// </summary>
	/// <summary>
	/// Getter und Setter des Properties Vorgabe.
	/// </summary>
	[DataMember, XmlElement("Vorgabe", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben"), BT_NichtOeffentlich]
	public BT_List<BT_ZusageVerlauf> Vorgabe
	{
		get
		{
			// Created lazily. Initialize replaces the list with a single default entry, even
			// though the field comment expects one entry per kind of cover.
			if (m_Vorgabe == null) m_Vorgabe = new BT_List<BT_ZusageVerlauf>();
			return m_Vorgabe;
		}
		set { m_Vorgabe = value; }
	}
	#endregion
	#region Ergebnis
	
	/// <summary>
	/// Liefert beim TOP die Verkaufsprodukt-ID, sowie einen Rang für das gefundene Ergebnis.
	/// </summary>
	/// <summary>
	/// Getter und Setter des Properties Ergebnis.
	/// </summary>
	[DataMember, XmlElement("Ergebnis", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben"), BT_NichtOeffentlich]
	public BT_List<BT_TopErgebnis> Ergebnis
	{
		get
		{
			// Created lazily. Initialize replaces the list with one placeholder result.
			if (m_Ergebnis == null) m_Ergebnis = new BT_List<BT_TopErgebnis>();
			return m_Ergebnis;
		}
		set { m_Ergebnis = value; }
	}
	#endregion
	#region Bu
	
	/// <summary>
	/// Vorgabe für die Tarifierung einer Berufsunfähigkeitszusatzversicherung.
	/// 
	/// Anmerkung: Muss bei einem Geschäftsvorfall ZENDELIO-Tarifierung vorhanden sein.
	/// </summary>
	/// <summary>
	/// Getter und Setter des Properties Bu.
	/// </summary>
	[DataMember, XmlElement("Bu", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben"), BT_NichtOeffentlich]
	public BT_TopBu Bu
	{
		get { return m_Bu; }
		set { m_Bu = value; }
	}
	#endregion
	#region Ueberschuss
	
	/// <summary>
	/// Vorgabe für die Verwendung des Überschusses
	/// 
	/// Anmerkung: Muss bei einem Geschäftsvorfall ZENDELIO-Tarifierung vorhanden sein.
	/// </summary>
	/// <summary>
	/// Getter und Setter des Properties Ueberschuss.
	/// </summary>
	[DataMember, XmlElement("Ueberschuss", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben"), BT_NichtOeffentlich]
	public BT_TopUeberschuss Ueberschuss
	{
		get { return m_Ueberschuss; }
		set { m_Ueberschuss = value; }
	}
	#endregion
	#region Beitrag
	
	/// <summary>
	/// Vorgabe für die Beitragstarifierung.
	/// 
	/// Anmerkung: Muss bei einem Geschäftsvorfall ZENDELIO-Tarifierung vorhanden sein.
	/// </summary>
	/// <summary>
	/// Getter und Setter des Properties Beitrag.
	/// </summary>
	[DataMember, XmlElement("Beitrag", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben"), BT_NichtOeffentlich]
	public BT_Beitrag Beitrag
	{
		get { return m_Beitrag; }
		set { m_Beitrag = value; }
	}
	#endregion
	#region WeiteresProduktAttribut
	
	/// <summary>
	///    Vorgabe der Produkteigenschaft, die als k.o.-Kriterium für die Suche nach weiteren Produkten verwendet wird.
	///  </summary>
	/// Getter und Setter des Properties WeiteresProduktAttribut.
	/// </summary>
	[DataMember, XmlElement("WeiteresProduktAttribut", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_List<BT_ST_WeiteresProduktAttribut> WeiteresProduktAttribut
	{
		get
		{
			if (m_WeiteresProduktAttribut == null) m_WeiteresProduktAttribut = new BT_List<BT_ST_WeiteresProduktAttribut>();
			return m_WeiteresProduktAttribut;
		}
		set { m_WeiteresProduktAttribut = value; }
	}
	#endregion
	#region AusfinanzierungArt
	
	/// <summary>
	///    Wenn angegeben, soll die Phase der Ausfinanzierung auf eine bestimmte Art ablaufen.
	///  </summary>
	/// Getter und Setter des Properties AusfinanzierungArt.
	/// </summary>
	[DataMember, XmlElement("AusfinanzierungArt", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_ST_AusfinanzierungArt? AusfinanzierungArt
	{
		get { return m_AusfinanzierungArt; }
		set { m_AusfinanzierungArt = value; }
	}
	#endregion
	#region VerrentungTeildynamischeBonusrente
	
	/// <summary>
	///    Wenn true, dann soll die Verrentung bei einer (teil-)dynamischen Bonusrente auf dem rechnungsmäßigen Deckungskapital der Bonusrente beruhen.
	///  </summary>
	/// Getter und Setter des Properties VerrentungTeildynamischeBonusrente.
	/// </summary>
	[DataMember, XmlElement("VerrentungTeildynamischeBonusrente", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public bool? VerrentungTeildynamischeBonusrente
	{
		get { return m_VerrentungTeildynamischeBonusrente; }
		set { m_VerrentungTeildynamischeBonusrente = value; }
	}
	#endregion
	#region AblaufDerRueckdeckung
	
	/// <summary>
	///    Gibt an, wann sich das Rückdeckungsbedürfnis des Kunden ändert.
	///  </summary>
	/// Getter und Setter des Properties AblaufDerRueckdeckung.
	/// </summary>
	[DataMember, XmlElement("AblaufDerRueckdeckung", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_ST_AblaufRueckdeckung? AblaufDerRueckdeckung
	{
		get { return m_AblaufDerRueckdeckung; }
		set { m_AblaufDerRueckdeckung = value; }
	}
	#endregion
	#endregion
	#endregion

	#endregion

		#region Eventhandler
		#region Event-Handling-Methoden
		#endregion
		#endregion

	#region Konstruktoren
	#region BT_TarifOptimierung()
	/// <summary>
	/// Standardkonstruktor der Klasse BT_TarifOptimierung.
	/// </summary>
	public BT_TarifOptimierung() 		// Standardkonstruktor wird von der Xml-Serialisierung benötigt.
	{
	}
	#endregion

	#region BT_TarifOptimierung(Boolean _initFlag)

	/// <summary>
	/// Konstruktor der Klasse BT_TarifOptimierung. Je nachdem,
	/// ob _initFlag auf true gesetzt ist, wird die Datenklasse initialisiert.
	/// Im anderen Fall liegt eine sogenannte 'verarmte' Instanz vor.
	/// </summary>
	/// <param name="_initFlag">Bei authentifizierten Methoden verwendet,
	/// um die Klasse 'verarmen' zu lassen. Beim Aufruf aus BASE diesen Konstruktors
	/// nicht auf false setzen!</param>
	public BT_TarifOptimierung(Boolean _initFlag) : base(_initFlag)
	{
		// Objekteigenschaften mit Standardwerten initialisieren.
		if (_initFlag) Initialize();
	}
	#endregion
	#endregion

	#region Methoden

	/// <summary>
	/// Initialisiert ein Objekt komplett mit den Standardwerten.
	/// </summary>
	public override void Initialize()
	{

		// Placeholder start date of 1 January 2000 at 00:00. Beginn then emits "2000-01-01T00:00".
		Beginn_DateTime = new DateTime(2000,1,1);
		// The three flags are set to false rather than left null, so they are written as false and
		// not as nil elements.
		TodAlleJahre = false;
		VerrentungKostenreduziert = false;
		VerrentungTeildynamischeBonusrente = false;

		// Vorbelegung der Ergebnis-Objekte.
		Beitrag = new BT_Beitrag(true);

		// Each result and input list starts with exactly one object created with initFlag true.
		// Their defaults are set in the respective Initialize methods, for example Rang 1 in
		// BT_TopErgebnis.
		Ergebnis = new BT_List<BT_TopErgebnis>();
		Ergebnis.Add(new BT_TopErgebnis(true));

		Ueberschuss = new BT_TopUeberschuss(true);

		Vorgabe = new BT_List<BT_ZusageVerlauf>();
		Vorgabe.Add(new BT_ZusageVerlauf(true));

		TarifAuswahl = new BT_List<BT_TarifArt>();
		TarifAuswahl.Add(new BT_TarifArt(true));

		Bu = new BT_TopBu(true);


    }
	#endregion
	}
}
