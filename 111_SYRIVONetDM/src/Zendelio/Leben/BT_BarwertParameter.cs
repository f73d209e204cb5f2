/*
 * Carries the inputs of a present-value calculation: DynamikAnwartschaft, DynamikRente,
 * Fluktuation and Zins as nullable decimals, the FluktuationNachHeubeck flag and a balance-sheet
 * date. The four decimal properties share one setter rule: a changed, non-null value must pass
 * BT_ST_Prozent.IsValid, and a failure throws that BT_Exception before the field is written. The
 * date is kept in one nullable DateTime field and read and written as a DateTime, as ISO text for
 * the XML element and as German dd.MM.yyyy text.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben {
  #region Klasse

  /// <summary>
  /// The backing fields carry XmlIgnore, and so do Bilanzstichtag_DateTime and
  /// Bilanzstichtag_Datum. The XML therefore holds each value once, with the date only as the
  /// Bilanzstichtag text.
  /// </summary>
  [SerializableAttribute()]
  [System.Runtime.Serialization.DataContractAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "BarwertParameter", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
  public class BT_BarwertParameter : Bipro.Allgemein.BT_Objekt {
    #region private Felder

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private decimal? m_DynamikAnwartschaft; [System.Xml.Serialization.XmlIgnoreAttribute()]
    private decimal? m_DynamikRente; [System.Xml.Serialization.XmlIgnoreAttribute()]
    private decimal? m_Fluktuation; [System.Xml.Serialization.XmlIgnoreAttribute()]
    private decimal? m_Zins; [System.Xml.Serialization.XmlIgnoreAttribute()]
    private bool? m_FluktuationNachHeubeck; [System.Xml.Serialization.XmlIgnoreAttribute()]
    private DateTime? m_Bilanzstichtag_DateTime;

    #endregion
    #region Konstruktoren
    /// <summary>
    /// Konstruktor, der IMMER ein Objekt ohne Initialisierung der Eigenschaften zurück liefert
    /// </summary> 
    public BT_BarwertParameter() {
    }
    /// <summary>
    /// Konstruktor mit Initialisierung der Eigenschaften
    /// </summary>
    /// <param name="_initFlag">Mit/ohne  Initialisierung</param>
    public BT_BarwertParameter(bool _initFlag)
      : base(_initFlag) {
      // Initialize runs only when the flag is true, after the base constructor has finished;
      // without it all fields stay null.
      if (_initFlag) { Initialize(); }
    }

    #endregion
    #region public
    #region Eigenschaft DynamikAnwartschaft

    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "DynamikAnwartschaft", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    [BT_ValidAttribute(MinWert = "0")]
    public decimal? DynamikAnwartschaft {
      get { return m_DynamikAnwartschaft; }
      // Validation runs only when the new value differs from the stored one and is not null, so
      // assigning the same value again or null skips the check. A failed check throws before the
      // assignment, and the old value stays.
      set {
        if (m_DynamikAnwartschaft != value) {
          if (value != null) {
            Global.Meldung.BT_Exception ex = null;
            if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out ex)) { throw ex; }
          }
        }
        m_DynamikAnwartschaft = value;
      }
    }

    #endregion
    #region Eigenschaft DynamikRente

    /// <summary>
    /// <para>Beschreibung der Eigenschaft DynamikRente</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "DynamikRente", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    [BT_ValidAttribute(MinWert = "0")]
    public decimal? DynamikRente {
      get { return m_DynamikRente; }
      // Checked the same way as DynamikAnwartschaft: only a changed, non-null value goes through
      // BT_ST_Prozent.IsValid.
      set {
        if (m_DynamikRente != value) {
          if (value != null) {
            Global.Meldung.BT_Exception ex = null;
            if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out ex)) { throw ex; }
          }
        }
        m_DynamikRente = value;
      }
    }

    #endregion
    #region Eigenschaft Fluktuation

    /// <summary>
    /// <para>Beschreibung der Eigenschaft Fluktuation</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Fluktuation", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    [BT_ValidAttribute(MinWert = "0")]
    public decimal? Fluktuation {
      get { return m_Fluktuation; }
      // Same rule as the other rates; a rejected value leaves the previous one in place.
      set {
        if (m_Fluktuation != value) {
          if (value != null) {
            Global.Meldung.BT_Exception ex = null;
            if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out ex)) { throw ex; }
          }
        }
        m_Fluktuation = value;
      }
    }

    #endregion
    #region Eigenschaft Zins

    /// <summary>
    /// <para>Beschreibung der Eigenschaft Zins</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Zins", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    [BT_ValidAttribute(MinWert = "0")]
    public decimal? Zins {
      get { return m_Zins; }
      // Same rule as the other rates: null is stored without a check.
      set {
        if (m_Zins != value) {
          if (value != null) {
            Global.Meldung.BT_Exception ex = null;
            if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Prozent.IsValid(value, out ex)) { throw ex; }
          }
        }
        m_Zins = value;
      }
    }

    #endregion
    #region Eigenschaft FluktuationNachHeubeck

    /// <summary>
    /// <para>Beschreibung der Eigenschaft FluktuationNachHeubeck</para>
    /// <para>Verwendungszweck : soll die Fluktuation nach den Heubeck Richttafeln berücksichtigt werden</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "FluktuationNachHeubeck", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    public bool? FluktuationNachHeubeck {
      // Stored without any check; a null is written as nil because IsNullable is true.
      get { return m_FluktuationNachHeubeck; }
      set { m_FluktuationNachHeubeck = value; }
    }

    #endregion
    #region Eigenschaft Bilanzstichtag

    /// <summary>
    /// Direct access to the stored date with no format checks; Initialize uses this path.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public DateTime? Bilanzstichtag_DateTime {
      get { return m_Bilanzstichtag_DateTime; }
      set { m_Bilanzstichtag_DateTime = value; }
    }

    /// <summary>
    /// <para>Beschreibung der Eigenschaft Bilanzstichtag</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Bilanzstichtag", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    public string Bilanzstichtag {
      // yyyy-MM-dd text for the XML element, e.g. 2000-01-01; null when no date is set, and the
      // element is then omitted because IsNullable is false.
      get {
        if (m_Bilanzstichtag_DateTime.HasValue) {
          DateTime dt = m_Bilanzstichtag_DateTime.Value;
          return m_Bilanzstichtag_DateTime.Value.ToString("yyyy-MM-dd");
        }
        else { return null; }
      }
      // Null leaves the stored date unchanged. Other text must pass BT_ST_Datum.IsValid, whose
      // exception is thrown as is, and then DateTime.TryParse under the current culture; otherwise
      // a BT_Exception with the FalschesDatumsFormat message is thrown.
      set {
        if (value != null) {
          Global.Meldung.BT_Exception ex = null;
          if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out ex)) { throw ex; }
          DateTime dtValue = new DateTime();
          if (DateTime.TryParse(value, out dtValue)) { m_Bilanzstichtag_DateTime = dtValue; } else { throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat)); }
        }
      }
    }

    /// <summary>
    /// <para>Beschreibung der Eigenschaft Bilanzstichtag</para>
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public string Bilanzstichtag_Datum {
      // German dd.MM.yyyy view of the same field, e.g. 1 January 2000 gives 01.01.2000.
      get {
        if (m_Bilanzstichtag_DateTime.HasValue) {
          DateTime dt = m_Bilanzstichtag_DateTime.Value;
          return m_Bilanzstichtag_DateTime.Value.ToString("dd.MM.yyyy");
        }
        else { return null; }
      }
      set {
        // Day and month need two digits each here. Text that is null or does not match is ignored
        // without an error, and the old date stays: 1.1.2000 has only eight characters and cannot
        // match, while 01.01.2000 matches.
        System.Text.RegularExpressions.Regex regexDatum = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
        if (value != null && regexDatum.IsMatch(value)) {
          // Matching text is parsed with the de-DE culture. If parsing fails, as with 31.02.2000,
          // which passes the regex, a BT_Exception with the FalschesDatumsFormat message is
          // thrown.
          DateTime dtValue = new DateTime(); if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dtValue)) { m_Bilanzstichtag_DateTime = dtValue; } else { throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat)); }
        }
      }
    }

    #endregion
    #region override void Initialize()

    /// <summary>
    /// <para>Initialisierung der Eigenschaften der Klasse BT_BarwertParameter</para>
    /// <para>Initialisiert werden die Eigenschaften</para>
    /// <para>DynamikAnwartschaft, DynamikRente, Fluktuation, Zins, FluktuationNachHeubeck und Bilanzstichtag_DateTime</para>
    /// </summary>
    public override void Initialize() {
      // The four rates go through their setters, so each 1.99 that differs from the stored value
      // is checked by BT_ST_Prozent.IsValid. The date is set directly to 1 January 2000.
      DynamikAnwartschaft = 1.99M;
      DynamikRente = 1.99M;
      Fluktuation = 1.99M;
      Zins = 1.99M;
      FluktuationNachHeubeck = false;
      Bilanzstichtag_DateTime = new System.DateTime(2000, 1, 1);
    }
    #endregion
    #endregion
  }
  #endregion
}
