using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;
namespace SYRIVO.Net.DM.Zendelio.Allgemein {
	/// <summary>
	/// Siehe "ZuordnungBipro" in der Definitionstabelle.
	/// </summary>
    [Serializable()]
	[DataContract()]
    [XmlType(TypeName = "Niederlassungsdaten", Namespace = "http://services.versicherer.example/bipro/allgemein")]
	public class BT_Niederlassungsdaten : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{


#region "Felder"

	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_Betreuung;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_Inkasso;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_Auswerter;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_EigeneAgentur;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_Erfasser;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_Geschaerftsfuehrer;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private Nullable<System.Boolean> m_HaftungsdachpartnerDerFFPB;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_Registergericht;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private BT_Provisionsverteiler m_AbweichenderProvisionsverteiler;
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_WeitereInfos;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_MitarbeiterNrTemp;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_PartnerLogoPfad;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_Filialnummer;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private SYRIVO.Net.DM.Basis.BT_List<BT_Antragsbegleitschein> m_Antragsbegleitschein;
#endregion 

#region "Konstruktoren"

	/// <summary>
	/// C'tor des Objekts BT_Niederlassungsdaten.
	/// </summary>
	public BT_Niederlassungsdaten():base()
	{

	}

	/// <summary>
	/// C'tor des Objekts BT_Niederlassungsdaten.
	/// </summary>
	/// <param name="_initFlag">Initialisierung mit einem leeren Objekt.</param>
	public BT_Niederlassungsdaten(bool _initFlag): base(_initFlag)
	{
		// Initialize runs after the base constructor, so it may overwrite whatever the base set.
		// With _initFlag false the object stays empty, which is the state XML and data-contract
		// deserialization work on.
		if (_initFlag)
			Initialize();
	}

#endregion 

#region "Öffentliche Eigenschaften"

	/// <summary>
	/// XML-Element Betreuung des Objekts BT_Niederlassungsdaten.<para>
	/// Länge zwischen 0 und 17 Zeichen.</param>
	/// Nullable<para>
	/// Typ des Datenelements:  BT_ST_Vermittlernummer</para><para>
	/// Typ data definition aus BiPRO: Vermittlernummer vom Typ VermittlernummerAtom</para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Betreuung", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	[BT_Valid(MaxLaenge= "17", MinLaenge= "0")]
	public System.String Betreuung
	{

		get
		{				
				return m_Betreuung;
		}
		set
		{
			// Wert prüfen;

			SYRIVO.Net.Global.Meldung.BT_Exception exVal;	
			// Validation is skipped when the value equals the stored one or is null, so null
			// always clears the field and re-assigning the current value never throws. Any other
			// value must pass BT_ST_Vermittlernummer.IsValid, or the BT_Exception it reports is
			// thrown and the old value stays.
			if (m_Betreuung != value && value != null  && ! BT_ST_Vermittlernummer.IsValid(value, out exVal))
				throw exVal;
			m_Betreuung = value;
		}
	}

	/// <summary>
	/// XML-Element Inkasso des Objekts BT_Niederlassungsdaten.<para>
	/// Länge zwischen 0 und 17 Zeichen.</param>
	/// Nullable<para>
	/// Typ des Datenelements:  BT_ST_Vermittlernummer</para><para>
	/// Typ data definition aus BiPRO: Vermittlernummer vom Typ VermittlernummerAtom</para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Inkasso", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	[BT_Valid(MaxLaenge= "17", MinLaenge= "0")]
	public System.String Inkasso
	{

		get
		{				
				return m_Inkasso;
		}
		set
		{
			// Wert prüfen;

			SYRIVO.Net.Global.Meldung.BT_Exception exVal;	
			// Same rule as Betreuung: null and an unchanged value bypass the check, and a rejected
			// value throws before the field is overwritten.
			if (m_Inkasso != value && value != null  && ! BT_ST_Vermittlernummer.IsValid(value, out exVal))
				throw exVal;
			m_Inkasso = value;
		}
	}

	/// <summary>
	/// XML-Element Auswerter des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Auswerter", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public System.String Auswerter
	{

		get
		{				
				return m_Auswerter;
		}
		set
		{
			m_Auswerter = value;
		}
	}

	/// <summary>
	/// XML-Element EigeneAgentur des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "EigeneAgentur", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public System.String EigeneAgentur
	{

		get
		{				
				return m_EigeneAgentur;
		}
		set
		{
			m_EigeneAgentur = value;
		}
	}

	/// <summary>
	/// XML-Element Erfasser des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Erfasser", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public System.String Erfasser
	{

		get
		{				
				return m_Erfasser;
		}
		set
		{
			m_Erfasser = value;
		}
	}

	/// <summary>
	/// XML-Element Geschaerftsfuehrer des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Geschaerftsfuehrer", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public System.String Geschaerftsfuehrer
	{

		get
		{				
				return m_Geschaerftsfuehrer;
		}
		set
		{
			m_Geschaerftsfuehrer = value;
		}
	}

	/// <summary>
	/// XML-Element HaftungsdachpartnerDerFFPB des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  Boolean</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "HaftungsdachpartnerDerFFPB", IsNullable = true, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public Nullable<System.Boolean> HaftungsdachpartnerDerFFPB
	{

		get
		{				
				return m_HaftungsdachpartnerDerFFPB;
		}
		set
		{
			m_HaftungsdachpartnerDerFFPB = value;
		}
	}

	/// <summary>
	/// XML-Element Registergericht des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Registergericht", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public System.String Registergericht
	{

		get
		{				
				return m_Registergericht;
		}
		set
		{
			m_Registergericht = value;
		}
	}

	/// <summary>
	/// XML-Element AbweichenderProvisionsverteiler des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// XML-Element AbweichenderProvisionsverteiler im Objekt BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "AbweichenderProvisionsverteiler", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
	public BT_Provisionsverteiler AbweichenderProvisionsverteiler
	{

		get
		{				
				return m_AbweichenderProvisionsverteiler;
		}
		set
		{
			m_AbweichenderProvisionsverteiler = value;
		}
	}

	/// <summary>
	/// XML-Element WeitereInfos des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "WeitereInfos", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public System.String WeitereInfos
	{

		get
		{				
				return m_WeitereInfos;
		}
		set
		{
			m_WeitereInfos = value;
		}
	}

	/// <summary>
	/// XML-Element MitarbeiterNrTemp des Objekts BT_Niederlassungsdaten.<para>
	/// Länge zwischen 0 und 17 Zeichen.</param>
	/// Nullable<para>
	/// Typ des Datenelements:  BT_ST_Vermittlernummer</para><para>
	/// Typ data definition aus BiPRO: Vermittlernummer vom Typ VermittlernummerAtom</para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "MitarbeiterNrTemp", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	[BT_Valid(MaxLaenge= "17", MinLaenge= "0")]
	public System.String MitarbeiterNrTemp
	{

		get
		{				
				return m_MitarbeiterNrTemp;
		}
		set
		{
			// Wert prüfen;

			SYRIVO.Net.Global.Meldung.BT_Exception exVal;	
			// Same rule as Betreuung: null and an unchanged value bypass the check, and a rejected
			// value throws before the field is overwritten.
			if (m_MitarbeiterNrTemp != value && value != null  && ! BT_ST_Vermittlernummer.IsValid(value, out exVal))
				throw exVal;
			m_MitarbeiterNrTemp = value;
		}
	}

	/// <summary>
	/// XML-Element PartnerLogoPfad des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "PartnerLogoPfad", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public System.String PartnerLogoPfad
	{

		get
		{				
				return m_PartnerLogoPfad;
		}
		set
		{
			m_PartnerLogoPfad = value;
		}
	}

	/// <summary>
	/// XML-Element Filialnummer des Objekts BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Filialnummer", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public System.String Filialnummer
	{

		get
		{				
				return m_Filialnummer;
		}
		set
		{
			m_Filialnummer = value;
		}
	}

	/// <summary>
	/// XML-Element Antragsbegleitschein im Objekt BT_Niederlassungsdaten.<para>
	/// Nullable<para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Antragsbegleitschein", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
	public SYRIVO.Net.DM.Basis.BT_List<BT_Antragsbegleitschein> Antragsbegleitschein
	{

		// Reading this property has a side effect: it creates and keeps an empty list when none
		// exists.
		get
		{				
				// Die List-Objekte muessen Listenweise gefuellt werden, da sonst die BT_List nicht die Parent's zuordnen kann.
				if (m_Antragsbegleitschein == null)
				{
					// The getter never returns null. A list set to null is silently replaced by a
					// new empty list on the next read, so callers can Add without a null check.
					m_Antragsbegleitschein = new SYRIVO.Net.DM.Basis.BT_List<BT_Antragsbegleitschein>();
				}
				return m_Antragsbegleitschein;
		}
		set
		{
			m_Antragsbegleitschein = value;
		}
	}
#endregion 

#region "Öffentliche Methoden"

		/// <summary>
		/// Initialisiert das Objekt BT_Niederlassungsdaten.
		/// </summary>
	    public override void Initialize()

		{
			// Sample values go through the property setters, so the validated fields (Betreuung,
			// Inkasso, MitarbeiterNrTemp) are checked here too. If a validator rejects the sample
			// text, Initialize throws and leaves the object partly filled.
			Auswerter = "Test";
			Betreuung = "Test";
			EigeneAgentur = "Test";
			Erfasser = "Test";
			Geschaerftsfuehrer = "Test";
			// The flag is set to false rather than left null so that the element is written with a
			// value. Left null, it would be written as xsi:nil because IsNullable is true.
			HaftungsdachpartnerDerFFPB = false;
			Inkasso = "Test";
			Registergericht = "Test";
			WeitereInfos = "Test";
			MitarbeiterNrTemp = "Test";
			PartnerLogoPfad = "Test";
			Filialnummer = "Test";

			// A new list is assigned rather than cleared, so calling Initialize again drops
			// entries added earlier instead of appending to them.
			Antragsbegleitschein = new SYRIVO.Net.DM.Basis.BT_List<BT_Antragsbegleitschein>();
			// The sample holds exactly one fully initialized entry, which gives serialization
			// tests a populated element.
			Antragsbegleitschein.Add(new BT_Antragsbegleitschein(true));

			// This builds a nested sample chain: Provisionsverteiler(true) in turn fills one
			// ProvisionsEbene(true).
			AbweichenderProvisionsverteiler = new BT_Provisionsverteiler(true);
		}

#endregion 

}
	/// <summary>
	/// Siehe "ZuordnungBipro" in der Definitionstabelle.
	/// </summary>
    [Serializable()]
	[DataContract()]
    [XmlType(TypeName = "ProvisionsEbene", Namespace = "http://services.versicherer.example/bipro/allgemein")]
	public class BT_ProvisionsEbene : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{


#region "Felder"

	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_Ebene;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private Nullable<System.Int32> m_Wert;
#endregion 

#region "Konstruktoren"

	/// <summary>
	/// C'tor des Objekts BT_ProvisionsEbene.
	/// </summary>
	public BT_ProvisionsEbene():base()
	{

	}

	/// <summary>
	/// C'tor des Objekts BT_ProvisionsEbene.
	/// </summary>
	/// <param name="_initFlag">Initialisierung mit einem leeren Objekt.</param>
	public BT_ProvisionsEbene(bool _initFlag): base(_initFlag)
	{
		// Initialize runs only when _initFlag is true. Without it, Ebene and Wert stay null and
		// both are treated as absent.
		if (_initFlag)
			Initialize();
	}

#endregion 

#region "Öffentliche Eigenschaften"

	/// <summary>
	/// XML-Element Ebene des Objekts BT_ProvisionsEbene.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Ebene", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public System.String Ebene
	{

		get
		{				
				return m_Ebene;
		}
		set
		{
			m_Ebene = value;
		}
	}

	/// <summary>
	/// XML-Element Wert des Objekts BT_ProvisionsEbene.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  Int32</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Wert", IsNullable = true, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public Nullable<System.Int32> Wert
	{

		// IsNullable is true, so a null Wert is serialized as an xsi:nil element rather than being
		// omitted.
		get
		{				
				return m_Wert;
		}
		set
		{
			m_Wert = value;
		}
	}
#endregion 

#region "Öffentliche Methoden"

		/// <summary>
		/// Initialisiert das Objekt BT_ProvisionsEbene.
		/// </summary>
	    public override void Initialize()

		{
			Ebene = "Test";
			// The sample value 1 is an arbitrary non-null placeholder. It is not checked against
			// any range.
			Wert = 1;
		}

#endregion 

}
	/// <summary>
	/// Siehe "ZuordnungBipro" in der Definitionstabelle.
	/// </summary>
    [Serializable()]
	[DataContract()]
    [XmlType(TypeName = "Provisionsverteiler", Namespace = "http://services.versicherer.example/bipro/allgemein")]
	public class BT_Provisionsverteiler : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{


#region "Felder"

	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private SYRIVO.Net.DM.Basis.BT_List<BT_ProvisionsEbene> m_ProvisionsEbene;
#endregion 

#region "Konstruktoren"

	/// <summary>
	/// C'tor des Objekts BT_Provisionsverteiler.
	/// </summary>
	public BT_Provisionsverteiler():base()
	{

	}

	/// <summary>
	/// C'tor des Objekts BT_Provisionsverteiler.
	/// </summary>
	/// <param name="_initFlag">Initialisierung mit einem leeren Objekt.</param>
	public BT_Provisionsverteiler(bool _initFlag): base(_initFlag)
	{
		// With _initFlag true, the distribution starts with a single sample level. Otherwise
		// ProvisionsEbene stays unset until its getter is first read.
		if (_initFlag)
			Initialize();
	}

#endregion 

#region "Öffentliche Eigenschaften"

	/// <summary>
	/// XML-Element ProvisionsEbene im Objekt BT_Provisionsverteiler.<para>
	/// Nullable<para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "ProvisionsEbene", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
	public SYRIVO.Net.DM.Basis.BT_List<BT_ProvisionsEbene> ProvisionsEbene
	{

		get
		{				
				// Die List-Objekte muessen Listenweise gefuellt werden, da sonst die BT_List nicht die Parent's zuordnen kann.
				if (m_ProvisionsEbene == null)
				{
					// The getter never returns null. Assigning null resets the list to empty on
					// the next read.
					m_ProvisionsEbene = new SYRIVO.Net.DM.Basis.BT_List<BT_ProvisionsEbene>();
				}
				return m_ProvisionsEbene;
		}
		set
		{
			m_ProvisionsEbene = value;
		}
	}
#endregion 

#region "Öffentliche Methoden"

		/// <summary>
		/// Initialisiert das Objekt BT_Provisionsverteiler.
		/// </summary>
	    public override void Initialize()

		{
			// Initialize replaces any existing list, so earlier levels are discarded rather than
			// merged.
			ProvisionsEbene = new SYRIVO.Net.DM.Basis.BT_List<BT_ProvisionsEbene>();
			ProvisionsEbene.Add(new BT_ProvisionsEbene(true));
		}

#endregion 

}
	/// <summary>
	/// Siehe "ZuordnungBipro" in der Definitionstabelle.
	/// </summary>
    [Serializable()]
	[DataContract()]
    [XmlType(TypeName = "VermittlerErweiterung", Namespace = "http://services.versicherer.example/bipro/allgemein")]
	public class BT_VermittlerErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
	{


#region "Felder"

	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private BT_Niederlassungsdaten m_Niederlassungsdaten;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private Nullable<BT_ST_WeitererVermittlertyp> m_WeitererVermittlertyp;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private Nullable<BT_ST_Vertriebsweg> m_Vertriebsweg;
#endregion 

#region "Konstruktoren"

	/// <summary>
	/// C'tor des Objekts BT_VermittlerErweiterung.
	/// </summary>
	public BT_VermittlerErweiterung():base()
	{

	}

	/// <summary>
	/// C'tor des Objekts BT_VermittlerErweiterung.
	/// </summary>
	/// <param name="_initFlag">Initialisierung mit einem leeren Objekt.</param>
	public BT_VermittlerErweiterung(bool _initFlag): base(_initFlag)
	{
		// Initialize fills Niederlassungsdaten with a full sample, which cascades into
		// Antragsbegleitschein and AbweichenderProvisionsverteiler. WeitererVermittlertyp and
		// Vertriebsweg stay null.
		if (_initFlag)
			Initialize();
	}

#endregion 

#region "Öffentliche Eigenschaften"

	/// <summary>
	/// XML-Element Niederlassungsdaten des Objekts BT_VermittlerErweiterung.<para>
	/// Nullable<para>
	/// XML-Element Niederlassungsdaten im Objekt BT_VermittlerErweiterung.<para>
	/// Nullable<para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Niederlassungsdaten", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlichAttribute()]
	public BT_Niederlassungsdaten Niederlassungsdaten
	{

		get
		{				
				return m_Niederlassungsdaten;
		}
		set
		{
			m_Niederlassungsdaten = value;
		}
	}

	/// <summary>
	/// XML-Element WeitererVermittlertyp des Objekts BT_VermittlerErweiterung.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  BT_ST_WeitererVermittlertyp</para><para>
	/// Typ data definition aus BiPRO: SIM_weiterer_Vermittlertyp vom Typ WeitererVermittlertypModelltyp</para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "WeitererVermittlertyp", IsNullable = true, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public Nullable<BT_ST_WeitererVermittlertyp> WeitererVermittlertyp
	{

		// IsNullable is true, so null is written as an xsi:nil element rather than omitted.
		get
		{				
				return m_WeitererVermittlertyp;
		}
		set
		{
			m_WeitererVermittlertyp = value;
		}
	}

	/// <summary>
	/// XML-Element Vertriebsweg des Objekts BT_VermittlerErweiterung.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  BT_ST_Vertriebsweg</para><para>
	/// Typ data definition aus BiPRO: Vertriebsweg2 vom Typ Vertriebsweg2Modelltyp</para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Vertriebsweg", IsNullable = true, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public Nullable<BT_ST_Vertriebsweg> Vertriebsweg
	{

		get
		{				
				return m_Vertriebsweg;
		}
		set
		{
			m_Vertriebsweg = value;
		}
	}
#endregion 

#region "Öffentliche Methoden"

		/// <summary>
		/// Initialisiert das Objekt BT_VermittlerErweiterung.
		/// </summary>
	    public override void Initialize()

		{
			// A new sample object replaces any existing branch data.
			Niederlassungsdaten = new BT_Niederlassungsdaten(true);
		}

#endregion 

}
	/// <summary>
	/// Siehe "ZuordnungBipro" in der Definitionstabelle.
	/// </summary>
    [Serializable()]
	[DataContract()]
    [XmlType(TypeName = "VersicherungsunternehmenErweiterung", Namespace = "http://services.versicherer.example/bipro/allgemein")]
	public class BT_VersicherungsunternehmenErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
	{


#region "Felder"

	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private Nullable<BT_ST_Konzerngesellschaft> m_Konzerngesellschaft;	
	/// <summary>Private Variable für Gemeinsamkeit</summary>
	[XmlIgnore()]
	private System.String m_KonzerngesellschaftText;
#endregion 

#region "Konstruktoren"

	/// <summary>
	/// C'tor des Objekts BT_VersicherungsunternehmenErweiterung.
	/// </summary>
	public BT_VersicherungsunternehmenErweiterung():base()
	{

	}

	/// <summary>
	/// C'tor des Objekts BT_VersicherungsunternehmenErweiterung.
	/// </summary>
	/// <param name="_initFlag">Initialisierung mit einem leeren Objekt.</param>
	public BT_VersicherungsunternehmenErweiterung(bool _initFlag): base(_initFlag)
	{
		// Only KonzerngesellschaftText gets a sample. Konzerngesellschaft stays null.
		if (_initFlag)
			Initialize();
	}

#endregion 

#region "Öffentliche Eigenschaften"

	/// <summary>
	/// XML-Element Konzerngesellschaft des Objekts BT_VersicherungsunternehmenErweiterung.<para>
	/// Nullable<para>
	/// Typ des Datenelements:  BT_ST_Konzerngesellschaft</para><para>
	/// Typ data definition aus BiPRO: ID_Konzerngesellschaft vom Typ KonzerngesellschaftModelltyp</para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Konzerngesellschaft", IsNullable = true, Namespace="http://services.versicherer.example/bipro/allgemein")]
	public Nullable<BT_ST_Konzerngesellschaft> Konzerngesellschaft
	{

		// IsNullable is true, so null is written as xsi:nil rather than omitted.
		get
		{				
				return m_Konzerngesellschaft;
		}
		set
		{
			m_Konzerngesellschaft = value;
		}
	}

	/// <summary>
	/// XML-Element KonzerngesellschaftText des Objekts BT_VersicherungsunternehmenErweiterung.<para>
	/// Länge zwischen 0 und 60 Zeichen.</param>
	/// Nullable<para>
	/// Typ des Datenelements: String</para><para>
	/// </summary>
    [DataMember()]
    [XmlElement(ElementName = "KonzerngesellschaftText", IsNullable = false, Namespace="http://services.versicherer.example/bipro/allgemein")]
	[BT_Valid(MaxLaenge= "60", MinLaenge= "0")]
	public System.String KonzerngesellschaftText
	{

		get
		{				
				return m_KonzerngesellschaftText;
		}
		set
		{
			// Länge prüfen;

			SYRIVO.Net.Global.Meldung.BT_Exception exVal;	
			// Null and an unchanged value bypass the check. Anything else must satisfy
			// BT_ST_Text060, in line with the 60-character limit declared above, or the
			// BT_Exception is thrown and the previous text is kept.
			if (m_KonzerngesellschaftText != value && value != null  && ! BT_ST_Text060.IsValid(value, out exVal))
				throw exVal;
			m_KonzerngesellschaftText = value;
		}
	}
#endregion 

#region "Öffentliche Methoden"

		/// <summary>
		/// Initialisiert das Objekt BT_VersicherungsunternehmenErweiterung.
		/// </summary>
	    public override void Initialize()

		{
			// The sample is set through the setter, so it must pass the BT_ST_Text060 check.
			KonzerngesellschaftText = "Test";

		}

#endregion 

}

	/// <summary>
	/// Siehe "ZuordnungBipro" in der Definitionstabelle.
	/// </summary>
    [Serializable()]
	[DataContract()]
    [XmlType(TypeName = "ZusaetzlicheGeschaeftsvorgangDaten", Namespace = "http://services.versicherer.example/bipro/allgemein")]
	public abstract class BT_ZusaetzlicheGeschaeftsvorgangDaten : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{


#region "Konstruktoren"

	/// <summary>
	/// C'tor des Objekts BT_ZusaetzlicheGeschaeftsvorgangDaten.
	/// </summary>
	public BT_ZusaetzlicheGeschaeftsvorgangDaten()
	{

	}

	/// <summary>
	/// C'tor des Objekts BT_ZusaetzlicheGeschaeftsvorgangDaten.
	/// </summary>
	/// <param name="_initFlag">Initialisierung mit einem leeren Objekt.</param>
	public BT_ZusaetzlicheGeschaeftsvorgangDaten(bool _initFlag): base(_initFlag)
	{
		// Initialize is virtual, so this call reaches the most-derived override, not the empty
		// body below.
		if (_initFlag)
			Initialize();
	}

#endregion 

#region "Öffentliche Methoden"

		/// <summary>
		/// Initialisiert das Objekt BT_ZusaetzlicheGeschaeftsvorgangDaten.
		/// </summary>
	    public override void Initialize()

		{
		}

#endregion 

}
}
