/*
 * Holds the employment data of one partner and serializes it both through XmlSerializer, into the
 * Berufstaetigkeit type of the partner namespace, and through data contracts. The basic values sit
 * in private fields behind public properties, and several of those setters validate their input
 * before storing it. Each date is stored once as a DateTime? and exposed three ways: the raw
 * value, an ISO yyyy-MM-dd string used for serialization, and a dd.MM.yyyy string parsed with the
 * de-DE culture. A second group of properties keeps no state in this class and forwards every read
 * and write to an extension object, which a private accessor creates or converts on first use. The
 * Set… methods turn free text into enum, nullable-enum or bool values through ordered substring
 * tests. IstNeugruendung and BerufsstatusText derive answers from the stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.DM.Bipro.Partner
{
  /// <summary>
  /// DataContract is opt-in, so only members marked DataMember take part in data-contract
  /// serialization. The _DateTime and _Datum views, and every property that forwards to the
  /// extension object, lack that mark and are not written by it. XmlType binds the class to the
  /// Berufstaetigkeit type in the partner namespace for XmlSerializer.
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlType("Berufstaetigkeit", Namespace = "http://www.bipro.net/namespace/partner")]
  public class BT_Berufstaetigkeit : BT_Objekt
  {
    #region Felder
    
    /// <summary>
    /// XmlSerializer reads only public members, so these private fields never reach XML directly.
    /// Their values travel through the public properties that wrap them.
    /// </summary>
    [XmlIgnore]
    private String      m_Beruf;          //XSD-Typ: ST_Text

    /// <summary>
    /// Typed as the basic enum class, yet SetStellungImBeruf also stores values of
    /// BT_EnumStellungImBerufErweitert here.
    /// </summary>
    [XmlIgnore]
    private BT_EnumStellungImBerufBasis  m_StellungImBeruf;    

    /// <summary>
    /// Has no range check, so zero and negative counts are stored as given.
    /// </summary>
    [XmlIgnore]
    private Int32?      m_Mitarbeiteranzahl;    

    [XmlIgnore]
    private String      m_Besoldungsgruppe;    

    /// <summary>
    /// This one field is the only store for this date. SelbststaendigSeit, SelbststaendigSeit_Datum
    /// and SelbststaendigSeit_DateTime all read and write it, so a change through one view shows up
    /// in the other two.
    /// </summary>
    [XmlIgnore]
    private DateTime?   m_SelbststaendigSeit_DateTime;    

    /// <summary>
    /// This is the only store behind the ArbeitsvertragBefristetBis string, the _Datum string and
    /// the _DateTime views.
    /// </summary>
    [XmlIgnore]
    private DateTime?   m_ArbeitsvertragBefristetBis_DateTime;    

    /// <summary>
    /// This is the only store behind the Betriebseintritt string, the _Datum string and the
    /// _DateTime views.
    /// </summary>
    [XmlIgnore]
    private DateTime?   m_Betriebseintritt_DateTime;    
    
    /// <summary>
    /// Setting this field through its property runs the BT_ST_Prozent check. Writing the field
    /// directly from inside the class skips that check.
    /// </summary>
    [XmlIgnore]
    private Decimal?    m_KoerperlichTaetig;    

    [XmlIgnore]
    private BT_EnumBerufsBrancheBasis  m_Branche;    

    [XmlIgnore]
    private Boolean?    m_OeffentlicherDienst;    

    [XmlIgnore]
    private Decimal?    m_AnteilAussendienst;    

    [XmlIgnore]
    private Boolean?    m_Aufsichtsfuehrend;    

    [XmlIgnore]
    private Boolean?    m_Mitarbeitend;    

    [XmlIgnore]
    private String      m_Berufsschluessel;    

    /// <summary>
    /// Like KoerperlichTaetig and AnteilAussendienst, this value is guarded by BT_ST_Prozent in its
    /// setter.
    /// </summary>
    [XmlIgnore]
    private Decimal?    m_NichtKoerperlichTaetig;    

    #endregion Felder

    #region Konstruktoren

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to rebuild instances. This
    /// constructor leaves every field null.
    /// </summary>
    public BT_Berufstaetigkeit() : base()
    {
    }

    /// <summary>
    /// A true flag fills the object with sample values through Initialize. A false flag behaves
    /// like the parameterless constructor, apart from whatever the base constructor does with the
    /// flag.
    /// </summary>
    public BT_Berufstaetigkeit(Boolean _initFlag) : base(_initFlag)
    {
      if (_initFlag)
      {
        // Initialize assigns through the validating setters, so any sample value the validators
        // reject makes this constructor throw.
        this.Initialize();
      }
    }
    
    #endregion Konstruktoren

    #region Eigenschaften

    /// <summary>
    /// The attribute records a length of 0 to 255, but the setter enforces a length only through
    /// BT_ST_Text255.
    /// </summary>
    [DataMember]
    [XmlElement("Beruf", Namespace="http://www.bipro.net/namespace/partner", IsNullable=false)]
    [BT_ValidAttribute(MinLaenge="0", MaxLaenge="255")]
    public  String Beruf
    {
      get
      {
        return m_Beruf;
      }
      set
      {
        // --------------------------------------------------------------------
        // Fehler prüfen 
        // --------------------------------------------------------------------
        if            (m_Beruf != value
                        && value != null)
        {
          BT_Exception e;
          // The check runs only when the new value differs from the stored one and is not null. So
          // null always clears the field, and assigning the current value again skips validation.
          // On failure, the validator's own BT_Exception is thrown before the assignment, and the
          // old value stays.
          if (!BT_ST_Text255.IsValid(value, out e))
          {
            throw e;
          }
        }
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_Beruf = value;
      }
    }

    /// <summary>
    /// Nothing is validated here, and null is accepted. SetStellungImBeruf is the path that maps
    /// text onto these values.
    /// </summary>
    [DataMember]
    [XmlElement("StellungImBeruf", Namespace="http://www.bipro.net/namespace/partner", IsNullable=true)]
    public BT_EnumStellungImBerufBasis  StellungImBeruf
    {
      get
      {
        return m_StellungImBeruf;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_StellungImBeruf = value;
      }
    }

    [DataMember]
    [XmlElement("Mitarbeiteranzahl", Namespace="http://www.bipro.net/namespace/partner", IsNullable=true)]
    public Int32?  Mitarbeiteranzahl
    {
      get
      {
        return m_Mitarbeiteranzahl;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_Mitarbeiteranzahl = value;
      }
    }

    /// <summary>
    /// The length limit recorded by the attribute is 6, and BT_ST_Text006 is what enforces it in
    /// the setter.
    /// </summary>
    [DataMember]
    [XmlElement("Besoldungsgruppe", Namespace="http://www.bipro.net/namespace/partner", IsNullable=false)]
    [BT_ValidAttribute(MinLaenge="0", MaxLaenge="6")]
    public  String Besoldungsgruppe
    {
      get
      {
        return m_Besoldungsgruppe;
      }
      set
      {
        // --------------------------------------------------------------------
        // Fehler prüfen 
        // --------------------------------------------------------------------
        if            (m_Besoldungsgruppe != value
                        && value != null)
        {
          BT_Exception e;
          // This check is skipped for null and for an unchanged value. A rejected string is never
          // stored.
          if (!BT_ST_Text006.IsValid(value, out e))
          {
            throw e;
          }
        }
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_Besoldungsgruppe = value;
      }
    }

    /// <summary>
    /// This is the in-code view of the date. Both attributes keep it out of serialization, which
    /// uses the ISO string property below instead.
    /// </summary>
    [XmlIgnore]
    public DateTime?  SelbststaendigSeit_DateTime
    {
      get
      {
        return m_SelbststaendigSeit_DateTime;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_SelbststaendigSeit_DateTime = value;
      }
    }

    /// <summary>
    /// This ISO string is the serialized form of the date. Because IsNullable is false, a null
    /// value makes XmlSerializer omit the element rather than write an empty one.
    /// </summary>
    [DataMember]
    [XmlElement("SelbststaendigSeit", Namespace="http://www.bipro.net/namespace/partner", IsNullable=false)]
    public  String SelbststaendigSeit
    {
      get
      {
        // An unset date yields null, not an empty string, so the element is left out of the XML.
        if (m_SelbststaendigSeit_DateTime == null) return null;
        DateTime result = (DateTime)m_SelbststaendigSeit_DateTime;
        // The output always has the form yyyy-MM-dd, and the time of day is dropped. For example,
        // midnight at the start of the first day of the year 2000 gives 2000-01-01.
        return result.ToString("yyyy-MM-dd");
      }
      set
      {
        // Assigning null changes nothing, so a stored date cannot be cleared through this
        // property. Clearing it needs SelbststaendigSeit_DateTime set to null.
        if (value != null)
        {
          // --------------------------------------------------------------------
          // Fehler prüfen 
          // --------------------------------------------------------------------
        
          BT_Exception e;
          // The format check comes first, and its exception is thrown as is. The parse below runs
          // only for strings that passed.
          if (!BT_ST_Datum.IsValid(value, out e))
          {
            throw e;
          }
          // --------------------------------------------------------------------
          // Zuweisung
          // --------------------------------------------------------------------
          DateTime result = new DateTime();
          // TryParse here uses the current thread culture. A value that passed the format check
          // but does not parse still throws, with the FalschesDatumsFormat message.
          if (DateTime.TryParse(value, out result))
          {
            m_SelbststaendigSeit_DateTime = result;
          }
          else
          {
            throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
          }
        }
        else
        {
          // --------------------------------------------------------------------
          // Kein Zuweisung
          // --------------------------------------------------------------------
        }
      }
    }

    /// <summary>
    /// This is the German display view of the same field. Reads give dd.MM.yyyy; for example, the
    /// sample date from Initialize reads as 01.01.2000.
    /// </summary>
    [XmlIgnore]
    public String SelbststaendigSeit_Datum
    {
      get
      {
        if (m_SelbststaendigSeit_DateTime == null) return null;
        DateTime result = (DateTime)m_SelbststaendigSeit_DateTime;
        return result.ToString("dd.MM.yyyy");
      }
      set
      {
        // The pattern is not anchored, and its dots match any character. So it only demands
        // two-digit, two-digit, four-digit groups somewhere in the text, and the de-DE parse below
        // has the final say.
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
        // A null or non-matching value is ignored without an exception, and the stored date stays
        // as it was. This differs from the ISO setter, which throws on bad input.
        if (value != null && regex.IsMatch(value))
        {
          // --------------------------------------------------------------------
          // Zuweisung
          // --------------------------------------------------------------------
          DateTime result = new DateTime();
          // Parsing with the de-DE culture reads the first group as the day and the second as the
          // month, whatever the thread culture is. A text that matches the pattern but names an
          // impossible date, such as day 31 of month 02, fails here and throws.
          if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
          {
            m_SelbststaendigSeit_DateTime = result;
          }
          else
          {
            throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
          }
        }
        else
        {
          // --------------------------------------------------------------------
          // Kein Zuweisung
          // --------------------------------------------------------------------
        }
      }
    }

    /// <summary>
    /// This is the raw view of the contract end date. Like SelbststaendigSeit_DateTime, it stays
    /// out of serialization and is the only setter that can clear the field.
    /// </summary>
    [XmlIgnore]
    public DateTime?  ArbeitsvertragBefristetBis_DateTime
    {
      get
      {
        return m_ArbeitsvertragBefristetBis_DateTime;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_ArbeitsvertragBefristetBis_DateTime = value;
      }
    }

    /// <summary>
    /// This follows the same scheme as SelbststaendigSeit: null is returned or ignored, values are
    /// validated by BT_ST_Datum, and they are parsed with the current culture.
    /// </summary>
    [DataMember]
    [XmlElement("ArbeitsvertragBefristetBis", Namespace="http://www.bipro.net/namespace/partner", IsNullable=false)]
    public  String ArbeitsvertragBefristetBis
    {
      get
      {
        if (m_ArbeitsvertragBefristetBis_DateTime == null) return null;
        DateTime result = (DateTime)m_ArbeitsvertragBefristetBis_DateTime;
        return result.ToString("yyyy-MM-dd");
      }
      set
      {
        // A null assignment is skipped here as well, which also covers XML input where the element
        // is missing.
        if (value != null)
        {
          // --------------------------------------------------------------------
          // Fehler prüfen 
          // --------------------------------------------------------------------
        
          BT_Exception e;
          if (!BT_ST_Datum.IsValid(value, out e))
          {
            throw e;
          }
          // --------------------------------------------------------------------
          // Zuweisung
          // --------------------------------------------------------------------
          DateTime result = new DateTime();
          if (DateTime.TryParse(value, out result))
          {
            m_ArbeitsvertragBefristetBis_DateTime = result;
          }
          else
          {
            // This is reached only when BT_ST_Datum accepted the string but DateTime.TryParse
            // under the current culture could not read it.
            throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
          }
        }
        else
        {
          // --------------------------------------------------------------------
          // Kein Zuweisung
          // --------------------------------------------------------------------
        }
      }
    }

    /// <summary>
    /// This is the dd.MM.yyyy view of the contract end date. Its setter silently ignores text that
    /// does not match the pattern.
    /// </summary>
    [XmlIgnore]
    public String ArbeitsvertragBefristetBis_Datum
    {
      get
      {
        if (m_ArbeitsvertragBefristetBis_DateTime == null) return null;
        DateTime result = (DateTime)m_ArbeitsvertragBefristetBis_DateTime;
        return result.ToString("dd.MM.yyyy");
      }
      set
      {
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
        if (value != null && regex.IsMatch(value))
        {
          // --------------------------------------------------------------------
          // Zuweisung
          // --------------------------------------------------------------------
          DateTime result = new DateTime();
          // The de-DE culture is fixed here, so results do not depend on the machine's regional
          // settings.
          if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
          {
            m_ArbeitsvertragBefristetBis_DateTime = result;
          }
          else
          {
            throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
          }
        }
        else
        {
          // --------------------------------------------------------------------
          // Kein Zuweisung
          // --------------------------------------------------------------------
        }
      }
    }

    /// <summary>
    /// This is the raw view of the date of joining the company. It is not serialized itself; the
    /// ISO string property carries it.
    /// </summary>
    [XmlIgnore]
    public DateTime?  Betriebseintritt_DateTime
    {
      get
      {
        return m_Betriebseintritt_DateTime;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_Betriebseintritt_DateTime = value;
      }
    }

    /// <summary>
    /// This is the serialized ISO form of the joining date. An unset value means the element is
    /// omitted.
    /// </summary>
    [DataMember]
    [XmlElement("Betriebseintritt", Namespace="http://www.bipro.net/namespace/partner", IsNullable=false)]
    public  String Betriebseintritt
    {
      get
      {
        if (m_Betriebseintritt_DateTime == null) return null;
        DateTime result = (DateTime)m_Betriebseintritt_DateTime;
        return result.ToString("yyyy-MM-dd");
      }
      set
      {
        if (value != null)
        {
          // --------------------------------------------------------------------
          // Fehler prüfen 
          // --------------------------------------------------------------------
        
          BT_Exception e;
          // An invalid string throws before the field is touched, so a failed assignment never
          // leaves a half-set date.
          if (!BT_ST_Datum.IsValid(value, out e))
          {
            throw e;
          }
          // --------------------------------------------------------------------
          // Zuweisung
          // --------------------------------------------------------------------
          DateTime result = new DateTime();
          if (DateTime.TryParse(value, out result))
          {
            m_Betriebseintritt_DateTime = result;
          }
          else
          {
            throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
          }
        }
        else
        {
          // --------------------------------------------------------------------
          // Kein Zuweisung
          // --------------------------------------------------------------------
        }
      }
    }

    /// <summary>
    /// This is the German-format view of the joining date. It follows the same lenient pattern test
    /// and strict de-DE parse as the other _Datum properties.
    /// </summary>
    [XmlIgnore]
    public String Betriebseintritt_Datum
    {
      get
      {
        if (m_Betriebseintritt_DateTime == null) return null;
        DateTime result = (DateTime)m_Betriebseintritt_DateTime;
        return result.ToString("dd.MM.yyyy");
      }
      set
      {
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
        if (value != null && regex.IsMatch(value))
        {
          // --------------------------------------------------------------------
          // Zuweisung
          // --------------------------------------------------------------------
          DateTime result = new DateTime();
          if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out result))
          {
            m_Betriebseintritt_DateTime = result;
          }
          else
          {
            throw new BT_Exception(SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.DM.Properties.Resources.FalschesDatumsFormat));
          }
        }
        else
        {
          // --------------------------------------------------------------------
          // Kein Zuweisung
          // --------------------------------------------------------------------
        }
      }
    }
  
    /// <summary>
    /// The attribute records a minimum of 0. The setter enforces the value only through
    /// BT_ST_Prozent, and null always passes.
    /// </summary>
    [DataMember]
    [XmlElement("KoerperlichTaetig", Namespace="http://www.bipro.net/namespace/partner", IsNullable=true)]
    [BT_ValidAttribute(MinWert="0")]
    public  Decimal?  KoerperlichTaetig
    {
      get
      {
        return m_KoerperlichTaetig;
      }
      set
      {
        // --------------------------------------------------------------------
        // Fehler prüfen 
        // --------------------------------------------------------------------
        if            (m_KoerperlichTaetig != value
                        && value != null)
        {
          BT_Exception e;
          // BT_ST_Prozent decides what counts as a valid percentage. Its exception is thrown
          // unchanged, and the field keeps its previous value.
          if (!BT_ST_Prozent.IsValid(value, out e))
          {
            throw e;
          }
        }
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_KoerperlichTaetig = value;
      }
    }

    /// <summary>
    /// There is no validation here, and null is allowed. With IsNullable true, a null value is
    /// written as a nil element rather than left out.
    /// </summary>
    [DataMember]
    [XmlElement("Branche", Namespace="http://www.bipro.net/namespace/partner", IsNullable=true)]
    public BT_EnumBerufsBrancheBasis  Branche
    {
      get
      {
        return m_Branche;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_Branche = value;
      }
    }

    /// <summary>
    /// Null means the answer is unknown. It is serialized as a nil element because IsNullable is
    /// true.
    /// </summary>
    [DataMember]
    [XmlElement("OeffentlicherDienst", Namespace="http://www.bipro.net/namespace/partner", IsNullable=true)]
    public Boolean?  OeffentlicherDienst
    {
      get
      {
        return m_OeffentlicherDienst;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_OeffentlicherDienst = value;
      }
    }

    /// <summary>
    /// The share of field work goes through the same percentage check as KoerperlichTaetig, and
    /// only for changed, non-null values.
    /// </summary>
    [DataMember]
    [XmlElement("AnteilAussendienst", Namespace="http://www.bipro.net/namespace/partner", IsNullable=true)]
    [BT_ValidAttribute(MinWert="0")]
    public  Decimal?  AnteilAussendienst
    {
      get
      {
        return m_AnteilAussendienst;
      }
      set
      {
        // --------------------------------------------------------------------
        // Fehler prüfen 
        // --------------------------------------------------------------------
        if            (m_AnteilAussendienst != value
                        && value != null)
        {
          BT_Exception e;
          if (!BT_ST_Prozent.IsValid(value, out e))
          {
            throw e;
          }
        }
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_AnteilAussendienst = value;
      }
    }

    /// <summary>
    /// Null, true and false are stored as given, with no check.
    /// </summary>
    [DataMember]
    [XmlElement("Aufsichtsfuehrend", Namespace="http://www.bipro.net/namespace/partner", IsNullable=true)]
    public Boolean?  Aufsichtsfuehrend
    {
      get
      {
        return m_Aufsichtsfuehrend;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_Aufsichtsfuehrend = value;
      }
    }

    /// <summary>
    /// Null, true and false are stored as given, with no check.
    /// </summary>
    [DataMember]
    [XmlElement("Mitarbeitend", Namespace="http://www.bipro.net/namespace/partner", IsNullable=true)]
    public Boolean?  Mitarbeitend
    {
      get
      {
        return m_Mitarbeitend;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_Mitarbeitend = value;
      }
    }

    /// <summary>
    /// Unlike Beruf and Besoldungsgruppe, this string has no length or format check.
    /// </summary>
    [DataMember]
    [XmlElement("Berufsschluessel", Namespace="http://www.bipro.net/namespace/partner", IsNullable=false)]
    public  String Berufsschluessel
    {
      get
      {
        return m_Berufsschluessel;
      }
      set
      {
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_Berufsschluessel = value;
      }
    }

    /// <summary>
    /// The same percentage validation applies here. Note that nothing checks this value together
    /// with KoerperlichTaetig, such as requiring them to add up to a total.
    /// </summary>
    [DataMember]
    [XmlElement("NichtKoerperlichTaetig", Namespace="http://www.bipro.net/namespace/partner", IsNullable=true)]
    [BT_ValidAttribute(MinWert="0")]
    public  Decimal?  NichtKoerperlichTaetig
    {
      get
      {
        return m_NichtKoerperlichTaetig;
      }
      set
      {
        // --------------------------------------------------------------------
        // Fehler prüfen 
        // --------------------------------------------------------------------
        if            (m_NichtKoerperlichTaetig != value
                        && value != null)
        {
          BT_Exception e;
          if (!BT_ST_Prozent.IsValid(value, out e))
          {
            throw e;
          }
        }
        // --------------------------------------------------------------------
        // Zuweisung
        // --------------------------------------------------------------------
        m_NichtKoerperlichTaetig = value;
      }
    }  

        /// <summary>
        /// This accessor is the single gateway to the extension object for every forwarding
        /// property below, so reading any of them can create or convert that object.
        /// </summary>
        [XmlIgnore]
        private BT_BerufstaetigkeitErweiterung BerufstaetigkeitErweiterung
        {
            get
            {
                // A missing extension is created on demand. Even a plain read of a forwarding
                // property therefore leaves Erweiterung non-null.
                if (this.Erweiterung == null)
                {
                    this.Erweiterung = new BT_BerufstaetigkeitErweiterung();
                }
                // The fast path is taken when Erweiterung already holds the expected type. The
                // as-cast yields null for any other type instead of throwing.
                BT_BerufstaetigkeitErweiterung Retour = this.Erweiterung as BT_BerufstaetigkeitErweiterung;
                if (Retour == null)
                {
                    // If Erweiterung holds a different type, conversion is left to
                    // ErweiterungUmwandeln. Whether the converted object is stored back depends on
                    // that method.
                    Retour = ErweiterungUmwandeln<BT_BerufstaetigkeitErweiterung>();
                }
                // If conversion also fails, the object cannot serve these properties. The
                // exception names the actual extension type through the FalscheErweiterung
                // message.
                if (Retour == null)
                {
                    Global.Meldung.BT_MeldungsFactory meldungsFactory = global::SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance;
                    string message = string.Format(global::SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
                    throw new SYRIVO.Net.Global.Meldung.BT_Exception(meldungsFactory.GetBT_Meldung(global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, message));
                }
                return Retour;
            }
        }

        /// <summary>
        /// From here on, properties store nothing in this class. Every get and set goes to the
        /// extension object, so a wrong extension type makes both reading and writing throw.
        /// </summary>
        [XmlIgnore]
        public global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Arbeitsrecht? Arbeitsrecht
        {
            get { return this.BerufstaetigkeitErweiterung.Arbeitsrecht; }
            set { this.BerufstaetigkeitErweiterung.Arbeitsrecht = value; }
        }

        /// <summary>
        /// The attribute records a length of at most 5. The forwarding setter does no checking of
        /// its own.
        /// </summary>
        [XmlIgnore]
        [BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "5")]
        public string Berufeklausel 
        {
            get { return this.BerufstaetigkeitErweiterung.Berufeklausel; }
            set { this.BerufstaetigkeitErweiterung.Berufeklausel = value; }
        }

        /// <summary>
        /// The attribute records a yyyy-MM-dd pattern. Like the other date triples below, the
        /// string, _DateTime and _Datum forms are held by the extension object.
        /// </summary>
        [XmlIgnore]
        [BT_ValidAttribute(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
        public string BerufSeit
        {
            get { return this.BerufstaetigkeitErweiterung.BerufSeit; }
            set { this.BerufstaetigkeitErweiterung.BerufSeit = value; }
        }

        /// <summary>
        /// This is the raw date view of BerufSeit. How it stays in sync with the string forms is up
        /// to the extension class.
        /// </summary>
        [XmlIgnore]
        public DateTime? BerufSeit_DateTime
        {
            get { return this.BerufstaetigkeitErweiterung.BerufSeit_DateTime; }
            set { this.BerufstaetigkeitErweiterung.BerufSeit_DateTime = value; }
        }

        [XmlIgnore]
        public string BerufSeit_Datum
        {
            get { return this.BerufstaetigkeitErweiterung.BerufSeit_Datum; }
            set { this.BerufstaetigkeitErweiterung.BerufSeit_Datum = value; }
        }

        /// <summary>
        /// This is the value that SetBundesland writes when it recognises a state.
        /// </summary>
        [XmlIgnore]
        public global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Bundesland? Bundesland
        {
            get { return this.BerufstaetigkeitErweiterung.Bundesland; }
            set { this.BerufstaetigkeitErweiterung.Bundesland = value; }
        }

        /// <summary>
        /// This is the value that SetFreiwilligeGRV writes. Null means it is unknown.
        /// </summary>
        [XmlIgnore]
        public bool? FreiwilligeGRV
        {
            get { return this.BerufstaetigkeitErweiterung.FreiwilligeGRV; }
            set { this.BerufstaetigkeitErweiterung.FreiwilligeGRV = value; }
        }

        [XmlIgnore]
        public bool? PsvPflichtig
        {
            get { return this.BerufstaetigkeitErweiterung.PsvPflichtig; }
            set { this.BerufstaetigkeitErweiterung.PsvPflichtig = value; }
        }

        [XmlIgnore]
        public bool? SozVersBefreit
        {
            get { return this.BerufstaetigkeitErweiterung.SozVersBefreit; }
            set { this.BerufstaetigkeitErweiterung.SozVersBefreit = value; }
        }

        [XmlIgnore]
        public global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_StellungImBetrieb? StellungImBetrieb
        {
            get { return this.BerufstaetigkeitErweiterung.StellungImBetrieb; }
            set { this.BerufstaetigkeitErweiterung.StellungImBetrieb = value; }
        }

        [XmlIgnore]
        [BT_ValidAttribute(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
        public string StellungImBetriebSeit
        {
            get { return this.BerufstaetigkeitErweiterung.StellungImBetriebSeit; }
            set { this.BerufstaetigkeitErweiterung.StellungImBetriebSeit = value; }
        }

        [XmlIgnore]
        public DateTime? StellungImBetriebSeit_DateTime
        {
            get { return this.BerufstaetigkeitErweiterung.StellungImBetriebSeit_DateTime; }
            set { this.BerufstaetigkeitErweiterung.StellungImBetriebSeit_DateTime = value; }
        }

        [XmlIgnore]
        public string StellungImBetriebSeit_Datum
        {
            get { return this.BerufstaetigkeitErweiterung.StellungImBetriebSeit_Datum; }
            set { this.BerufstaetigkeitErweiterung.StellungImBetriebSeit_Datum = value; }
        }

        [XmlIgnore]
        public bool? VUMitarbeiter
        {
            get { return this.BerufstaetigkeitErweiterung.VUMitarbeiter; }
            set { this.BerufstaetigkeitErweiterung.VUMitarbeiter = value; }
        }

        /// <summary>
        /// This is the value that BerufsstatusText reads to build its label.
        /// </summary>
        [XmlIgnore]
        public global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Berufsstatus? Berufsstatus
        {
            get { return this.BerufstaetigkeitErweiterung.Berufsstatus; }
            set { this.BerufstaetigkeitErweiterung.Berufsstatus = value; }
        }

        [XmlIgnore]
        [BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "30")]
        public string SonstigeBranche
        {
            get { return this.BerufstaetigkeitErweiterung.SonstigeBranche; }
            set { this.BerufstaetigkeitErweiterung.SonstigeBranche = value; }
        }

        [XmlIgnore]
        [BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "255")]
        public string ErlernterBeruf
        {
            get { return this.BerufstaetigkeitErweiterung.ErlernterBeruf; }
            set { this.BerufstaetigkeitErweiterung.ErlernterBeruf = value; }
        }

        [XmlIgnore]
        public bool? Gewerbeanmeldung
        {
            get { return this.BerufstaetigkeitErweiterung.Gewerbeanmeldung; }
            set { this.BerufstaetigkeitErweiterung.Gewerbeanmeldung = value; }
        }

        [XmlIgnore]
        [BT_ValidAttribute(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
        public string GewerbeanmeldungSeit
        {
            get { return this.BerufstaetigkeitErweiterung.GewerbeanmeldungSeit; }
            set { this.BerufstaetigkeitErweiterung.GewerbeanmeldungSeit = value; }
        }

        [XmlIgnore]
        public DateTime? GewerbeanmeldungSeit_DateTime
        {
            get { return this.BerufstaetigkeitErweiterung.GewerbeanmeldungSeit_DateTime; }
            set { this.BerufstaetigkeitErweiterung.GewerbeanmeldungSeit_DateTime = value; }
        }

        [XmlIgnore]
        public string GewerbeanmeldungSeit_Datum
        {
            get { return this.BerufstaetigkeitErweiterung.GewerbeanmeldungSeit_Datum; }
            set { this.BerufstaetigkeitErweiterung.GewerbeanmeldungSeit_Datum = value; }
        }

        [XmlIgnore]
        public bool? WeiterfuehrungDesBetriebsBeiBU
        {
            get { return this.BerufstaetigkeitErweiterung.WeiterfuehrungDesBetriebsBeiBU; }
            set { this.BerufstaetigkeitErweiterung.WeiterfuehrungDesBetriebsBeiBU = value; }
        }

        /// <summary>
        /// The attribute records a minimum of 0. No check happens in this forwarding setter.
        /// </summary>
        [XmlIgnore]
        [BT_ValidAttribute(MinWert = "0")]
        public decimal? AnteilGeschaeftsraeume
        {
            get { return this.BerufstaetigkeitErweiterung.AnteilGeschaeftsraeume; }
            set { this.BerufstaetigkeitErweiterung.AnteilGeschaeftsraeume = value; }
        }

        [XmlIgnore]
        [BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "255")]
        public string KVBeruf
        {
            get { return this.BerufstaetigkeitErweiterung.KVBeruf; }
            set { this.BerufstaetigkeitErweiterung.KVBeruf = value; }
        }

        [XmlIgnore]
        [BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "30")]
        public string Personalnummer
        {
            get { return this.BerufstaetigkeitErweiterung.Personalnummer; }
            set { this.BerufstaetigkeitErweiterung.Personalnummer = value; }
        }

        [XmlIgnore]
        public string KVBerufsschluessel
        {
            get { return this.BerufstaetigkeitErweiterung.KVBerufsschluessel; }
            set { this.BerufstaetigkeitErweiterung.KVBerufsschluessel = value; }
        }

        [XmlIgnore]
        [BT_ValidAttribute(MinWert = "0")]
        public decimal? ImBueroTaetig
        {
            get { return this.BerufstaetigkeitErweiterung.ImBueroTaetig; }
            set { this.BerufstaetigkeitErweiterung.ImBueroTaetig = value; }
        }

        [XmlIgnore]
        [BT_ValidAttribute(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
        public string Betriebsaustritt
        {
            get { return this.BerufstaetigkeitErweiterung.Betriebsaustritt; }
            set { this.BerufstaetigkeitErweiterung.Betriebsaustritt = value; }
        }

        [XmlIgnore]
        public DateTime? Betriebsaustritt_DateTime
        {
            get { return this.BerufstaetigkeitErweiterung.Betriebsaustritt_DateTime; }
            set { this.BerufstaetigkeitErweiterung.Betriebsaustritt_DateTime = value; }
        }

        [XmlIgnore]
        public string Betriebsaustritt_Datum
        {
            get { return this.BerufstaetigkeitErweiterung.Betriebsaustritt_Datum; }
            set { this.BerufstaetigkeitErweiterung.Betriebsaustritt_Datum = value; }
        }

        [XmlIgnore]
        public bool? InElternzeitJN
        {
            get { return this.BerufstaetigkeitErweiterung.InElternzeitJN; }
            set { this.BerufstaetigkeitErweiterung.InElternzeitJN = value; }
        }

        [XmlIgnore]
        public bool? ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung
        {
            get { return this.BerufstaetigkeitErweiterung.ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung; }
            set { this.BerufstaetigkeitErweiterung.ArbeitsunfaehigkeitLaengerAlsLohnfortzahlung = value; }
        }

        [XmlIgnore]
        public global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_BeruflicheAusbildung? BeruflicheAusbildung
        {
            get { return this.BerufstaetigkeitErweiterung.BeruflicheAusbildung; }
            set { this.BerufstaetigkeitErweiterung.BeruflicheAusbildung = value; }
        }

        [XmlIgnore]
        public global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Buerotaetigkeit? Buerotaetigkeit
        {
            get { return this.BerufstaetigkeitErweiterung.Buerotaetigkeit; }
            set { this.BerufstaetigkeitErweiterung.Buerotaetigkeit = value; }
        }

        [XmlIgnore]
        public global::SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Leitungsfunktion? Leitungsfunktion
        {
            get { return this.BerufstaetigkeitErweiterung.Leitungsfunktion; }
            set { this.BerufstaetigkeitErweiterung.Leitungsfunktion = value; }
        }

        [XmlIgnore]
        public bool? BerufsstandBefristet
        {
            get { return this.BerufstaetigkeitErweiterung.BerufsstandBefristet; }
            set { this.BerufstaetigkeitErweiterung.BerufsstandBefristet = value; }
        }

        [XmlIgnore]
        [BT_ValidAttribute(MinLaenge = "0", MaxLaenge = "255")]
        public string BerufsstandSonstiges
        {
            get { return this.BerufstaetigkeitErweiterung.BerufsstandSonstiges; }
            set { this.BerufstaetigkeitErweiterung.BerufsstandSonstiges = value; }
        }

        [XmlIgnore]
        public string BeschreibungTaetigkeit
        {
            get { return this.BerufstaetigkeitErweiterung.BeschreibungTaetigkeit; }
            set { this.BerufstaetigkeitErweiterung.BeschreibungTaetigkeit = value; }
        }

        /// <summary>
        /// This holds a BT_Besoldungsdaten object, and the forwarding getter returns that same
        /// reference from the extension object.
        /// </summary>
        [XmlIgnore]
        public global::SYRIVO.Net.DM.Zendelio.Partner.BT_Besoldungsdaten BesoldungsdatenImAlter
        {
            get { return this.BerufstaetigkeitErweiterung.BesoldungsdatenImAlter; }
            set { this.BerufstaetigkeitErweiterung.BesoldungsdatenImAlter = value; }
        }

        [XmlIgnore]
        public global::SYRIVO.Net.DM.Zendelio.Partner.BT_Besoldungsdaten Besoldungsdaten
        {
            get { return this.BerufstaetigkeitErweiterung.Besoldungsdaten; }
            set { this.BerufstaetigkeitErweiterung.Besoldungsdaten = value; }
        }

        #endregion Eigenschaften

    #region Methoden
    
    /// <summary>
    /// Fills the basic fields with fixed sample values. StellungImBeruf, Branche and every
    /// extension-backed property are left untouched.
    /// </summary>
    public override void Initialize()
    {
      // Setting values through the properties runs their validators. For example, "Test" has 4
      // characters, which fits the limit of 6 recorded for Besoldungsgruppe.
      this.Beruf = @"Test";  
      this.Mitarbeiteranzahl = 1;  
      this.Besoldungsgruppe = @"Test";
      // Dates are set through the _DateTime properties, which skip the string validation and
      // parsing.
      this.SelbststaendigSeit_DateTime = new DateTime(2000, 1, 1);
      this.ArbeitsvertragBefristetBis_DateTime = new DateTime(2000, 1, 1);
      this.Betriebseintritt_DateTime = new DateTime(2000, 1, 1);
      // 1.99 has to pass BT_ST_Prozent, or else construction with a true flag throws.
      this.KoerperlichTaetig = 1.99M;  
      this.OeffentlicherDienst =  false;  
      this.AnteilAussendienst = 1.99M;  
      this.Aufsichtsfuehrend =  false;  
      this.Mitarbeitend =  false;  
      this.Berufsschluessel = @"Test";
      this.NichtKoerperlichTaetig = 1.99M;  
    }
    
        /// <summary>
        /// Maps a free-text job position onto StellungImBeruf. Exact enum names are resolved
        /// directly, and any other text goes through an ordered chain of substring tests. The first
        /// test that matches wins, and text that matches none becomes Unbekannt_00.
        /// </summary>
        public void SetStellungImBeruf(string _stellungImBeruf)
        {
            // An exact member name of either the basic or the extended name enum takes the direct
            // path. Null never matches here, because Contains finds no null among the names.
            if (Enum.GetNames(typeof(BT_STE_StellungImBerufBasis)).Contains(_stellungImBeruf)
                || Enum.GetNames(typeof(BT_STE_StellungImBerufErweitert)).Contains(_stellungImBeruf))
            {
                // The item is looked up through the extended class and cast with as, so a lookup
                // whose result is not a BT_EnumStellungImBerufBasis stores null.
                this.StellungImBeruf = BT_EnumStellungImBerufErweitert.GetEnumItem(_stellungImBeruf) as BT_EnumStellungImBerufBasis;
            }
            else
            {
                // A null input clears the position and stops, before any substring test could
                // dereference it.
                if (_stellungImBeruf == null)
                {
                    this.StellungImBeruf = null;
                    return;
                }

                // This public-service test runs first, so "Angestellter im öffentlichen Dienst"
                // becomes AngestellteRImOeffentlichen_23 instead of Angestellter_01. All Contains
                // tests are case-sensitive and ordinal.
                if (_stellungImBeruf.Contains("ÖD") || _stellungImBeruf.Contains("Oeffentlich") || _stellungImBeruf.Contains("Dienst"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23;
                    return;
                }
                // "AN" is accepted only as the whole text, with case ignored under the current
                // culture, so "an" or "An" also match. The other two words may appear anywhere in
                // the text.
                if (_stellungImBeruf.Contains("Angestellter") || _stellungImBeruf.Contains("Arbeitnehmer") || _stellungImBeruf.Equals("AN", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Angestellter_01;
                    return;
                }
                if (_stellungImBeruf.Contains("Arbeiter"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Arbeiter_02;
                    return;
                }
                // Beamtenanwaerter is tested before Beamte because "Beamtenanwaerter" contains
                // "Beamte" and would otherwise become Beamter_03.
                if (_stellungImBeruf.Contains("Beamtenanwaerter"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Beamtenanwaerter_20;
                    return;
                }
                if (_stellungImBeruf.Contains("Beamte") || _stellungImBeruf.Contains("Beamter"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Beamter_03;
                    return;
                }
                // "selbstst" counts only as the whole text, with case ignored. Both spellings of
                // Selbstständig match when they appear anywhere in the text.
                if (_stellungImBeruf.Contains("Selbststaendig") || _stellungImBeruf.Contains("Selbstständig") || _stellungImBeruf.Equals("selbstst", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Selbststaendiger_04;
                    return;
                }
                if (_stellungImBeruf.Contains("Freiberufler"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Freiberufler_05;
                    return;
                }
                if (_stellungImBeruf.Contains("Rentner") || _stellungImBeruf.Contains("Pension"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.RentnerPensionaer_06;
                    return;
                }
                if (_stellungImBeruf.Contains("Schueler") || _stellungImBeruf.Contains("Schüler"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Schueler_07;
                    return;
                }
                if (_stellungImBeruf.Contains("Hausfrau") || _stellungImBeruf.Contains("Hausmann"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.HausfrauMann_08;
                    return;
                }
                if (_stellungImBeruf.Contains("Arbeitsloser"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Arbeitsloser_09;
                    return;
                }
                if (_stellungImBeruf.Contains("Bundeswehr"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Bundeswehrbeschaeftigter_10;
                    return;
                }
                if (_stellungImBeruf.Contains("Trainee"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Trainee_11;
                    return;
                }
                if (_stellungImBeruf.Contains("Freier"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.FreierMitarbeiter_12;
                    return;
                }
                if (_stellungImBeruf.Contains("Weiterbildung"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.InWeiterbildung_13;
                    return;
                }
                // Any text still unmatched that contains the lowercase word "nicht" lands here.
                // Earlier matches take precedence, because each branch returns.
                if (_stellungImBeruf.Contains("Unbeschaeftigt") || _stellungImBeruf.Contains("nicht"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14;
                    return;
                }
                if (_stellungImBeruf.Contains("Erwerbsunfaehiger"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Erwerbsunfaehiger_15;
                    return;
                }
                if (_stellungImBeruf.Contains("Student"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Student_16;
                    return;
                }
                if (_stellungImBeruf.Contains("Auszubildender"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Auszubildender_17;
                    return;
                }
                if (_stellungImBeruf.Contains("Wehrpflichtiger"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Wehrpflichtiger_18;
                    return;
                }
                if (_stellungImBeruf.Contains("Zivildienstleistender"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Zivildienstleistender_19;
                    return;
                }
                if (_stellungImBeruf.Contains("Mediziner"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.MedizinerImPraktischen_21;
                    return;
                }
                if (_stellungImBeruf.Contains("Praktikant"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Praktikant_22;
                    return;
                }
                // These three terms map onto values of the extended enum class, which the property
                // also accepts.
                if (_stellungImBeruf.Contains("Soldat") || _stellungImBeruf.Contains("Bgs") || _stellungImBeruf.Contains("Bundespolizist"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52;
                    return;
                }
                if (_stellungImBeruf.Contains("Polizist"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufErweitert.Polizist_51;
                    return;
                }
                if (_stellungImBeruf.Contains("Sonstiges"))
                {
                    this.StellungImBeruf = BT_EnumStellungImBerufBasis.Sonstiges_99;
                    return;
                }
                // Non-null text that no test recognises becomes Unbekannt_00 rather than null, so
                // the position is always overwritten.
                this.StellungImBeruf = BT_EnumStellungImBerufBasis.Unbekannt_00;
            }
        }

        /// <summary>
        /// Maps free text onto the Bundesland of the extension object. Exact enum names are parsed
        /// directly. Other text is tested in order: lowercase fragments against a lowered copy, and
        /// uppercase abbreviations against the original text. Text that matches nothing leaves the
        /// current value unchanged.
        /// </summary>
        public void SetBundesland(string _bundesland)
        {
            // Only exact, case-sensitive member names take this path, for example Bayern_BY. Null
            // never matches, so it falls through to the null check below.
            if (Enum.GetNames(typeof(BT_ST_Bundesland)).Contains(_bundesland))
            {
                this.Bundesland = (BT_ST_Bundesland)Enum.Parse(typeof(BT_ST_Bundesland), _bundesland);
            }
            else
            {
                // Null clears the state; an empty string, by contrast, simply matches nothing and
                // leaves it unchanged.
                if (_bundesland == null)
                {
                    this.Bundesland = null;
                    return;
                }

                // ToLower uses the current culture. The abbreviation checks keep using the
                // original string, so "BW" matches but "bw" only matches if it is part of a
                // lowercase name test.
                var l_bundesland = _bundesland.ToLower();

                if (l_bundesland.Contains("baden") || _bundesland.Contains("BW"))
                {
                    this.Bundesland = BT_ST_Bundesland.BadenWuerttemberg_BW;
                    return;
                }
                if (l_bundesland.Contains("bay") || _bundesland.Contains("BY"))
                {
                    this.Bundesland = BT_ST_Bundesland.Bayern_BY;
                    return;
                }
                // Any Berlin text containing "ost" maps to BerlinOst_BLO, and every other Berlin
                // text maps to BerlinWest_BLW.
                if (l_bundesland.Contains("berlin"))
                {
                    this.Bundesland = l_bundesland.Contains("ost") ? BT_ST_Bundesland.BerlinOst_BLO : BT_ST_Bundesland.BerlinWest_BLW;
                    return;
                }
                // Brandenburg comes before Bremen because the uppercase "BR" test below would also
                // match text such as "BRANDENBURG". That text lowers to "brandenburg" and is
                // caught here first.
                if (l_bundesland.Contains("brandenburg") || _bundesland.Contains("BB"))
                {
                    this.Bundesland = BT_ST_Bundesland.Brandenburg_BB;
                    return;
                }
                if (l_bundesland.Contains("brem") || _bundesland.Contains("BR"))
                {
                    this.Bundesland = BT_ST_Bundesland.Bremen_BR;
                    return;
                }
                // The fragment "ham" and the abbreviations "HH" and "HBG" all lead to Hamburg_HBG.
                if (l_bundesland.Contains("ham") || _bundesland.Contains("HH") || _bundesland.Contains("HBG"))
                {
                    this.Bundesland = BT_ST_Bundesland.Hamburg_HBG;
                    return;
                }
                if (l_bundesland.Contains("hessen") || _bundesland.Contains("HES"))
                {
                    this.Bundesland = BT_ST_Bundesland.Hessen_HES;
                    return;
                }
                if (l_bundesland.Contains("mecklenburg") || l_bundesland.Contains("vorpommern") || _bundesland.Contains("MV"))
                {
                    this.Bundesland = BT_ST_Bundesland.MecklenburgVorpommern_MV;
                    return;
                }
                // Niedersachsen is tested before the "sachsen" branch. Otherwise "Niedersachsen"
                // would end up as Sachsen_SC.
                if (l_bundesland.Contains("nieder") || _bundesland.Contains("NDS"))
                {
                    this.Bundesland = BT_ST_Bundesland.Niedersachsen_NDS;
                    return;
                }
                if (l_bundesland.Contains("nordrhein") || l_bundesland.Contains("westfalen") || _bundesland.Contains("NRW"))
                {
                    this.Bundesland = BT_ST_Bundesland.NordrheinWestfalen_NW;
                    return;
                }
                if (l_bundesland.Contains("rheinland") || l_bundesland.Contains("pfalz") || _bundesland.Contains("RP"))
                {
                    this.Bundesland = BT_ST_Bundesland.RheinlandPfalz_RP;
                    return;
                }
                if (l_bundesland.Contains("saar") || _bundesland.Contains("SL"))
                {
                    this.Bundesland = BT_ST_Bundesland.Saarland_SL;
                    return;
                }
                // Sachsen-Anhalt is tested before Sachsen for the same reason: "sachsen-anhalt"
                // contains "sachsen" but is caught here by "anhalt".
                if (l_bundesland.Contains("anhalt") || _bundesland.Contains("SA"))
                {
                    this.Bundesland = BT_ST_Bundesland.SachsenAnhalt_SA;
                    return;
                }
                // Only text not caught by "nieder" or "anhalt" reaches this test, so a plain
                // "Sachsen" maps to Sachsen_SC.
                if (l_bundesland.Contains("sachsen") || _bundesland.Contains("SC"))
                {
                    this.Bundesland = BT_ST_Bundesland.Sachsen_SC;
                    return;
                }
                if (l_bundesland.Contains("schleswig") || l_bundesland.Contains("holstein") || _bundesland.Contains("SH"))
                {
                    this.Bundesland = BT_ST_Bundesland.SchleswigHolstein_SH;
                    return;
                }
                // Both spellings, with umlaut and with "ue", are accepted. If this last test fails
                // too, the method returns without assigning anything.
                if (l_bundesland.Contains("thüringen") || l_bundesland.Contains("thueringen") || _bundesland.Contains("TH"))
                {
                    this.Bundesland = BT_ST_Bundesland.Thueringen_TH;
                    return;
                }
            }
        }

        /// <summary>
        /// Turns text into the FreiwilligeGRV flag. Null or empty text gives null, voluntary
        /// wording gives true and compulsory wording gives false. Any other text leaves the flag
        /// unchanged.
        /// </summary>
        public void SetFreiwilligeGRV(string _freiwilligeGRV)
        {
            // This check also guards the [0] index below, which would throw on an empty string.
            if (string.IsNullOrEmpty(_freiwilligeGRV))
            {
                this.FreiwilligeGRV = null;
                return;
            }
            // The test is case-sensitive. For example, "freiwillig versichert" gives true, and so
            // does any text whose first character is a lowercase 'f'.
            if (_freiwilligeGRV.Contains("freiwillig") || _freiwilligeGRV[0] == 'f')
            {
                this.FreiwilligeGRV = true;
                return;
            }
            // This is reached only if the voluntary test failed. Lowercase "pflicht" anywhere in
            // the text, or a leading lowercase 'p', gives false.
            if (_freiwilligeGRV.Contains("pflicht") || _freiwilligeGRV[0] == 'p')
            {
                this.FreiwilligeGRV = false;
                return;
            }
        }


        /// <summary>
        /// Decides whether self-employment started less than one year before a reference date. The
        /// reference is the given start date, or today when none is given.
        /// </summary>
        public bool IstNeugruendung(DateTime? _beginn)
        {
            // Without a self-employment date there is nothing to compare, so the answer is false.
            if (this.SelbststaendigSeit_DateTime == null) return false;
            // A null _beginn falls back to DateTime.Today, so the result can change from one day
            // to the next for the same data.
            DateTime _clbeg = _beginn.HasValue ? _beginn.Value : DateTime.Today;

            // The comparison is strict. If the reference is the first of March, the threshold is
            // the first of March one year earlier: a start on the fifteenth of June after that
            // gives true, and a start exactly on the threshold gives false. For a reference of 29
            // February, AddYears(-1) moves the threshold to 28 February.
            return (this.SelbststaendigSeit_DateTime == null ? false : SelbststaendigSeit_DateTime.GetValueOrDefault() > _clbeg.AddYears(-1));
        }
        /// <summary>
        /// Builds a German display label from the extension's Berufsstatus. It returns an empty
        /// string, never null, when there is no matching label.
        /// </summary>
        public string BerufsstatusText()
        {
            // Reading Berufsstatus goes through the extension accessor, so this line can create
            // the extension object or throw if it has the wrong type.
            if (this.Berufsstatus == null)
                return "";
            // Each listed status has its own fixed label. For example, im_Beruf gives "Aktive(r)"
            // and Invalidenrentner gives "Invalide(r)".
            switch (this.Berufsstatus)
            {
                case BT_ST_Berufsstatus.Altersrentner: return "Altersrentner";
                case BT_ST_Berufsstatus.im_Beruf: return "Aktive(r)";
                case BT_ST_Berufsstatus.Invalidenrentner: return "Invalide(r)";
                case BT_ST_Berufsstatus.Student: return "Student";
                case BT_ST_Berufsstatus.Ausgeschiedener: return "Ausgeschiedender";
                case BT_ST_Berufsstatus.Auszubildender: return "Auszubildender";
                case BT_ST_Berufsstatus.Berufseinsteiger: return "Berufseinsteiger";
                case BT_ST_Berufsstatus.Witwenrentner: return "Witwenrentner";
            }
            // Any status without a case above falls through to an empty string, just like null.
            return "";
        }
        
    #endregion Methoden
  }
}
