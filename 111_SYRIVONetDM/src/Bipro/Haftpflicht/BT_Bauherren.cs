namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  using System;
  using System.Xml;
  using System.Xml.Serialization;
  using System.Text.RegularExpressions;
  using System.Runtime.Serialization;

  using SYRIVO.Net.Global;
  using SYRIVO.Net.Global.Serialisierung;
  using SYRIVO.Net.Global.Meldung;
  using SYRIVO.Net.DM.Basis;
  using SYRIVO.Net.DM.Properties;
  using Datentyp = SYRIVO.Net.DM.Bipro.Datentypen;

/// <summary>
/// 24.03.2010 10:24:25	</summary>
/// <remarks>15.03.2010 17:40:34	</remarks>
  [Serializable()]
  [DataContract()]
  [XmlType(TypeName = "Bauherren", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_Bauherren: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
  {
    #region Datenfelder
    //--- Datenfelder -------------------------
    [XmlIgnore()]
    private System.Nullable<DateTime> m_Fertigstellung_DateTime = null;
    [XmlIgnore()]
    private String m_ArtEigenleistung;
    [XmlIgnore()]
    private BT_Wagnisanschrift m_Wagnisanschrift = null;
    #endregion
    #region Properties
    //--- Properties --------------------------
    /// <summary>
    /// Gets or sets the Fertigstellung_DateTime.
    /// </summary>
    /// <value>The Fertigstellung_DateTime.</value>
    [XmlIgnore()]
    public DateTime? Fertigstellung_DateTime { get { return m_Fertigstellung_DateTime; }
      set { m_Fertigstellung_DateTime = value; }
    }

    /// <summary>
    /// Gets or sets the Std_Fertigstellung Anzeigeproperty
    /// </summary>
    /// <value>The Fertigstellung im Format yyyy-MM-dd.</value>
    [DataMember()]
    [XmlElement(ElementName = "Fertigstellung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public string Fertigstellung
    {
      get
      {
        // A null date returns null so the element is left out of the XML, as IsNullable = false
        // asks, rather than written empty.
        if (m_Fertigstellung_DateTime == null)
          return null;
        else
          return m_Fertigstellung_DateTime.Value.ToString("yyyy-MM-dd");
      }
      set
      {
        // A null value leaves the stored date as it is; only non-null strings are checked and
        // parsed.
        if (value != null)
        {
          BT_Exception meldung;
          // The format check runs before parsing, so a string rejected by BT_ST_Datum throws its
          // own message and never reaches TryParse.
          if (!Datentyp.BT_ST_Datum.IsValid(value,out meldung))
            throw meldung;

          DateTime dateTime = DateTime.MinValue;
          // A string that passes the format check but still cannot be parsed raises the
          // date-format message instead.
          if (DateTime.TryParse(value, out dateTime))
            m_Fertigstellung_DateTime = dateTime;
          else
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
        }
      }
    }

    /// <summary>
    /// Gets or sets the Std_Fertigstellung Anzeigeproperty
    /// </summary>
    /// <remarks>Das Property ist nur für .Net und wird nicht als Datamember gemappt</remarks>
    /// <value>The Fertigstellung im Format dd.MM.yyyy.</value>
    [XmlIgnore()]
    public string Fertigstellung_Datum
    {
      get
      {
        // This is the display form for .Net only, e.g. 1 March 2010 reads "01.03.2010"; it shares
        // the same stored date as Fertigstellung.
        if (m_Fertigstellung_DateTime == null)
          return null;
        else
          return m_Fertigstellung_DateTime.Value.ToString("dd.MM.yyyy");
      }
      set
      {
        Regex regEx = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
        if (value != null && regEx.IsMatch(value))
        {
          DateTime dateTime = DateTime.MinValue;
          if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dateTime))
            m_Fertigstellung_DateTime = dateTime;
          else
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
        }
      }
    }

    /// <summary>
    /// Gets or sets the ArtEigenleistung.
    /// </summary>
    /// <value>The ArtEigenleistung.</value>
    [DataMember()]
    [XmlElement(ElementName = "ArtEigenleistung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    [BT_Valid(MaxLaenge = "80", MinLaenge = "0")]
    public String ArtEigenleistung
    {
      get { return m_ArtEigenleistung; }
      set
      {
        // Validation only runs when the value changes, so assigning the current value again never
        // throws.
        if (m_ArtEigenleistung != value)
        {
          // Null skips the length check and clears the field.
          if (value != null)
          {
            BT_Exception meldung;
            // BT_ST_Text080 enforces the same 0 to 80 character range that BT_Valid declares on
            // this property.
            if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text080.IsValid(value, out meldung))
              throw meldung;
          }
        }
        m_ArtEigenleistung = value;
      }
    }


    /// <summary>
    /// Gets or sets the Wagnisanschrift.
    /// </summary>
    /// <value>The Wagnisanschrift.</value>
    [DataMember()]
    [XmlElement(ElementName = "Wagnisanschrift", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_Wagnisanschrift Wagnisanschrift { get { return m_Wagnisanschrift; } set { m_Wagnisanschrift = value; } }



    #endregion

    #region Konstruktoren
    //--- Konstruktoren -----------------------
    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Bauherren"/> Klasse.
    /// </summary>
    public BT_Bauherren():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Bauherren"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_Bauherren(bool _initFlag)
      : base(_initFlag)
    {
      // Initialize runs after the base constructor has finished, so this class's sample values are
      // set last and are not overwritten by base setup.
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_Bauherren"/> on Demand.
    /// </summary>
    public override void Initialize()
    {
      // Sample values for tests; the Wagnisanschrift is built with the init flag so it fills
      // itself with sample data too.
      Fertigstellung_DateTime = new DateTime(2000, 01, 01);
      ArtEigenleistung = @"Test";
      Wagnisanschrift = new BT_Wagnisanschrift(true);

    }
    #endregion
    #endregion
  }
}
