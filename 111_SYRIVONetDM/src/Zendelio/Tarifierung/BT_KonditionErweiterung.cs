/*
 * Extends BT_Erweiterung with the data of a special agreement on a condition: its trigger, date,
 * clause texts, flags, identifiers and two nested person objects, AbspracheMit and
 * EntsprechendePerson. The setters for Ausloeser, KlauselTextKurz and KlassifizierungGrund run a
 * BT_ST_Text* validator on a new non-null value and throw its BT_Exception before storing. The
 * agreement date is stored once in m_AbspracheDatum_DateTime and is read and written in three
 * forms: as a DateTime, as the yyyy-MM-dd string AbspracheDatum written to XML, and as the
 * dd.MM.yyyy string AbspracheDatum_Datum. The bool constructor fills sample values and builds both
 * nested objects through their own bool constructors.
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
  /// Erweiterung für die Kondition, die eine besondere Abmachung beschreibt
  /// </summary>
  [Serializable()]  
  [XmlTypeAttribute(TypeName = "KonditionErweiterung", Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
  [DataContractAttribute]
  public class BT_KonditionErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
  {
    
    #region Attributes  
    #region XmlAttribute
    
    /// <summary>
    /// OPTIONAL - Auslöser der besonderen Abmachung.
    /// </summary>
    [XmlElement(ElementName="Ausloeser", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    [BT_Valid(MaxLaenge="1000", MinLaenge="0")]
    public string Ausloeser
    {
      get {
        return m_Ausloeser;
      }
      // A new non-null text is passed to BT_ST_Text1000.IsValid. On failure its exception is
      // thrown and m_Ausloeser keeps the previous text. Null clears the text without a check.
      set {
        if (m_Ausloeser != value && value != null )
        {
           if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text1000.IsValid(value, out BT_Exception e))
            throw e;
        }
        
         m_Ausloeser = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Wenn nicht angegeben, gilt das aktuelle Datum.
    /// </summary>
    [XmlIgnore()]
    public DateTime? AbspracheDatum_DateTime
    {
      get {
        return m_AbspracheDatum_DateTime;
      }
      // Also changes AbspracheDatum and AbspracheDatum_Datum, and no check runs here. Null is
      // stored as is, and nothing in this class replaces it with the current date.
      set {
        m_AbspracheDatum_DateTime = value;
      }
    }

  /// <summary>
  /// OPTIONAL - Wenn nicht angegeben, gilt das aktuelle Datum.
  /// </summary>
  /// <remarks>
  /// Format: yyyy-MM-dd
  /// </remarks>
    [XmlElement(ElementName="AbspracheDatum", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public string AbspracheDatum
    {
      // XML form of the date: 15 March 2021 is written as 2021-03-15. With no date the getter
      // returns null, and because IsNullable is false, the element is omitted.
      get {
        if (m_AbspracheDatum_DateTime!= null )
          return m_AbspracheDatum_DateTime.Value.ToString("yyyy-MM-dd"); 
        return null;
      }
      set {
        // Unlike AbspracheDatum_Datum, a null string here leaves the stored date unchanged instead
        // of clearing it.
        if (value != null)
        {
          // BT_ST_Datum.IsValid runs before parsing, and its exception is thrown unchanged.
          if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out BT_Exception e))
            throw e;
          
          DateTime? _value;
          var parsedValue = new DateTime();
          // Parses with the current thread culture. Text the check accepts but the culture cannot
          // parse throws the FalschesDatumsFormat message.
          if(DateTime.TryParse(value, out parsedValue))
              _value = parsedValue;
          else
              throw new BT_Exception (BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
          m_AbspracheDatum_DateTime = _value;
      }
    }
    }

  /// <summary>
  /// OPTIONAL - Wenn nicht angegeben, gilt das aktuelle Datum.
  /// </summary>
    [XmlIgnore()]
    public string AbspracheDatum_Datum
    {
      // Display form: a stored 1 January 2000 gives 01.01.2000.
      get {
        if (m_AbspracheDatum_DateTime!= null )
          return m_AbspracheDatum_DateTime.Value.ToString("dd.MM.yyyy");
        return null;
      }
      set {
        // The unanchored pattern only has to occur inside the text. 28.02.2021 matches and, parsed
        // with de-DE, stores 28 February 2021. 31.19.2021 matches the pattern but fails TryParse
        // and throws FalschesDatumsFormat.
        var r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
        // Text that does not match is dropped without an error and the date stays unchanged;
        // null clears the date.
        if (value == null)
          m_AbspracheDatum_DateTime = null;
        else if (r.IsMatch(value))
        {
          DateTime? _value;
          var parsedValue = new DateTime();
          if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out parsedValue))
            _value = parsedValue;
          else
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
          m_AbspracheDatum_DateTime = _value;
        }
      }
    }
    
    /// <summary>
    /// OPTIONAL - Ansprechpartner bei der besonderen Abmachung. Ist der Ansprechpartner auf Grund von technischen Besonderheiten (z.B. bei AG-Verträgen) nicht anzeigbar und erfolgt daher hier keine Angabe, handelt es sich in der Regel um die im VermittlerZusatz benannte Person.
    /// </summary>
    [XmlElement(ElementName="AbspracheMit", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    [BT_NichtOeffentlich]
    public BT_AbspracheMit AbspracheMit
    {
      get {
        return m_AbspracheMit;
      }
      // Stores the given reference itself; null is accepted and no check runs.
      set {
         m_AbspracheMit = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Vereinbarung mit dem Kunden, welche versichererspezifisch bekannt ist.
    /// </summary>
    [XmlElement(ElementName="KlauselTextKurz", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    [BT_Valid(MaxLaenge="100", MinLaenge="0")]
    public string KlauselTextKurz
    {
      get {
        return m_KlauselTextKurz;
      }
      set {
        // BT_ST_Text100.IsValid runs only when the value changes and is not null. The BT_Valid
        // attribute declares 100 characters as the upper length.
        if (m_KlauselTextKurz != value && value != null )
        {
           if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text100.IsValid(value, out BT_Exception e))
            throw e;
        }
        
         m_KlauselTextKurz = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Klauseltext
    /// </summary>
    [XmlElement(ElementName="KlauselTextLang", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public string KlauselTextLang
    {
      get {
        return m_KlauselTextLang;
      }
      set {
         // No length check, unlike KlauselTextKurz.
         m_KlauselTextLang = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - ArtIDGrund
    /// </summary>
    [XmlElement(ElementName="ArtIDGrund", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis ArtIDGrund
    {
      get {
        return m_ArtIDGrund;
      }
      set {
         m_ArtIDGrund = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - ManuelleErfassung
    /// </summary>
    [XmlElement(ElementName="ManuelleErfassung", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public bool? ManuelleErfassung
    {
      get {
        return m_ManuelleErfassung;
      }
      set {
         m_ManuelleErfassung = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Vorabanfrage
    /// </summary>
    [XmlElement(ElementName="Vorabanfrage", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public string Vorabanfrage
    {
      get {
        return m_Vorabanfrage;
      }
      set {
         m_Vorabanfrage = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - Person zum Thema TD-Formeln.
    /// </summary>
    [XmlElement(ElementName="EntsprechendePerson", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    [BT_NichtOeffentlich]
    public BT_EntsprechendePerson EntsprechendePerson
    {
      get {
        return m_EntsprechendePerson;
      }
      set {
         m_EntsprechendePerson = value;
      }
    }
    
    /// <summary>
    /// OPTIONAL - KlassifizierungGrund
    /// </summary>
    [XmlElement(ElementName="KlassifizierungGrund", IsNullable = false, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    [BT_Valid(MaxLaenge="100", MinLaenge="0")]
    public string KlassifizierungGrund
    {
      get {
        return m_KlassifizierungGrund;
      }
      set {
        // Uses the same BT_ST_Text100 check as KlauselTextKurz, with the same skip for null or an
        // unchanged value.
        if (m_KlassifizierungGrund != value && value != null )
        {
           if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text100.IsValid(value, out BT_Exception e))
            throw e;
        }
        
         m_KlassifizierungGrund = value;
      }
    }
    
    /// <summary>
    /// MehrVertragsNachlassDeckelID
    /// </summary>
    [XmlElement(ElementName="MehrVertragsNachlassDeckelID", IsNullable = true, Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
    [DataMember]  
    public BT_ST_MehrVertragsNachlassDeckelID? MehrVertragsNachlassDeckelID
    {
      get {
        return m_MehrVertragsNachlassDeckelID;
      }
      set {
         m_MehrVertragsNachlassDeckelID = value;
      }
    }
    #endregion
    #region XmlIgnore

    [XmlIgnore()]
    private string m_Ausloeser;

    /// <summary>
    /// The only store of the agreement date for the three date properties above.
    /// </summary>
    [XmlIgnore()]
    private DateTime? m_AbspracheDatum_DateTime;


    [XmlIgnore()]
    private BT_AbspracheMit m_AbspracheMit;


    [XmlIgnore()]
    private string m_KlauselTextKurz;


    [XmlIgnore()]
    private string m_KlauselTextLang;


    [XmlIgnore()]
    private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumFragenkomplexArtBasis m_ArtIDGrund;


    [XmlIgnore()]
    private bool? m_ManuelleErfassung;


    [XmlIgnore()]
    private string m_Vorabanfrage;


    [XmlIgnore()]
    private BT_EntsprechendePerson m_EntsprechendePerson;


    [XmlIgnore()]
    private string m_KlassifizierungGrund;


    [XmlIgnore()]
    private BT_ST_MehrVertragsNachlassDeckelID? m_MehrVertragsNachlassDeckelID;
    #endregion
    #endregion
    #region Constructors
    /// <summary>
    /// Leaves all members unset, including both nested objects. XmlSerializer relies on this public
    /// parameterless constructor.
    /// </summary>
    public BT_KonditionErweiterung() : base()
    { }

    /// <summary>
    /// The base constructor receives the flag first, and Initialize runs only for a true flag.
    /// </summary>
    public BT_KonditionErweiterung(bool _initFlag) : base(_initFlag)
    {
      if (_initFlag)
        Initialize();
    }
    #endregion
    #region Methods      
    /// <summary>
    /// ArtIDGrund and MehrVertragsNachlassDeckelID are not assigned here and keep their defaults.
    /// </summary>
    public override void Initialize ()
    {
      //Attribute
      Ausloeser = "Test";
      // Set through the DateTime property, so AbspracheDatum reads 2000-01-01 afterwards.
      AbspracheDatum_DateTime = new DateTime(2000, 1, 1);
      KlauselTextKurz = "Test";
      KlauselTextLang = "Test";
      ManuelleErfassung = false;
      Vorabanfrage = "Test";
      KlassifizierungGrund = "Test";
      //assoziierte Datentypen
      EntsprechendePerson = new BT_EntsprechendePerson(true);
      AbspracheMit = new BT_AbspracheMit(true);
    }
    #endregion
  }
}
