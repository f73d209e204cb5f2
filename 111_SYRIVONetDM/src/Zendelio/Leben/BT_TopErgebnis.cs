using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// Liefert beim TOP die Verkaufsprodukt-ID, sowie einen Rang für das gefundene Ergebnis.
	/// </summary>
	[Serializable, DataContract, XmlType("TopErgebnis", Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public class BT_TopErgebnis : BT_Objekt
	{
		#region Membervariable

		#region Schlüssel

		#endregion

		#region Sonstige

		/// <summary>
		/// Rang (1 edt Bestpreis).
		/// </summary>
		[XmlIgnore]
		private int? m_Rang;

		/// <summary>
		/// Generische ID.
		/// </summary>
		[XmlIgnore]
		private string m_VerkaufsproduktID;

		/// <summary>
		/// Verkaufsprodukt.
		/// </summary>
		[XmlIgnore]
		private BT_Verkaufsprodukt m_Verkaufsprodukt;

		#endregion

		#region Wrapper-Properties
		#region Schlüssel

		#endregion

		#region Sonstige
#region Rang

	/// <summary>
	///    Rang (1 edt Bestpreis).
	///  </summary>
	/// Getter und Setter des Properties Rang.
	/// </summary>
	[DataMember, XmlElement("Rang", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
	public int? Rang
	{
		get { return m_Rang; }
		set { m_Rang = value; }
	}
#endregion
	#region VerkaufsproduktID
	
	/// <summary>
	///    Generische ID.
	///  </summary>
	/// Getter und Setter des Properties VerkaufsproduktID.
	/// </summary>
	[DataMember, XmlElement("VerkaufsproduktID", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben"), BT_Valid(MinLaenge="1")]
	public string VerkaufsproduktID
	{
		get { return m_VerkaufsproduktID; }
		set { 
			BT_Exception e;
			// The ID check is skipped when the value is unchanged or null. Null is allowed, and a
			// set that fails leaves the old ID in place. Example: setting the same invalid ID
			// twice in a row does not throw the second time, because the value is unchanged.
			if (m_VerkaufsproduktID != value && value != null && !BT_ST_ID.IsValid(value, out e)) throw e;
			m_VerkaufsproduktID = value; }
	}

	#endregion
	#region Verkaufsprodukt
	
	/// <summary>
	///    Verkaufsprodukt.
	///  </summary>
	/// Getter und Setter des Properties Verkaufsprodukt.
	/// </summary>
	[DataMember, XmlElement("Verkaufsprodukt", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-leben"), BT_NichtOeffentlich]
	public BT_Verkaufsprodukt Verkaufsprodukt
	{
		get { return m_Verkaufsprodukt; }
		set { m_Verkaufsprodukt = value; }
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
	#region BT_TopErgebnis()
	/// <summary>
	/// Standardkonstruktor der Klasse BT_TopErgebnis.
	/// </summary>
	public BT_TopErgebnis() 		// Standardkonstruktor wird von der Xml-Serialisierung benötigt.
	{
	}
	#endregion

	#region BT_TopErgebnis(Boolean _initFlag)

	/// <summary>
	/// Konstruktor der Klasse BT_TopErgebnis. Je nachdem,
	/// ob _initFlag auf true gesetzt ist, wird die Datenklasse initialisiert.
	/// Im anderen Fall liegt eine sogenannte 'verarmte' Instanz vor.
	/// </summary>
	/// <param name="_initFlag">Bei authentifizierten Methoden verwendet,
	/// um die Klasse 'verarmen' zu lassen. Beim Aufruf aus BASE diesen Konstruktors
	/// nicht auf false setzen!</param>
	public BT_TopErgebnis(Boolean _initFlag) : base(_initFlag)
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
		// Rang 1 stands for the best-priced result, according to the field comment.
		Rang = 1;
		// This default passes through the setter, so "Test" must satisfy BT_ST_ID.IsValid, or else
		// Initialize and the initFlag constructor throw.
		VerkaufsproduktID = "Test";
		// The nested sales product is initialised in full here, so an initialised result never
		// carries a null Verkaufsprodukt.
		Verkaufsprodukt = new BT_Verkaufsprodukt(true);

    }
	#endregion
	}
}
