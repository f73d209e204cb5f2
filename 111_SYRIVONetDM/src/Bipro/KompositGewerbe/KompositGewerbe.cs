using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;
namespace SYRIVO.Net.DM.Bipro.KompositGewerbe {
	/// <summary>
	/// Siehe "ZuordnungBipro" in der Definitionstabelle.
	/// </summary>
    [Serializable()]
	[DataContract()]
    [XmlType(TypeName = "Betrieb", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public class BT_Betrieb : BT_Betriebsbaustein
	{


#region "Felder"

	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_BeschreibungTaetigkeit;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private Nullable<BT_ST_Besitz> m_Besitz;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_Betriebsbezeichnung;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_GdvBetriebsartartID;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_GdvBetriebsartStichwort;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_VUBetriebsartID;
#endregion 

#region "Konstruktoren"

	/// <summary>
	/// C'tor des Objekts BT_Betrieb.
	/// </summary>
	public BT_Betrieb():base()
	{

	}

	/// <summary>
	/// C'tor des Objekts BT_Betrieb.
	/// </summary>
	/// <param name="_initFlag">Initialisierung mit einem leeren Objekt.</param>
	public BT_Betrieb(bool _initFlag): base(_initFlag)
	{
		// Initialize is virtual, so this call and the one in the base constructor both reach the
		// most-derived override.
		if (_initFlag)
			Initialize();
	}

#endregion 

#region "Öffentliche Eigenschaften"

	/// <summary>
	/// XML-Element BeschreibungTaetigkeit des Objekts BT_Betrieb.<para>
	/// Länge zwischen 0 und 1000 Zeichen.</param>
	/// Nullable<para>
	/// Typ des Datenelements: String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "BeschreibungTaetigkeit", IsNullable = false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[BT_Valid(MaxLaenge= "1000", MinLaenge= "0")]
	public System.String BeschreibungTaetigkeit
	{

		get
		{				
				return m_BeschreibungTaetigkeit;
		}
		set
		{
			// Länge prüfen;

			SYRIVO.Net.Global.Meldung.BT_Exception exVal;	
			// Null and an unchanged value skip the check. Other text must satisfy BT_ST_Text1000,
			// in line with the 1000-character limit declared above, or the BT_Exception is thrown
			// and the old text is kept.
			if (m_BeschreibungTaetigkeit != value && value != null  && ! BT_ST_Text1000.IsValid(value, out exVal))
				throw exVal;
			m_BeschreibungTaetigkeit = value;
		}
	}

	/// <summary>
	/// XML-Element Besitz des Objekts BT_Betrieb.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  BT_ST_Besitz</para><para>
	/// Typ data definition aus BiPRO: Besitz vom Typ BesitzModelltyp</para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Besitz", IsNullable = true, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public Nullable<BT_ST_Besitz> Besitz
	{

		// IsNullable is true, so a null Besitz is written as xsi:nil rather than omitted.
		get
		{				
				return m_Besitz;
		}
		set
		{
			m_Besitz = value;
		}
	}

	/// <summary>
	/// XML-Element Betriebsbezeichnung des Objekts BT_Betrieb.<para>
	/// Länge zwischen 0 und 255 Zeichen.</param>
	/// Nullable<para>
	/// Typ des Datenelements: String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Betriebsbezeichnung", IsNullable = false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[BT_Valid(MaxLaenge= "255", MinLaenge= "0")]
	public System.String Betriebsbezeichnung
	{

		get
		{				
				return m_Betriebsbezeichnung;
		}
		set
		{
			// Länge prüfen;

			SYRIVO.Net.Global.Meldung.BT_Exception exVal;	
			// Same rule with BT_ST_Text255: null and an unchanged value are accepted without
			// checking, and a rejected value throws before assignment.
			if (m_Betriebsbezeichnung != value && value != null  && ! BT_ST_Text255.IsValid(value, out exVal))
				throw exVal;
			m_Betriebsbezeichnung = value;
		}
	}

	/// <summary>
	/// XML-Element GdvBetriebsartartID des Objekts BT_Betrieb.<para>
	/// Länge zwischen 0 und 5 Zeichen.</param>
	/// Nullable<para>
	/// Typ des Datenelements: String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "GdvBetriebsartartID", IsNullable = false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[BT_Valid(MaxLaenge= "5", MinLaenge= "0")]
	public System.String GdvBetriebsartartID
	{

		get
		{				
				return m_GdvBetriebsartartID;
		}
		set
		{
			// Länge prüfen;

			SYRIVO.Net.Global.Meldung.BT_Exception exVal;	
			// Same rule with BT_ST_Text005: null and an unchanged value are accepted without
			// checking, and a rejected value throws before assignment.
			if (m_GdvBetriebsartartID != value && value != null  && ! BT_ST_Text005.IsValid(value, out exVal))
				throw exVal;
			m_GdvBetriebsartartID = value;
		}
	}

	/// <summary>
	/// XML-Element GdvBetriebsartStichwort des Objekts BT_Betrieb.<para>
	/// Länge zwischen 0 und 5 Zeichen.</param>
	/// Nullable<para>
	/// Typ des Datenelements: String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "GdvBetriebsartStichwort", IsNullable = false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[BT_Valid(MaxLaenge= "5", MinLaenge= "0")]
	public System.String GdvBetriebsartStichwort
	{

		get
		{				
				return m_GdvBetriebsartStichwort;
		}
		set
		{
			// Länge prüfen;

			SYRIVO.Net.Global.Meldung.BT_Exception exVal;	
			// Same rule with BT_ST_Text005: null and an unchanged value are accepted without
			// checking, and a rejected value throws before assignment.
			if (m_GdvBetriebsartStichwort != value && value != null  && ! BT_ST_Text005.IsValid(value, out exVal))
				throw exVal;
			m_GdvBetriebsartStichwort = value;
		}
	}

	/// <summary>
	/// XML-Element VUBetriebsartID des Objekts BT_Betrieb.<para>
	/// Länge zwischen 0 und 5 Zeichen.</param>
	/// Nullable<para>
	/// Typ des Datenelements: String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "VUBetriebsartID", IsNullable = false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	[BT_Valid(MaxLaenge= "5", MinLaenge= "0")]
	public System.String VUBetriebsartID
	{

		get
		{				
				return m_VUBetriebsartID;
		}
		set
		{
			// Länge prüfen;

			SYRIVO.Net.Global.Meldung.BT_Exception exVal;	
			// Same rule with BT_ST_Text005: null and an unchanged value are accepted without
			// checking, and a rejected value throws before assignment.
			if (m_VUBetriebsartID != value && value != null  && ! BT_ST_Text005.IsValid(value, out exVal))
				throw exVal;
			m_VUBetriebsartID = value;
		}
	}
#endregion 

#region "Öffentliche Methoden"

		/// <summary>
		/// Initialisiert das Objekt BT_Betrieb.
		/// </summary>
	    public override void Initialize()

		{
			base.Initialize();
			// The samples pass through the validating setters. "Test" has 4 characters, which fits
			// the 5-character limit of the three ID fields. If a validator also checks format and
			// rejects it, Initialize throws.
			Betriebsbezeichnung = "Test";
			GdvBetriebsartartID = "Test";
			GdvBetriebsartStichwort = "Test";
			VUBetriebsartID = "Test";
			BeschreibungTaetigkeit = "Test";
		}

#endregion 

}
	/// <summary>
	/// Siehe "ZuordnungBipro" in der Definitionstabelle.
	/// </summary>
    [Serializable()]
	[DataContract()]
    [XmlType(TypeName = "Betriebsbaustein", Namespace = "http://www.bipro.net/namespace/kompositGewerbe")]
	public abstract class BT_Betriebsbaustein : SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand
	{


#region "Felder"

	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private BT_Risikoanschrift m_Adresse;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private BT_Betriebsbeschreibung m_Beschreibung;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private SYRIVO.Net.DM.Basis.BT_List<BT_Mitarbeiter> m_Mitarbeiter;
#endregion 

#region "Konstruktoren"

	/// <summary>
	/// C'tor des Objekts BT_Betriebsbaustein.
	/// </summary>
	public BT_Betriebsbaustein():base()
	{

	}

	/// <summary>
	/// C'tor des Objekts BT_Betriebsbaustein.
	/// </summary>
	/// <param name="_initFlag">Initialisierung mit einem leeren Objekt.</param>
	public BT_Betriebsbaustein(bool _initFlag): base(_initFlag)
	{
		// Initialize is virtual, so for a derived object this call reaches the derived override
		// rather than the body below.
		if (_initFlag)
			Initialize();
	}

#endregion 

#region "Öffentliche Eigenschaften"

	/// <summary>
	/// XML-Element Adresse im Objekt BT_Betriebsbaustein.<para>
	/// Nullable<para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Adresse", IsNullable = false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public BT_Risikoanschrift Adresse
	{

		get
		{				
				return m_Adresse;
		}
		set
		{
			m_Adresse = value;
		}
	}

	/// <summary>
	/// XML-Element Beschreibung im Objekt BT_Betriebsbaustein.<para>
	/// Nullable<para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Beschreibung", IsNullable = false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public BT_Betriebsbeschreibung Beschreibung
	{

		get
		{				
				return m_Beschreibung;
		}
		set
		{
			m_Beschreibung = value;
		}
	}

	/// <summary>
	/// XML-Element Mitarbeiter im Objekt BT_Betriebsbaustein.<para>
	/// Nullable<para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Mitarbeiter", IsNullable = false, Namespace="http://www.bipro.net/namespace/kompositGewerbe")]
	public SYRIVO.Net.DM.Basis.BT_List<BT_Mitarbeiter> Mitarbeiter
	{

		get
		{				
				// Die List-Objekte muessen Listenweise gefuellt werden, da sonst die BT_List nicht die Parent's zuordnen kann.
				if (m_Mitarbeiter == null)
				{
					// The getter never returns null. Assigning null resets the list to empty on
					// the next read.
					m_Mitarbeiter = new SYRIVO.Net.DM.Basis.BT_List<BT_Mitarbeiter>();
				}
				return m_Mitarbeiter;
		}
		set
		{
			m_Mitarbeiter = value;
		}
	}
#endregion 

#region "Öffentliche Methoden"

		/// <summary>
		/// Initialisiert das Objekt BT_Betriebsbaustein.
		/// </summary>
	    public override void Initialize()

		{
			// A fresh list replaces any existing one before the single sample employee is added.
			Mitarbeiter = new SYRIVO.Net.DM.Basis.BT_List<BT_Mitarbeiter>();
			Mitarbeiter.Add(new BT_Mitarbeiter(true));


			// Beschreibung and Adresse are replaced by new sample objects, so repeated calls
			// discard earlier contents.
			Beschreibung = new BT_Betriebsbeschreibung(true);


			Adresse = new BT_Risikoanschrift(true);
		}

#endregion 

}
}
