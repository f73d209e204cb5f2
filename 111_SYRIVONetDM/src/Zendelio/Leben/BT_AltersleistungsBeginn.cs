/*
 * Holds the start of an old-age benefit as a type code, a date and an age for XML and
 * data-contract serialization. The date is kept in one nullable DateTime field and shown three
 * ways: Termin_DateTime gives it directly, Termin gives ISO text for the XML element, and
 * Termin_Datum gives German dd.MM.yyyy text. All three read and write the same field, so a date
 * set through one view is seen through the others.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben {
  #region Klasse

  [SerializableAttribute()]
  [System.Runtime.Serialization.DataContractAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(TypeName = "AltersleistungsBeginn", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
  public class BT_AltersleistungsBeginn : Bipro.Allgemein.BT_Objekt {
    #region private Felder

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private BT_ST_VorgabeRentenbeginn? m_ArtID;
    /// <summary>
    /// Single store behind Termin, Termin_Datum and Termin_DateTime; null means no date is set.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private DateTime? m_Termin_DateTime;
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    private Bipro.Tarifierung.BT_Dauer m_Alter;

    #endregion
    #region Konstruktoren

    /// <summary>
    /// Konstruktor, der IMMER ein Objekt ohne Initialisierung der Eigenschaften zurück liefert
    /// </summary> 
    public BT_AltersleistungsBeginn() {
    }
    /// <summary>
    /// Konstruktor mit Initialisierung der Eigenschaften
    /// </summary>
    /// <param name="_initFlag">Mit/ohne  Initialisierung</param>
    public BT_AltersleistungsBeginn(bool _initFlag)
      : base(_initFlag) {
      // Initialize is virtual and runs only when the flag is true, after the base constructor has
      // finished; the parameterless constructor leaves these fields null.
      if (_initFlag) { Initialize(); }
    }

    #endregion
    #region public

    #region Eigenschaft ArtID

    /// <summary>
    /// <para>Beschreibung der Eigenschaft ArtID</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "ArtID", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    public BT_ST_VorgabeRentenbeginn? ArtID {
      // IsNullable is true, so XmlSerializer writes a null ArtID as an element marked nil instead
      // of leaving it out.
      get { return m_ArtID; }
      set { m_ArtID = value; }
    }

    #endregion
    #region Eigenschaft Termin

    [System.Xml.Serialization.XmlIgnore]
    public DateTime? Termin_DateTime {
      get { return m_Termin_DateTime; }
      set { m_Termin_DateTime = value; }
    }

    /// <summary>
    /// <para>Beschreibung der Eigenschaft Termin</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Termin", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    public string Termin {
      // Formats with yyyy-MM-dd, so a stored 1 January 2000 gives 2000-01-01; with no date it
      // returns null, and because IsNullable is false the Termin element is then omitted.
      get {
        if (m_Termin_DateTime.HasValue) {
          DateTime dt = m_Termin_DateTime.Value;
          return m_Termin_DateTime.Value.ToString("yyyy-MM-dd");
        }
        else { return null; }
      }
      // A null value returns without change, so the date cannot be cleared here. Other text must
      // pass BT_ST_Datum.IsValid, whose exception is thrown as is, and then DateTime.TryParse
      // under the current culture; a parse failure raises a BT_Exception with the
      // FalschesDatumsFormat message.
      set {
        if (value != null) {
          Global.Meldung.BT_Exception ex = null;
          if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out ex)) { throw ex; }
          DateTime dtValue = new DateTime();
          if (DateTime.TryParse(value, out dtValue)) { m_Termin_DateTime = dtValue; } else { throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat)); }
        }
      }
    }

    /// <summary>
    /// <para>Beschreibung der Eigenschaft Termin</para>
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public string Termin_Datum {
      // Same field as dd.MM.yyyy text, e.g. 1 January 2000 gives 01.01.2000.
      get {
        if (m_Termin_DateTime.HasValue) {
          DateTime dt = m_Termin_DateTime.Value;
          return m_Termin_DateTime.Value.ToString("dd.MM.yyyy");
        }
        else { return null; }
      }
      set {
        // Day and month may have one or two digits, and any single character may separate the
        // parts; IsMatch is not anchored, so 1.1.2000 and 31.12.2024 both pass and TryParse
        // decides the rest.
        System.Text.RegularExpressions.Regex regexDatum = new System.Text.RegularExpressions.Regex(@"[0-3]?[0-9].[0-1]?[0-9].\d{4}");
        // Text that does not match is raised as a FalschesDatumsFormat error; a null value is
        // ignored. TryParse reads the text with the German culture.
        if (value == null) { return; }
        DateTime dtValue = new DateTime();
        if (regexDatum.IsMatch(value) && DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dtValue)) { m_Termin_DateTime = dtValue; }
        else { throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat)); }
      }
    }

    #endregion
    #region Eigenschaft Alter

    /// <summary>
    /// <para>Beschreibung der Eigenschaft Alter</para>
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute()]
    [System.Xml.Serialization.XmlElementAttribute(ElementName = "Alter", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
    [BT_NichtOeffentlich()]
    public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer Alter {
      get { return m_Alter; }
      set { m_Alter = value; }
    }

    #endregion
    #region override void Initialize()

    /// <summary>
    /// <para>Initialisierung der Eigenschaften der Klasse BT_AltersleistungsBeginn</para>
    /// <para>Initialisiert werden die Eigenschaften</para>
    /// <para>Termin_DateTime und Alter</para>
    /// </summary>
    public override void Initialize() {
      // Sets the date through Termin_DateTime, which skips the text checks. Alter gets a new
      // BT_Dauer built with its own init flag.
      Termin_DateTime = new System.DateTime(2000, 1, 1);
      Alter = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer(true);
    }
    #endregion
    #endregion
  }
  #endregion
}
