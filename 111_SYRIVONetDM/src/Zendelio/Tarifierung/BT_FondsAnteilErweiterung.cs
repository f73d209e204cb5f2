/*
 * Extends BT_Erweiterung with fund data, such as fund number, name, WKN, investment company,
 * volatility, past returns and optional classifications, serialised by XmlSerializer and as data
 * members into one namespace. Some setters pass a new non-null value to a BT_ST_* validator and
 * throw the BT_Exception it returns before storing, so a failed assignment keeps the old value,
 * while null or an unchanged value skips the check. The fund information date is stored once in
 * m_Stand_DateTime and exposed in three forms: as a DateTime, as the yyyy-MM-dd string Stand
 * written to XML, and as the dd.MM.yyyy display string Stand_Datum. The bool constructor fills
 * sample values through the property setters, so those values pass the same checks.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;

using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
  /// <summary>
  /// Erweiterung für den Fondsanteil der ihn im Risiko beschreibt
  /// </summary>
  [Serializable()]  
  [XmlTypeAttribute(TypeName = "FondsAnteilErweiterung", Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
  [DataContractAttribute]
  public class BT_FondsAnteilErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
  {
    
    #region Attributes  
    #region XmlAttribute
    
    /// <summary>
    /// OPTIONAL - Anlageschwerpunkt
    /// </summary>
    [XmlElement(ElementName="Anlageschwerpunkt", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public BT_ST_Anlageschwerpunkt? Anlageschwerpunkt
    {
      get {
        return m_Anlageschwerpunkt;
      }
      set {
         m_Anlageschwerpunkt = value;
      }
    }
    
    /// <summary>
    /// Fondsnummer (optional)
    /// </summary>
    [XmlElement(ElementName="Fondsnummer", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    [BT_Valid(MaxWert="999999")]
    public int? Fondsnummer
    {
      get {
        return m_Fondsnummer;
      }
      // Validation runs only for a new non-null value. BT_ST_Fondsnummer.IsValid rejects anything
      // above 999999, so setting 1000000 throws the WertZuGross error and m_Fondsnummer keeps its
      // old number. Setting null clears the number without any check.
      set {
        if (m_Fondsnummer != value && value != null )
        {
           if (!BT_ST_Fondsnummer.IsValid(value, out BT_Exception e))
            throw e;
        }
        
         m_Fondsnummer = value;
      }
    }
    
    /// <summary>
    /// Bezeichnung
    /// </summary>
    [XmlElement(ElementName="Bezeichnung", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    [BT_Valid(MaxLaenge="255", MinLaenge="0")]
    public string Bezeichnung
    {
      get {
        return m_Bezeichnung;
      }
      // A value that fails BT_ST_Text255.IsValid throws that check's exception before the
      // assignment. Assigning the current value again, or null, skips the check.
      set {
        if (m_Bezeichnung != value && value != null )
        {
           if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value, out BT_Exception e))
            throw e;
        }
        
         m_Bezeichnung = value;
      }
    }
    
    /// <summary>
    /// Volatilitaet (optional)
    /// </summary>
    [XmlElement(ElementName="Volatilitaet", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    [BT_Valid(MinWert="0")]
    public decimal? Volatilitaet
    {
      get {
        return m_Volatilitaet;
      }
      // BT_ST_Prozent.IsValid is consulted only when the value changes and is not null. The
      // BT_Valid attribute separately declares a minimum of 0.
      set {
        if (m_Volatilitaet != value && value != null )
        {
           if (!BT_ST_Prozent.IsValid(value, out BT_Exception e))
            throw e;
        }
        
         m_Volatilitaet = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Fondskategorie gemäß gesonderter Tabelle
    /// </summary>
    [XmlElement(ElementName="Kategorie", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public int? Kategorie
    {
      get {
        return m_Kategorie;
      }
      // Stored without any check, unlike Fondsnummer.
      set {
         m_Kategorie = value;
      }
    }
    
    /// <summary>
    /// Fondsrisikoklasse gemäß gesonderter Tabelle
    /// </summary>
    [XmlElement(ElementName="Fondsrisikoklasse", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public int? Fondsrisikoklasse
    {
      get {
        return m_Fondsrisikoklasse;
      }
      set {
         m_Fondsrisikoklasse = value;
      }
    }

    /// <summary>
    /// OPTIONAL - Stand der Fondsinformation. Dieses Element ist für nachgelagerte Systeme nicht wichtig aber im Beratungsprotokoll anzuzeigen.
    /// </summary>
    [XmlIgnore()]
    public DateTime? Stand_DateTime
    {
      get {
        return m_Stand_DateTime;
      }
      // Assigning here also changes Stand and Stand_Datum, because all three read
      // m_Stand_DateTime. No validation runs on this path.
      set {
        m_Stand_DateTime = value;
      }
    }

  /// <summary>
  /// OPTIONAL - Stand der Fondsinformation. Dieses Element ist für nachgelagerte Systeme nicht wichtig aber im Beratungsprotokoll anzuzeigen.
  /// </summary>
  /// <remarks>
  /// Format: yyyy-MM-dd
  /// </remarks>
    [XmlElement(ElementName="Stand", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public string Stand
    {
      // Serialised form of the date: 1 January 2000 becomes 2000-01-01. With no date the getter
      // returns null, and because IsNullable is false, XmlSerializer leaves the element out.
      get {
        if (m_Stand_DateTime!= null )
          return m_Stand_DateTime.Value.ToString("yyyy-MM-dd"); 
        return null;
      }
      // A null value is ignored, and the stored date is kept rather than cleared.
      set {
        if (value != null)
        {
          // The BT_ST_Datum check runs first and its exception is thrown as returned, so only text
          // it accepts reaches the parse.
          if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out BT_Exception e))
            throw e;
          
          DateTime? _value;
          var parsedValue = new DateTime();
          // TryParse here uses the current thread culture, unlike Stand_Datum, which parses with
          // de-DE. Text the check accepts but the culture cannot read throws the
          // FalschesDatumsFormat message.
          if(DateTime.TryParse(value, out parsedValue))
              _value = parsedValue;
          else
              throw new BT_Exception (BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
          m_Stand_DateTime = _value;
      }
    }
    }

  /// <summary>
  /// Wrapper für den Stand_DateTime im Ausgabeformat "dd.MM.yyyy"
  /// </summary>
    [XmlIgnore()]
    public string Stand_Datum
    {
      // Display form of the same date: a stored 1 January 2000 gives 01.01.2000.
      get {
        if (m_Stand_DateTime!= null )
          return m_Stand_DateTime.Value.ToString("dd.MM.yyyy");
        return null;
      }
      set {
        // The pattern is not anchored, so it only has to occur somewhere in the text. 05.03.2021
        // matches and becomes 5 March 2021. 39.19.2021 also matches the pattern but fails TryParse
        // and throws FalschesDatumsFormat.
        var r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
        // Text that does not match, or null, is ignored without an error and the stored date
        // stays as it was.
        if ((value != null) && r.IsMatch(value))
        {
          DateTime? _value;
          var parsedValue = new DateTime();
          // Parsing uses the German culture, so a matching text is read day first whatever the
          // thread culture is.
          if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out parsedValue))
            _value = parsedValue;
          else
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
          m_Stand_DateTime = _value;
        }
      }
    }
    
    /// <summary>
    /// Fondsstrategie
    /// </summary>
    [XmlElement(ElementName="Fondsstrategie", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public string Fondsstrategie
    {
      get {
        return m_Fondsstrategie;
      }
      set {
         m_Fondsstrategie = value;
      }
    }
    
    /// <summary>
    /// Wertpapier-Kenn-Nummer
    /// </summary>
    [XmlElement(ElementName="WKN", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    [BT_Valid(MaxLaenge="6", MinLaenge="0")]
    public string WKN
    {
      get {
        return m_WKN;
      }
      set {
        // A new non-null value goes through BT_ST_Text006.IsValid. The BT_Valid attribute declares
        // a maximum length of 6.
        if (m_WKN != value && value != null )
        {
           if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text006.IsValid(value, out BT_Exception e))
            throw e;
        }
        
         m_WKN = value;
      }
    }
    
    /// <summary>
    /// Kennung der Kapitalanlagegesellschaft
    /// </summary>
    [XmlElement(ElementName="KAG", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public string KAG
    {
      get {
        return m_KAG;
      }
      set {
         m_KAG = value;
      }
    }
    
    /// <summary>
    /// Rating
    /// </summary>
    [XmlElement(ElementName="Rating", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public string Rating
    {
      get {
        return m_Rating;
      }
      set {
         m_Rating = value;
      }
    }
    
    /// <summary>
    /// Wertentwicklung seit Start (in Prozent) (optional)
    /// </summary>
    [XmlElement(ElementName="Wertentwicklung", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public decimal? Wertentwicklung
    {
      // Wertentwicklung and the period variants through Wertentwicklung20 are stored as given,
      // with no range check.
      get {
        return m_Wertentwicklung;
      }
      set {
         m_Wertentwicklung = value;
      }
    }
    
    /// <summary>
    /// Wertentwicklung in den letzten 12 Monaten (in Prozent) (optional)
    /// </summary>
    [XmlElement(ElementName="Wertentwicklung1", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public decimal? Wertentwicklung1
    {
      get {
        return m_Wertentwicklung1;
      }
      set {
         m_Wertentwicklung1 = value;
      }
    }
    
    /// <summary>
    /// Wertentwicklung in den letzten 3 Jahren (in Prozent) (optional)
    /// </summary>
    [XmlElement(ElementName="Wertentwicklung3", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public decimal? Wertentwicklung3
    {
      get {
        return m_Wertentwicklung3;
      }
      set {
         m_Wertentwicklung3 = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Wertentwicklung in den letzten 5 Jahren (in Prozent)
    /// </summary>
    [XmlElement(ElementName="Wertentwicklung5", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public decimal? Wertentwicklung5
    {
      get {
        return m_Wertentwicklung5;
      }
      set {
         m_Wertentwicklung5 = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Wertentwicklung in den letzten 10 Jahren (in Prozent)
    /// </summary>
    [XmlElement(ElementName="Wertentwicklung10", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public decimal? Wertentwicklung10
    {
      get {
        return m_Wertentwicklung10;
      }
      set {
         m_Wertentwicklung10 = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Wertentwicklung in den letzten 20 Jahren (in Prozent)
    /// </summary>
    [XmlElement(ElementName="Wertentwicklung20", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public decimal? Wertentwicklung20
    {
      get {
        return m_Wertentwicklung20;
      }
      set {
         m_Wertentwicklung20 = value;
      }
    }
    
    /// <summary>
    /// Volatilitaetsjahre (optional)
    /// </summary>
    [XmlElement(ElementName="VolatilitaetJahre", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public int? VolatilitaetJahre
    {
      get {
        return m_VolatilitaetJahre;
      }
      set {
         m_VolatilitaetJahre = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Anlagekategorie
    /// </summary>
    [XmlElement(ElementName="AnlageKategorie", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public BT_ST_AnlageKategorie? AnlageKategorie
    {
      get {
        return m_AnlageKategorie;
      }
      set {
         m_AnlageKategorie = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Anlageregion
    /// </summary>
    [XmlElement(ElementName="AnlageRegion", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public BT_ST_AnlageRegion? AnlageRegion
    {
      get {
        return m_AnlageRegion;
      }
      set {
         m_AnlageRegion = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Anlage-Besonderheit
    /// </summary>
    [XmlElement(ElementName="AnlageBesonderheit", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public BT_ST_AnlageBesonderheit? AnlageBesonderheit
    {
      get {
        return m_AnlageBesonderheit;
      }
      set {
         m_AnlageBesonderheit = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Fondskostenklasse
    /// </summary>
    [XmlElement(ElementName="Fondskostenklasse", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public int? Fondskostenklasse
    {
      get {
        return m_Fondskostenklasse;
      }
      set {
         m_Fondskostenklasse = value;
      }
    }
    #endregion
    #region XmlIgnore

    [XmlIgnore()]
    private BT_ST_Anlageschwerpunkt? m_Anlageschwerpunkt;


    /// <summary>
    /// The backing fields below are read and written only through the properties above, so every
    /// value reaches XML and data contract output through those properties.
    /// </summary>
    [XmlIgnore()]
    private int? m_Fondsnummer;


    [XmlIgnore()]
    private string m_Bezeichnung;


    [XmlIgnore()]
    private decimal? m_Volatilitaet;


    [XmlIgnore()]
    private int? m_Kategorie;


    [XmlIgnore()]
    private int? m_Fondsrisikoklasse;

    /// <summary>
    /// Single store of the fund information date behind Stand_DateTime, Stand and Stand_Datum.
    /// </summary>
    [XmlIgnore()]
    private DateTime? m_Stand_DateTime;


    [XmlIgnore()]
    private string m_Fondsstrategie;


    [XmlIgnore()]
    private string m_WKN;


    [XmlIgnore()]
    private string m_KAG;


    [XmlIgnore()]
    private string m_Rating;


    [XmlIgnore()]
    private decimal? m_Wertentwicklung;


    [XmlIgnore()]
    private decimal? m_Wertentwicklung1;


    [XmlIgnore()]
    private decimal? m_Wertentwicklung3;


    [XmlIgnore()]
    private decimal? m_Wertentwicklung5;


    [XmlIgnore()]
    private decimal? m_Wertentwicklung10;


    [XmlIgnore()]
    private decimal? m_Wertentwicklung20;


    [XmlIgnore()]
    private int? m_VolatilitaetJahre;


    [XmlIgnore()]
    private BT_ST_AnlageKategorie? m_AnlageKategorie;


    [XmlIgnore()]
    private BT_ST_AnlageRegion? m_AnlageRegion;


    [XmlIgnore()]
    private  BT_ST_AnlageBesonderheit? m_AnlageBesonderheit;


    [XmlIgnore()]
    private int? m_Fondskostenklasse;
    #endregion
    #endregion
    #region Constructors
    /// <summary>
    /// Leaves every member of this class unset. XmlSerializer needs a public parameterless
    /// constructor to create instances.
    /// </summary>
    public BT_FondsAnteilErweiterung() : base()
    { }

    /// <summary>
    /// The flag is passed to the base constructor first, and Initialize runs here only when the
    /// flag is true.
    /// </summary>
    public BT_FondsAnteilErweiterung(bool _initFlag) : base(_initFlag)
    {
      if (_initFlag)
        Initialize();
    }
    #endregion
    #region Methods      
    /// <summary>
    /// Fills sample values. Anlageschwerpunkt, AnlageKategorie, AnlageRegion and AnlageBesonderheit
    /// are not assigned and keep whatever value they had.
    /// </summary>
    public override void Initialize ()
    {
      //Attribute
      Bezeichnung = "Test";
      // Goes through the Fondsnummer setter, so 1 is checked against the 999999 limit and passes.
      Fondsnummer = 1;
      Kategorie = 1;
      Volatilitaet = 1.99M;
      Fondsrisikoklasse = 1;
      // Setting the DateTime directly makes Stand read 2000-01-01 and Stand_Datum read 01.01.2000.
      Stand_DateTime = new DateTime(2000, 1, 1);
      Fondsstrategie = "Test";
      // Goes through the BT_ST_Text006 check like any other assignment, so Initialize throws if
      // the sample text fails that check.
      WKN = "Test";
      KAG = "Test";
      Rating = "Test";
      Wertentwicklung = 1.99M;
      Wertentwicklung1 = 1.99M;
      Wertentwicklung3 = 1.99M;
      Wertentwicklung5 = 1.99M;
      Wertentwicklung10 = 1.99M;
      Wertentwicklung20 = 1.99M;
      VolatilitaetJahre = 1;
      Fondskostenklasse = 1;
    }
    #endregion
  }
}
