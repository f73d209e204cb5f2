/*
 * Defines two serializable data contracts in the zendelio-tarifierung XML namespace.
 * BT_BestehendeBav holds nullable flags, a count, free texts, one date and three child lists.
 * BT_BestehenderBavVertrag extends the inherited contract type with provider, type and text
 * fields, and adds two calculations over its inherited Beitrag list. The private fields are marked
 * XmlIgnore, so XML output goes only through the public properties. Text setters validate through
 * the BT_ST_Text types and throw their BT_Exception on rejection. The (true) constructors fill
 * each object, and its children, with sample values.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Text.RegularExpressions;
namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
#region BT_BestehendeBav
  
	/// <summary>
	/// Root object for existing Bav data. Scalar values are nullable, so "not set" stays distinct
	/// from false or zero.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "BestehendeBav", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
public class BT_BestehendeBav: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
{
   [XmlIgnore]
	private int? m_AnzahlEntgeltumwandlungen;
   
   [XmlIgnore]
	private bool? m_ArbeitgeberbeitragAufgrundTarifvertrag;
   
   [XmlIgnore]
	private bool? m_AufklaerungDokumentiert;
   
   [XmlIgnore]
	private string m_GruppenVertragBei;
   
   [XmlIgnore]
	private bool? m_GruppenVertragVorhanden;
   
   
   /// <summary>
   /// Single store for the date of last information. LetzteInformierung, LetzteInformierung_Datum
   /// and LetzteInformierung_DateTime all read and write this one field, each as a different
   /// representation.
   /// </summary>
   [XmlIgnore]
	private DateTime? m_LetzteInformierung_DateTime;
   
   [XmlIgnore]
	private bool? m_UmwandlungSonderzahlungInBav;
   
   [XmlIgnore]
	private bool? m_UmwandlungVwlInBav;
   
   [XmlIgnore]
	private string m_WeitereInformationen;
   
   
   [XmlIgnore]
	private BT_List< BT_InformationArbeitnehmer> m_InformationArbeitnehmer;
   
   [XmlIgnore]
	private BT_List< BT_RegelungBav> m_RegelungBav;
   
   [XmlIgnore]
	private BT_List< BT_BestehenderBavVertrag> m_BestehenderBavVertrag;
   
   [XmlIgnore]
	private string m_LetzteInformierungZeitraum;
   
   [XmlIgnore]
	private bool? m_Neuordnung;
   
   [XmlIgnore]
	private bool? m_Ueberpruefung;
   
   
   
   
   /// <summary>
   /// Standard Konstruktor
   /// </summary>
   public BT_BestehendeBav()
      : base()
   {
       
   }
   
   
   /// <summary>
   /// Initialisierung von BT_BestehendeBav mit Default-Werten
   /// </summary>
   /// <param name="_initFlag">boolscher Wert zur Auslösung der Initialisierung</param>
   public BT_BestehendeBav(bool _initFlag)
      : base(_initFlag)
   {
      
      // Sample values are filled in only when the flag is true. Otherwise this class's fields stay
      // null, or become empty lists on first access.
      if (_initFlag) { Initialize(); }
   }
  
   
   /// <summary>
   /// IsNullable=true on a nullable value makes an unset value appear as an xsi:nil element instead
   /// of being left out.
   /// </summary>
   [DataMember(Name = "AnzahlEntgeltumwandlungen")]
   [XmlElement(ElementName = "AnzahlEntgeltumwandlungen",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public int? AnzahlEntgeltumwandlungen
   {
      get { return m_AnzahlEntgeltumwandlungen;  }
      set { m_AnzahlEntgeltumwandlungen = value; }
   }
   
   [DataMember(Name = "ArbeitgeberbeitragAufgrundTarifvertrag")]
   [XmlElement(ElementName = "ArbeitgeberbeitragAufgrundTarifvertrag",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public bool? ArbeitgeberbeitragAufgrundTarifvertrag
   {
      get { return m_ArbeitgeberbeitragAufgrundTarifvertrag;  }
      set { m_ArbeitgeberbeitragAufgrundTarifvertrag = value; }
   }
   
   [DataMember(Name = "AufklaerungDokumentiert")]
   [XmlElement(ElementName = "AufklaerungDokumentiert",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public bool? AufklaerungDokumentiert
   {
      get { return m_AufklaerungDokumentiert;  }
      set { m_AufklaerungDokumentiert = value; }
   }
   
   /// <summary>
   /// IsNullable=false means a null string is left out of the XML entirely. BT_Valid records the 0
   /// to 50 length bounds.
   /// </summary>
   [DataMember(Name = "GruppenVertragBei")]
   [XmlElement(ElementName = "GruppenVertragBei", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_Valid(MaxLaenge="50", MinLaenge="0")]
   public string GruppenVertragBei
   {
      get { return m_GruppenVertragBei;  }
      set { 
      		// Validation runs only for a non-null value that differs from the current one. Null is
      		// stored unchecked, so it clears the field. If BT_ST_Text050.IsValid rejects the
      		// value, its exception is thrown before the assignment, and the old value stays.
      		if(m_GruppenVertragBei != value && value != null) 
      		{
				BT_Exception objRuleException;
				if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out objRuleException))
				{
				throw objRuleException;
				}
			}
			m_GruppenVertragBei = value;
 				}
   }
   
   [DataMember(Name = "GruppenVertragVorhanden")]
   [XmlElement(ElementName = "GruppenVertragVorhanden",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public bool? GruppenVertragVorhanden
   {
      get { return m_GruppenVertragVorhanden;  }
      set { m_GruppenVertragVorhanden = value; }
   }
   
   /// <summary>
   /// Typed access for code only. This property has no DataMember and is XmlIgnore, so
   /// serialization uses the LetzteInformierung string instead.
   /// </summary>
   [XmlIgnore]
   public DateTime? LetzteInformierung_DateTime
   {
      get { return m_LetzteInformierung_DateTime;  }
      set { m_LetzteInformierung_DateTime = value; }
   }

   /// <summary>
   /// Serialized form of the date, written as an ISO-style date without a time part.
   /// </summary>
   [DataMember(Name = "LetzteInformierung")]
   [XmlElement(ElementName = "LetzteInformierung", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public string LetzteInformierung
   {
      get
      {
      	if(m_LetzteInformierung_DateTime.HasValue)
      	{
			DateTime value = m_LetzteInformierung_DateTime.Value;
			// Example: a stored 1 Jan 2000 returns "2000-01-01". Any time of day is dropped.
			return value.ToString("yyyy-MM-dd");
      	}
      	// With no date stored this returns null, so the element is omitted (IsNullable=false).
      	return null;
      }
      set
      {
	  	// A null value is skipped entirely and leaves the stored date as it was.
	  	if(value != null)
	  	{
			BT_Exception objRuleException;
			// BT_ST_Datum checks the text first; its exception is thrown when it rejects the
			// value.
			if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out objRuleException))
			{
				throw objRuleException;
			}
			
			DateTime convertedValue = new DateTime();
			// Parsing uses the current thread culture. If the text passed the check but still
			// fails to parse, a BT_Exception with the FalschesDatumsFormat resource message is
			// thrown.
			if (DateTime.TryParse(value, out convertedValue))
			{
				m_LetzteInformierung_DateTime = convertedValue;
			}
			else
			{
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
			}
		}
      }
   }
   

   /// <summary>
   /// Display form in day.month.year order. It is XmlIgnore and has no DataMember, so it is never
   /// serialized.
   /// </summary>
   [XmlIgnore]
   public string LetzteInformierung_Datum
   {
      get
      {
      	if(m_LetzteInformierung_DateTime.HasValue)
      	{
			DateTime value = m_LetzteInformierung_DateTime.Value;
			// Example: a stored 1 Jan 2000 returns "01.01.2000".
			return value.ToString("dd.MM.yyyy");
      	}
      	return null;
      }
      set
      {
      	Regex checker = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
      	// Only a non-null value that matches the pattern is parsed. Any other value leaves the
      	// stored date unchanged.
      	if(value != null && checker.IsMatch(value))
      	{
			DateTime convertedValue = new DateTime();
			// The de-DE culture makes the first number the day, whatever the thread culture is.
			// Example: "05.03.2021" becomes 5 March 2021. "31.02.2021" matches the pattern but
			// fails parsing, so it throws.
			if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out convertedValue))
			{
				m_LetzteInformierung_DateTime = convertedValue;
			}
			else
			{
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
			}
		}
      }
   }
   
   [DataMember(Name = "UmwandlungSonderzahlungInBav")]
   [XmlElement(ElementName = "UmwandlungSonderzahlungInBav",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public bool? UmwandlungSonderzahlungInBav
   {
      get { return m_UmwandlungSonderzahlungInBav;  }
      set { m_UmwandlungSonderzahlungInBav = value; }
   }
   
   [DataMember(Name = "UmwandlungVwlInBav")]
   [XmlElement(ElementName = "UmwandlungVwlInBav",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public bool? UmwandlungVwlInBav
   {
      get { return m_UmwandlungVwlInBav;  }
      set { m_UmwandlungVwlInBav = value; }
   }
   
   [DataMember(Name = "WeitereInformationen")]
   [XmlElement(ElementName = "WeitereInformationen", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_Valid(MaxLaenge="100", MinLaenge="0")]
   public string WeitereInformationen
   {
      get { return m_WeitereInformationen;  }
      set { 
      		// Same rule as GruppenVertragBei, but checked by BT_ST_Text100 (BT_Valid gives 0 to
      		// 100).
      		if(m_WeitereInformationen != value && value != null) 
      		{
				BT_Exception objRuleException;
				if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text100.IsValid(value, out objRuleException))
				{
				throw objRuleException;
				}
			}
			m_WeitereInformationen = value;
 				}
   }
   
   /// <summary>
   /// BT_NichtOeffentlich marks the three child lists. Each list is serialized as repeated
   /// InformationArbeitnehmer, RegelungBav or BestehenderBavVertrag elements.
   /// </summary>
   [DataMember(Name = "InformationArbeitnehmer")]
   [XmlElement(ElementName = "InformationArbeitnehmer", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_NichtOeffentlich]
   public BT_List< BT_InformationArbeitnehmer> InformationArbeitnehmer
   {
      get {
      	// The getter creates an empty list on first access, so callers can Add without a null
      	// check. Assigning null is allowed; the next read then creates a fresh empty list.
      	if (m_InformationArbeitnehmer == null)
      	{
      	m_InformationArbeitnehmer = new BT_List< BT_InformationArbeitnehmer>();
      	}
      	return m_InformationArbeitnehmer;  }
      set { m_InformationArbeitnehmer = value; }
   }
   
   [DataMember(Name = "RegelungBav")]
   [XmlElement(ElementName = "RegelungBav", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_NichtOeffentlich]
   public BT_List< BT_RegelungBav> RegelungBav
   {
      get {
      	// Same lazy creation as InformationArbeitnehmer.
      	if (m_RegelungBav == null)
      	{
      	m_RegelungBav = new BT_List< BT_RegelungBav>();
      	}
      	return m_RegelungBav;  }
      set { m_RegelungBav = value; }
   }
   
   [DataMember(Name = "BestehenderBavVertrag")]
   [XmlElement(ElementName = "BestehenderBavVertrag", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_NichtOeffentlich]
   public BT_List< BT_BestehenderBavVertrag> BestehenderBavVertrag
   {
      get {
      	// Same lazy creation as InformationArbeitnehmer.
      	if (m_BestehenderBavVertrag == null)
      	{
      	m_BestehenderBavVertrag = new BT_List< BT_BestehenderBavVertrag>();
      	}
      	return m_BestehenderBavVertrag;  }
      set { m_BestehenderBavVertrag = value; }
   }
   
   [DataMember(Name = "LetzteInformierungZeitraum")]
   [XmlElement(ElementName = "LetzteInformierungZeitraum", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_Valid(MaxLaenge="255", MinLaenge="0")]
   public string LetzteInformierungZeitraum
   {
      get { return m_LetzteInformierungZeitraum;  }
      set { 
      		// Same rule as GruppenVertragBei, but checked by BT_ST_Text255 (BT_Valid gives 0 to
      		// 255).
      		if(m_LetzteInformierungZeitraum != value && value != null) 
      		{
				BT_Exception objRuleException;
				if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out objRuleException))
				{
				throw objRuleException;
				}
			}
			m_LetzteInformierungZeitraum = value;
 				}
   }
   
   [DataMember(Name = "Neuordnung")]
   [XmlElement(ElementName = "Neuordnung",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public bool? Neuordnung
   {
      get { return m_Neuordnung;  }
      set { m_Neuordnung = value; }
   }
   
   [DataMember(Name = "Ueberpruefung")]
   [XmlElement(ElementName = "Ueberpruefung",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public bool? Ueberpruefung
   {
      get { return m_Ueberpruefung;  }
      set { m_Ueberpruefung = value; }
   }
   
/// <summary>
/// Sets sample values. The strings pass through the validating setters. The date goes through the
/// DateTime property, so no text parsing is involved.
/// </summary>
public override void Initialize()
{
	AnzahlEntgeltumwandlungen = 1;
	ArbeitgeberbeitragAufgrundTarifvertrag = false;
	AufklaerungDokumentiert = false;
	GruppenVertragBei = "Test";
	GruppenVertragVorhanden = false;
	LetzteInformierung_DateTime = new DateTime(2000, 1, 1);
	UmwandlungSonderzahlungInBav = false;
	UmwandlungVwlInBav = false;
	WeitereInformationen = "Test";
	LetzteInformierungZeitraum = "Test";
	Neuordnung = false;
	Ueberpruefung = false;
	
	// Each list is replaced by a new list holding one child built with its (true) constructor, so
	// initialization also runs in the children.
	InformationArbeitnehmer = new BT_List< BT_InformationArbeitnehmer>();
	InformationArbeitnehmer.Add(new BT_InformationArbeitnehmer(true));
	BestehenderBavVertrag = new BT_List< BT_BestehenderBavVertrag>();
	BestehenderBavVertrag.Add(new BT_BestehenderBavVertrag(true));
	RegelungBav = new BT_List< BT_RegelungBav>();
	RegelungBav.Add(new BT_RegelungBav(true));
}
}
#endregion // BT_BestehendeBav
  
  
	/// <summary>
	/// One existing contract. Beitrag and GetLeistungWert are inherited from BT_BestehenderVertrag.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "BestehenderBavVertrag", Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung")]
public class BT_BestehenderBavVertrag: SYRIVO.Net.DM.Bipro.Analyse.BT_BestehenderVertrag
{
   [XmlIgnore]
	private string m_Anbieter;
   
   [XmlIgnore]
	private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg? m_Durchfuehrungsweg;
   
   [XmlIgnore]
	private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform? m_Finanzierungsform;
   
   [XmlIgnore]
	private BT_ST_StellungImBerufBav? m_StellungImBeruf;
   
   [XmlIgnore]
	private string m_WeitereInformationen;
   
   
   /// <summary>
   /// Which calculation basis applies. GetBetragBavBeratungsbogen uses it to choose between a
   /// benefit value and a sum of contributions.
   /// </summary>
   [XmlIgnore]
	private SYRIVO.Net.DM.Bipro.Leben.BT_VorgabeBerechnung m_VorgabeBerechnung;
   
   [XmlIgnore]
	private SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung m_VersicherungssummeOderLeistung;
   
   
   [XmlIgnore]
	private bool? m_Paragraph40b;
   
   
   [XmlIgnore]
	private string m_DurchfuehrungswegText;
   
   
   [XmlIgnore]
	private string m_WeitereAngaben;
   
   
   
   
   /// <summary>
   /// Standard Konstruktor
   /// </summary>
   public BT_BestehenderBavVertrag()
      : base()
   {
       
   }
   
   
   /// <summary>
   /// Initialisierung von BT_BestehenderBavVertrag mit Default-Werten
   /// </summary>
   /// <param name="_initFlag">boolscher Wert zur Auslösung der Initialisierung</param>
   public BT_BestehenderBavVertrag(bool _initFlag)
      : base(_initFlag)
   {
      
      // As in BT_BestehendeBav, sample values are set only when the flag is true.
      if (_initFlag) { Initialize(); }
   }
  
   
   [DataMember(Name = "Anbieter")]
   [XmlElement(ElementName = "Anbieter", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_Valid(MaxLaenge="50", MinLaenge="0")]
   public string Anbieter
   {
      get { return m_Anbieter;  }
      set { 
      		// Validated only when non-null and changed. A rejection from BT_ST_Text050 is thrown
      		// and the old value kept; null clears the field.
      		if(m_Anbieter != value && value != null) 
      		{
				BT_Exception objRuleException;
				if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out objRuleException))
				{
				throw objRuleException;
				}
			}
			m_Anbieter = value;
 				}
   }
   
   [DataMember(Name = "Durchfuehrungsweg")]
   [XmlElement(ElementName = "Durchfuehrungsweg",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Durchfuehrungsweg? Durchfuehrungsweg
   {
      get { return m_Durchfuehrungsweg;  }
      set { m_Durchfuehrungsweg = value; }
   }
   
   [DataMember(Name = "Finanzierungsform")]
   [XmlElement(ElementName = "Finanzierungsform",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Finanzierungsform? Finanzierungsform
   {
      get { return m_Finanzierungsform;  }
      set { m_Finanzierungsform = value; }
   }
   
   [DataMember(Name = "StellungImBeruf")]
   [XmlElement(ElementName = "StellungImBeruf",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public BT_ST_StellungImBerufBav? StellungImBeruf
   {
      get { return m_StellungImBeruf;  }
      set { m_StellungImBeruf = value; }
   }
   
   [DataMember(Name = "WeitereInformationen")]
   [XmlElement(ElementName = "WeitereInformationen", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_Valid(MaxLaenge="255", MinLaenge="0")]
   public string WeitereInformationen
   {
      get { return m_WeitereInformationen;  }
      set { 
      		// Same rule as Anbieter, checked by BT_ST_Text255.
      		if(m_WeitereInformationen != value && value != null) 
      		{
				BT_Exception objRuleException;
				if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out objRuleException))
				{
				throw objRuleException;
				}
			}
			m_WeitereInformationen = value;
 				}
   }
   
   /// <summary>
   /// Unlike the lists, this property is not created lazily. It is null until assigned, and then
   /// left out of the XML.
   /// </summary>
   [DataMember(Name = "VorgabeBerechnung")]
   [XmlElement(ElementName = "VorgabeBerechnung", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_NichtOeffentlich]
   public SYRIVO.Net.DM.Bipro.Leben.BT_VorgabeBerechnung VorgabeBerechnung
   {
      get { return m_VorgabeBerechnung;  }
      set { m_VorgabeBerechnung = value; }
   }
   
   [DataMember(Name = "VersicherungssummeOderLeistung")]
   [XmlElement(ElementName = "VersicherungssummeOderLeistung", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_NichtOeffentlich]
   public SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung VersicherungssummeOderLeistung
   {
      get { return m_VersicherungssummeOderLeistung;  }
      set { m_VersicherungssummeOderLeistung = value; }
   }
   
   [DataMember(Name = "Paragraph40b")]
   [XmlElement(ElementName = "Paragraph40b",IsNullable=true, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   public bool? Paragraph40b
   {
      get { return m_Paragraph40b;  }
      set { m_Paragraph40b = value; }
   }
   
   [DataMember(Name = "DurchfuehrungswegText")]
   [XmlElement(ElementName = "DurchfuehrungswegText", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_Valid(MaxLaenge="50", MinLaenge="0")]
   public string DurchfuehrungswegText
   {
      get { return m_DurchfuehrungswegText;  }
      set { 
      		// Same rule as Anbieter, checked by BT_ST_Text050.
      		if(m_DurchfuehrungswegText != value && value != null) 
      		{
				BT_Exception objRuleException;
				if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text050.IsValid(value, out objRuleException))
				{
				throw objRuleException;
				}
			}
			m_DurchfuehrungswegText = value;
 				}
   }
   
   [DataMember(Name = "WeitereAngaben")]
   [XmlElement(ElementName = "WeitereAngaben", IsNullable=false, Namespace = "http://services.evrador.de/bipro/zendelio-tarifierung" )]
   [BT_Valid(MaxLaenge="255", MinLaenge="0")]
   public string WeitereAngaben
   {
      get { return m_WeitereAngaben;  }
      set { 
      		// Same rule as Anbieter, checked by BT_ST_Text255.
      		if(m_WeitereAngaben != value && value != null) 
      		{
				BT_Exception objRuleException;
				if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out objRuleException))
				{
				throw objRuleException;
				}
			}
			m_WeitereAngaben = value;
 				}
   }
   

/// <summary>
/// The nullable enum fields Durchfuehrungsweg, Finanzierungsform and StellungImBeruf are not set
/// here and stay null.
/// </summary>
public override void Initialize()
{
	Anbieter = "Test";
	WeitereInformationen = "Test";
	Paragraph40b = false;
	DurchfuehrungswegText = "Test";
	WeitereAngaben = "Test";
	
	// Child objects are built with their (true) constructors, so they carry their own sample
	// values.
	VorgabeBerechnung = new SYRIVO.Net.DM.Bipro.Leben.BT_VorgabeBerechnung(true);
	VersicherungssummeOderLeistung = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung(true);
}

   /// <summary>
   /// Betrag für den Beratungsbogen: bei Vorgabe nach Rente die monatliche Altersrente, sonst
   /// (Vorgabe Bruttobeitrag oder keine Vorgabe) der Monatsbeitrag aller Beiträge.
   /// Null, wenn kein Wert erfasst ist.
   /// </summary>
   public decimal? GetBetragBavBeratungsbogen()
   {
      // Any non-null VorgabeBerechnung whose ArtID is not Bruttobeitrag leads to the monthly
      // retirement benefit from GetLeistungWert, returned as is. A null VorgabeBerechnung or a
      // Bruttobeitrag basis falls through to the contribution sum.
      if (VorgabeBerechnung != null && VorgabeBerechnung.ArtID != SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
         return GetLeistungWert(SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart.Alter, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8);
      // Contributions without a monthly amount are excluded. GetBetragProMonat is evaluated again
      // in the sum below.
      var beitraege = Beitrag.Where(_btrg => _btrg.GetBetragProMonat() != null);
      // Example: monthly amounts 100, null and 50 give 150. If no contribution has a monthly
      // amount, the result is null, not 0.
      return beitraege.Any() ? beitraege.Sum(_btrg => (decimal)_btrg.GetBetragProMonat()) : (decimal?)null;
   }

   /// <summary>
   /// Zuschuss des Arbeitgebers zur Entgeltumwandlung: die Arbeitgeberbeiträge, als Prozentsatz
   /// (Werteinheit Prozent) wenn sie in Prozent erfasst sind, sonst als Monatsbetrag in EUR.
   /// Null, wenn der Vertrag keinen Arbeitgeberbeitrag hat.
   /// </summary>
   public Tuple<decimal?, SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Werteinheit> GetZuschussZurEntgeltumwandlung()
   {
      // Only employer contributions that carry an amount or a percentage are counted. The list is
      // materialized because it is enumerated several times below.
      var agBeitraege = Beitrag.Where(_btrg => _btrg.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                               && (_btrg.Betrag != null || _btrg.Prozentsatz != null)).ToList();
      // No usable employer contribution returns a null tuple, not a tuple holding null.
      if (agBeitraege.Count == 0)
         return null;
      // Only when every counted contribution has just a percentage are the percentages summed.
      // Example: 2 and 1.5 give (3.5, Prozent_10).
      if (agBeitraege.All(_btrg => _btrg.Betrag == null))
         return Tuple.Create((decimal?)agBeitraege.Sum(_btrg => (decimal)_btrg.Prozentsatz), SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Werteinheit.Prozent_10);
      // Otherwise only contributions with an amount are summed, and percentage-only ones are left
      // out. Each one adds its monthly amount, or its raw Betrag when no monthly amount comes
      // back. Example: 50 EUR monthly plus a 3% entry give (50,
      // WaehrungGemWaehrungsschluessel_20).
      return Tuple.Create((decimal?)agBeitraege.Where(_btrg => _btrg.Betrag != null).Sum(_btrg => _btrg.GetBetragProMonat() ?? (decimal)_btrg.Betrag),
                          SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
   }
}
}
