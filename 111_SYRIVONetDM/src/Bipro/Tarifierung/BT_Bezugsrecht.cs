/*
 * Holds the beneficiary-right data for a contract, serialized to XML and as a data contract under
 * the tarifierung namespace. The plain fields are read and written directly. Individualabzug is
 * checked by BT_ST_Text255 before it is stored. Four XmlIgnore properties are not kept on this
 * object but in an extension object held in the inherited Erweiterung. The private
 * BezugsrechtErweiterung accessor creates or converts that extension on first use. Constructing
 * with true fills in sample defaults through Initialize.
 */
using System;

using System.Xml.Serialization;
using System.Runtime.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;


using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
  /// <summary>
  /// Enthält Angaben zum Bezugsrecht im Leistungsfall.
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlType(TypeName = "Bezugsrecht", Namespace = "http://www.bipro.net/namespace/tarifierung")]
  public class BT_Bezugsrecht : BT_Objekt
  {
    #region private Felder

    [XmlIgnore]
    private BT_ST_Leistungsfall? m_Leistungsfall;
    [XmlIgnore]
    private Boolean? m_UnwiderruflichesBezugsrecht;
    [XmlIgnore]
    private BT_ST_Bezugsrecht? m_IndexBerechtigter;
    [XmlIgnore]
    private String m_Individualabzug;
    /// <summary>
    /// Set from the outside or by Initialize; nothing in this class creates it on demand, so it
    /// stays null after the parameterless constructor.
    /// </summary>
    [XmlIgnore]
    private BT_Bezugsberechtigter m_Bezugsberechtigter;

    #endregion
    #region public Properties

    #region properties für Datenaustausch

    /// <summary>
    /// Mit dem Tod der versicherten Person tritt der Versicherungsfall ein, das Bezugsrecht ist gegeben.
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Leistungsfall", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_ST_Leistungsfall? Leistungsfall
    {
      get { return m_Leistungsfall; }
      set { m_Leistungsfall = value; }
    }

    /// <summary>
    /// Anzeiger für ein unwiderrufliches Bezugsrecht
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "UnwiderruflichesBezugsrecht", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public Boolean? UnwiderruflichesBezugsrecht
    {
      get { return m_UnwiderruflichesBezugsrecht; }
      set { m_UnwiderruflichesBezugsrecht = value; }
    }

    /// <summary>
    /// Index der Bezugsberechtigten (z.B. Hauptzugriffsrecht, 2. Zugriffsrecht)
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "IndexBerechtigter", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_ST_Bezugsrecht? IndexBerechtigter
    {
      get { return m_IndexBerechtigter; }
      set { m_IndexBerechtigter = value; }
    }

    /// <summary>
    /// Individualabzug für Bezugsberechtigten
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Individualabzug", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
    public String Individualabzug
    {
      get { return m_Individualabzug; }
      set
      {
        // The check is skipped when the value is unchanged or null, so null can always be stored,
        // and re-assigning the current value never throws.
        if (m_Individualabzug != value && value != null)
        {
          BT_Exception exception;
          // If validation fails, the exception is thrown before the assignment below, so the
          // previous value stays in place.
          if (!BT_ST_Text255.IsValid(value, out exception))
            throw exception;
        }
        m_Individualabzug = value;
      }
    }

    /// <summary>
    /// Bezugsberechtigter.
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Bezugsberechtigter", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_Bezugsberechtigter Bezugsberechtigter
    {
      get { return m_Bezugsberechtigter; }
      set { m_Bezugsberechtigter = value; }
    }

    #endregion
    #region selbst definierte BT2Dia Properties

    #region Object ZENDELIO

    /// <summary>
    /// Single entry point used by AGAnteil, BezugsrechtBav, Sterbegeldberechtigt and
    /// VersichertePersonLeistungsfall, so each of them reads and writes the same extension
    /// instance.
    /// </summary>
    [XmlIgnore]
    private BT_BezugsrechtErweiterung BezugsrechtErweiterung
    {
      get
      {
        // Lazy creation means even a read of an extension-backed property on a fresh object leaves
        // a new extension in Erweiterung.
        if (Erweiterung == null)
          Erweiterung = new BT_BezugsrechtErweiterung();

        BT_BezugsrechtErweiterung bezugsrechtErweiterung = Erweiterung as BT_BezugsrechtErweiterung;
        if (bezugsrechtErweiterung == null)
        {
          // Reached when Erweiterung holds an extension of a different type; the conversion is
          // asked for this class's extension type instead.
          bezugsrechtErweiterung = ErweiterungUmwandeln<BT_BezugsrechtErweiterung>();
        }

        // Only a null conversion result leads here; the message is built from the runtime type
        // name of whatever Erweiterung holds at this point.
        if (bezugsrechtErweiterung == null)
        {
          BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
          String satz = String.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
          throw new BT_Exception(factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, satz));
        }
        return bezugsrechtErweiterung;
      }
    }

    /// <summary>
    /// Zugriffsrecht auf den AG-Anteil einer Direktversicherung 
    /// </summary>
    [XmlIgnore]
    public Boolean? AGAnteil
    {
      // A getter here can have a side effect: it may create or convert the extension through
      // BezugsrechtErweiterung, and it can throw if conversion fails.
      get { return BezugsrechtErweiterung.AGAnteil; }
      set { BezugsrechtErweiterung.AGAnteil = value;                           }
    }
    /// <summary>
    /// Art der BAV
    /// </summary>
    [XmlIgnore]
    public BT_ST_BezugsrechtBav? BezugsrechtBav
    {
      get { return BezugsrechtErweiterung.BezugsrechtBav; }
      set { BezugsrechtErweiterung.BezugsrechtBav = value;                           }
    }
    /// <summary>
    /// Zugriffsrecht bei BU: Kann der Bezugsberechtigte eine Sterbegeldberechtigung erwirken?
    /// </summary>
    [XmlIgnore]
    public Boolean? Sterbegeldberechtigt
    {
      get { return BezugsrechtErweiterung.Sterbegeldberechtigt; }
      set { BezugsrechtErweiterung.Sterbegeldberechtigt = value;                           }
    }
    /// <summary>
    /// Die versicherte Person, für die der Bezugsberechtige einen Anspruch hat
    /// </summary>
    [XmlIgnore]
    public BT_VersichertePersonLeistungsfall VersichertePersonLeistungsfall
    {
      // Unlike the other three, this delegates a reference, so the caller and the extension share
      // the same BT_VersichertePersonLeistungsfall object.
      get { return BezugsrechtErweiterung.VersichertePersonLeistungsfall; }
      set { BezugsrechtErweiterung.VersichertePersonLeistungsfall = value;                           }
    }

    #endregion

    #endregion
    #endregion
    #region Konstruktoren

    /// <summary>
    /// Konstruktor ohne Initialisierung.
    /// </summary>
    public BT_Bezugsrecht() { }
    /// <summary>
    /// Konstruktor mit optionaler Initialisierung.
    /// </summary>
    /// <param name="_initFlag">Objekt mit Defaultwerten initialisieren.</param>
    public BT_Bezugsrecht(Boolean _initFlag) : base(_initFlag)
    {
      // The base constructor runs first with the same flag; Initialize only runs here when the
      // flag is true, so the parameterless form leaves every field unset.
      if (_initFlag)
        Initialize();
    }

    #endregion
    #region Default-Daten

    /// <summary>
    /// Initialisiert dieses Objekt mit Default-Daten.
    /// </summary>
    public override void Initialize()
    {
      UnwiderruflichesBezugsrecht = false;
      // Goes through the property setter, so this default is also checked against the
      // 255-character text rule.
      Individualabzug = "Test";
      // Constructing with true calls the beneficiary's own Initialize, which sets nothing, so only
      // its base-class defaults apply.
      Bezugsberechtigter = new BT_Bezugsberechtigter(true);
    }

    #endregion
  }
}
