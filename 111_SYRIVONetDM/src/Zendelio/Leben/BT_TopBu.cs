using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// Vorgabe für die Berechnung einer Berufsunfähigkeitszusatzversicherung.
	/// </summary>
	[Serializable, DataContract, XmlType("TopBu", Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public class BT_TopBu : BT_Objekt
	{
		#region Membervariable

		#region Schlüssel

		#endregion

		#region Sonstige

		/// <summary>
		/// Wunsch der Ausprägung der Berufsunfähigkeitszusatzversicherung (konventionell,
		/// BUZ light, BUZ dynamisch).
		/// </summary>
		[XmlIgnore]
		private BT_EnumUnfaehigkeitsZusatzAuspraegungBasis m_Auspraegung;

		/// <summary>
		/// Wenn true, Ausstattung der BU mit einer Beitragsbefreiung.
		/// </summary>
		[XmlIgnore]
		private bool? m_Beitragsbefreiung;

		/// <summary>
		/// Versicherungsdauer der Zusatzversicherung unter Berücksichtigung des
		/// Eintrittsalters (wird nur Vorschlagswert sein).
		/// </summary>
		[XmlIgnore]
		private int? m_Endalter;

		/// <summary>
		/// Berufsunfähigkeitszusatzversicherung auf den maximalen Endalter
		/// ausgesteuert, damit es vom Endalter der Renten- oder Erlebensversicherung
		/// unabhängig wird.
		/// </summary>
		[XmlIgnore]
		private bool? m_MaxEndalter;

		/// <summary>
		/// Festlegen einer Karenzzeit für die Voraussetzungen des BU-Leistungsfalls (in Monaten).
		/// </summary>
		[XmlIgnore]
		private BT_Dauer m_Wartezeit;

		/// <summary>
		/// Bestimmen bzw. kennzeichnen einer speziellen Staffelung.
		/// </summary>
		[XmlIgnore]
		private BT_ST_BUStaffel? m_Staffel;

		#endregion

		#region Wrapper-Properties
		#region Schlüssel

		#endregion

		#region Sonstige
#region Auspraegung

	/// <summary>
	///    Wunsch der Ausprägung der Berufsunfähigkeitszusatzversicherung (konventionell, BUZ light, BUZ dynamisch).
	///  </summary>
	/// Getter und Setter des Properties Auspraegung.
	/// </summary>
	[DataMember, XmlElement("Auspraegung", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_EnumUnfaehigkeitsZusatzAuspraegungBasis Auspraegung
	{
		get { return m_Auspraegung; }
		set { m_Auspraegung = value; }
	}
#endregion
	#region Beitragsbefreiung
	
	/// <summary>
	///    Wenn true, Ausstattung der BU mit einer Beitragsbefreiung.
	///  </summary>
	/// Getter und Setter des Properties Beitragsbefreiung.
	/// </summary>
	[DataMember, XmlElement("Beitragsbefreiung", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public bool? Beitragsbefreiung
	{
		get { return m_Beitragsbefreiung; }
		set { m_Beitragsbefreiung = value; }
	}
	#endregion
	#region Endalter
	
	/// <summary>
	///    Versicherungsdauer der Zusatzversicherung unter Berücksichtigung des Eintrittsalters (wird nur Vorschlagswert sein).
	///  </summary>
	/// Getter und Setter des Properties Endalter.
	/// </summary>
	[DataMember, XmlElement("Endalter", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public int? Endalter
	{
		get { return m_Endalter; }
		set { m_Endalter = value; }
	}
	#endregion
	#region MaxEndalter
	
	/// <summary>
	///    Berufsunfähigkeitszusatzversicherung auf den maximalen Endalter ausgesteuert, damit es vom Endalter der Renten- oder Erlebensversicherung unabhängig wird.
	///  </summary>
	/// Getter und Setter des Properties MaxEndalter.
	/// </summary>
	[DataMember, XmlElement("MaxEndalter", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public bool? MaxEndalter
	{
		get { return m_MaxEndalter; }
		set { m_MaxEndalter = value; }
	}
	#endregion
	#region Wartezeit
	
	/// <summary>
	/// Festlegen einer Karenzzeit für die Voraussetzungen des BU-Leistungsfalls (in Monaten).
	/// </summary>
	/// <summary>
	/// Getter und Setter des Properties Wartezeit.
	/// </summary>
	[DataMember, XmlElement("Wartezeit", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben"), BT_NichtOeffentlich]
	public BT_Dauer Wartezeit
	{
		get { return m_Wartezeit; }
		set { m_Wartezeit = value; }
	}

	#endregion
	#region Staffel
	
	/// <summary>
	///    Bestimmen bzw. kennzeichnen einer speziellen Staffelung.
	///  </summary>
	/// Getter und Setter des Properties Staffel.
	/// </summary>
	[DataMember, XmlElement("Staffel", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public BT_ST_BUStaffel? Staffel
	{
		get { return m_Staffel; }
		set { m_Staffel = value; }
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
	#region BT_TopBu()
	/// <summary>
	/// Standardkonstruktor der Klasse BT_TopBu.
	/// </summary>
	public BT_TopBu() 		// Standardkonstruktor wird von der Xml-Serialisierung benötigt.
	{
	}
	#endregion

	#region BT_TopBu(Boolean _initFlag)

	/// <summary>
	/// Konstruktor der Klasse BT_TopBu. Je nachdem,
	/// ob _initFlag auf true gesetzt ist, wird die Datenklasse initialisiert.
	/// Im anderen Fall liegt eine sogenannte 'verarmte' Instanz vor.
	/// </summary>
	/// <param name="_initFlag">Bei authentifizierten Methoden verwendet,
	/// um die Klasse 'verarmen' zu lassen. Beim Aufruf aus BASE diesen Konstruktors
	/// nicht auf false setzen!</param>
	public BT_TopBu(Boolean _initFlag) : base(_initFlag)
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
		// Default values for an initialised object. Auspraegung and Staffel are not set here and
		// stay at their type defaults, so the nullable Staffel stays null.
		Beitragsbefreiung = false;
		// Endalter starts at 1. The field comment calls the value a suggestion only, so 1 is a
		// placeholder and not a real age.
		Endalter = 1;
		MaxEndalter = false;
		// Wartezeit gets an initialised object, so it is never null after Initialize, and
		// IsNullable = false means a null value would be omitted from the XML.
		Wartezeit = new BT_Dauer(true);

    }
	#endregion
	}
}
