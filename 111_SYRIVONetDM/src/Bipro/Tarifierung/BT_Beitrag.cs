using System;
using System.Linq;
using System.Globalization;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
  /// <summary>
  /// Basis des Beitrags zu einem Produkt.
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlType(TypeName = "Beitrag", Namespace = "http://www.bipro.net/namespace/tarifierung")]
  public class BT_Beitrag : BT_Objekt, IBT_ObjektMitDauer
  {

    #region private Felder

    [XmlIgnore]
    private BT_EnumBeitragBasis m_ArtID;
    [XmlIgnore]
    private Decimal? m_Betrag;
    [XmlIgnore]
    private BT_ST_Waehrungsschluessel? m_Waehrung;
    [XmlIgnore]
    private BT_ST_Zahlungsweise? m_Zahlungsweise;
    [XmlIgnore]
    private Decimal? m_Prozentsatz;
    [XmlIgnore]
    private BT_Zeitraum m_Erhebung;
    [XmlIgnore]
    private BT_List<BT_Steuer> m_Steuer;
    [XmlIgnore]
    private BT_Dauer m_Dauer;

    #endregion
    #region public Properties

    #region properties für Datenaustausch

    /// <summary>
    /// Art des Beitrags.
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_EnumBeitragBasis ArtID
    {
      get { return m_ArtID; }
      set { m_ArtID = value; }
    }

    /// <summary>
    /// Höhe der Beitrags in €.
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Betrag", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")] // xsd:totalDigits = 12 ! xsd:fractionDigits = 2
    public Decimal? Betrag
    {
      get { return m_Betrag; }
      set
      {
        if (m_Betrag != value)
        {
          if (value != null)
          {
            // Betrag is range-checked only when it actually changes and is non-null, so assigning
            // null or the same value never throws.
            BT_Exception exception;
            // An invalid amount throws and leaves the previous Betrag untouched, because the field
            // is assigned only after the check passes.
            if (!BT_ST_Betrag.IsValid(value, out exception))
              throw exception;
          }
          m_Betrag = value;
        }
      }
    }

    /// <summary>
    /// Währung des Beitrags.
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Waehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_ST_Waehrungsschluessel? Waehrung
    {
      get { return m_Waehrung; }
      set { m_Waehrung = value; }
    }

    /// <summary>
    /// Grundlage für den angegebenen Beitragswert.
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Zahlungsweise", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_ST_Zahlungsweise? Zahlungsweise
    {
      get { return m_Zahlungsweise; }
      set { m_Zahlungsweise = value; }
    }

    /// <summary>
    /// Prozentsatz der Beitragserhebung.
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Prozentsatz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    [BT_Valid(MinWert = "0")] // xsd:fractionDigits = 2
    public Decimal? Prozentsatz
    {
      get { return m_Prozentsatz; }
      set
      {
        if (m_Prozentsatz != value)
        {
          if (value != null)
          {
            BT_Exception exception;
            // Prozentsatz follows the same rule as Betrag: null clears it without a check, and an
            // invalid value throws before the field changes.
            if (!BT_ST_Prozent.IsValid(value, out exception))
              throw exception;
          }
          m_Prozentsatz = value;
        }
      }
    }

    /// <summary>
    /// Dauer der Beitragserhebung.
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Erhebung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_Zeitraum Erhebung
    {
      get { return m_Erhebung; }
      set { m_Erhebung = value; }
    }

    /// <summary>
    /// Steuern
    /// (derzeit nicht im xsd)
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Steuer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_List<BT_Steuer> Steuer
    {
      get
      {
        // The tax list is created on first read, so callers can Add to Steuer without a null
        // check, and even a read leaves a non-null list behind.
        if (m_Steuer == null)
          m_Steuer = new BT_List<BT_Steuer>();
        return m_Steuer;
      }
      set { m_Steuer = value; }
    }

    /// <summary>
    /// Laufzeit und Beitragszahlungsdauer.
    /// </summary>
    [DataMember()]
    [XmlElement(ElementName = "Dauer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_Dauer Dauer
    {
      get { return m_Dauer; }
      set { m_Dauer = value; }
    }

    #endregion
    #region selbst definierte BT2Dia Properties

    #region Object ZENDELIO

    /// <summary>
    /// Interne ID (Erweiterung ZENDELIO)
    /// </summary>
    [XmlIgnore]
    [BT_Valid(MinLaenge = "1")]
    public String ObjektID
    {
      get { return BeitragErweiterung.ObjektID; }
      set { BeitragErweiterung.ObjektID = value;                       }
    }
    [XmlIgnore]
    private BT_BeitragErweiterung BeitragErweiterung
    {
      // Makes sure Erweiterung holds a BT_BeitragErweiterung: it creates one when missing and
      // replaces an extension of another type with a clone converted to this type.
      get
      {
        if (Erweiterung == null)
          Erweiterung = new BT_BeitragErweiterung();

        BT_BeitragErweiterung beitragErweiterung = Erweiterung as BT_BeitragErweiterung;
        if (beitragErweiterung == null)
        {
          beitragErweiterung = ErweiterungUmwandeln<BT_BeitragErweiterung>();
        }

        // This throws only if the clone conversion yields null; the error message uses the type
        // name of the stored extension, which a failed conversion leaves in place.
        if (beitragErweiterung == null)
        {
          BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
          String satz = String.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
          throw new BT_Exception(factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, satz));
        }
        return beitragErweiterung;
      }
    }

    #endregion

    #endregion
    #endregion
    #region Konstruktoren

    /// <summary>
    /// Konstruktor ohne Initialisierung.
    /// </summary>
    public BT_Beitrag() { }
    /// <summary>
    /// Konstruktor mit optionaler Initialisierung.
    /// </summary>
    /// <param name="_initFlag">Objekt mit Defaultwerten initialisieren.</param>
    public BT_Beitrag(Boolean _initFlag) : base(_initFlag)
    {
      // Initialize runs after the base constructor, so the defaults set here overwrite whatever
      // the base initialization produced.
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
      // The default values pass the Betrag and Prozentsatz checks, because Initialize runs them
      // through the same property setters.
      Betrag = 1.99m;
      Prozentsatz = 1.99m;
      Dauer = new BT_Dauer(true);
      Erhebung = new BT_Zeitraum(true);
      Steuer = new BT_List<BT_Steuer>();
      Steuer.Add(new BT_Steuer(true));
    }

    #endregion
    #region eigene Funktionen

    /// <summary>
    /// Versucht "_s" nach Decimal zu konvertieren.
    /// Bei Erfolg wird das Decimal in Betrag abgelegt.
    /// Bei einer Fehlkonvertierung wird Betrag = null gesetzt.
    /// </summary>
    public void SetBetrag(String _s)
    {
      Decimal betrag;
      // With neither '.' nor ',' in the text, info stays null and TryParse uses the current
      // culture.
      CultureInfo info = null;
      // The separator decides the culture: "12.50" is read as en-US and "12,50" as de-DE, and both
      // give 12.50. A string that contains both separators is read as en-US.
      if (_s.Contains("."))
      // Englische Notation verwenden
        info = CultureInfo.CreateSpecificCulture("en-US");
      // Deutsche Notation verwenden
      else if (_s.Contains(","))
        info = CultureInfo.CreateSpecificCulture("de-DE");

      // AllowDecimalPoint permits no sign, thousands separators or spaces, so "-5" or "1.000,00"
      // sets Betrag to null. A parsed value out of range still throws from the Betrag setter.
      if (Decimal.TryParse(_s, NumberStyles.AllowDecimalPoint, info, out betrag))
        Betrag = betrag;
      else
        Betrag = null;
    }
    /// <summary>
    /// Setzt Zahlungsweise als enum anhand der Anzahl der Zahlungen und der Zahlungsperiode.
    /// </summary>
    /// <param name="_zahlweise">Die Form ist: 
    ///   AnzahlZahlungen +  'p' + Zahlungsperiode,
    ///   Zahlungsperiode gibt an,in welchen Monatsabständen die Zahlung erfolgt.
    ///   zB. 12p1 = 12 Zahlungen in monatlichen Abständen
    ///       1p12 = 1 Zahlung in jährlichen Abständen  
    ///   Zum setzen von einmaliger Zahlung.
    ///   zB. 0p0</param>
    public void SetZahlweise(String _zahlweise)
    {
      // A null or empty code leaves Zahlungsweise unchanged instead of clearing it.
      if (String.IsNullOrEmpty(_zahlweise))
        return;
      // Only the leading count of payments is read and the period after 'p' is ignored. Codes
      // starting with 3, 5 to 9 or any other character leave Zahlungsweise unchanged.
      if (_zahlweise[0] == '0')
        Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
      else if (_zahlweise[0] == '2')
        Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2;
      else if (_zahlweise[0] == '4')
        Zahlungsweise = BT_ST_Zahlungsweise.Vierteljaehrlich_4;
      else if (_zahlweise[0] == '1')
      {
        // The "12" prefix has to be tested before the plain '1', otherwise "12p1" would be classed
        // as yearly.
        if (_zahlweise.StartsWith("12"))
          Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
        else
          Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
      }
    }

    /// <summary>
    /// Berechnet Monatsbeitrag. 
    /// Gibt null zurück, wenn Zahlungsweise oder Betrag !HasValue. 
    /// </summary>
    /// <returns>Monatsbeitrag</returns>
    public Decimal? GetBetragProMonat()
    {
      // Einmalig and any other payment mode fall out of the switch and return null, just like a
      // missing Zahlungsweise or Betrag.
      if (Zahlungsweise != null && Betrag != null)
      {
        switch (Zahlungsweise.Value)
        {
          case BT_ST_Zahlungsweise.Monatlich_8:
            return Betrag;
          case BT_ST_Zahlungsweise.Jaehrlich_1:
            // Each result is the yearly total divided by 12 and rounded to 2 places with banker's
            // rounding, the default of Math.Round. For example, 100 quarterly gives 100*4/12 =
            // 33.33, and 100 yearly gives 8.33.
            return Math.Round(Betrag.Value / 12, 2);
          case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
            return Math.Round(Betrag.Value * 4 / 12, 2);
          case BT_ST_Zahlungsweise.Halbjaehrlich_2:
            return Math.Round(Betrag.Value * 2 / 12, 2);
        }
      }
      return null;
    }

    /// <summary>
    /// Berechnet Beitrag in Promille aus Prozent.
    /// </summary>
    [XmlIgnore]
    public Decimal? Promillesatz
    {
      // Converts between the two scales: a Prozentsatz of 2.5 gives a Promillesatz of 0.25, and
      // setting a Promillesatz of 0.25 stores 2.5. Null passes through as null in both directions.
      get { return Prozentsatz * 0.1m; }
      set { Prozentsatz = value * 10; }
    }

    /// <summary>
    /// Setzt LaufzeitJahre und LaufzeitMonate im Objekt BT_Dauer.
    /// </summary>
    /// <param name="_jahre">Anzahl der Jahre</param>
    /// <param name="_monate">Anzahl der Monate</param>
    public void SetDauer(Int32? _jahre, Int32? _monate = null)
    {
      // An existing Dauer is overwritten, even with nulls. A new Dauer is created only when at
      // least one of the two values is given.
      if (Dauer != null)
      {
        Dauer.LaufzeitJahre = _jahre;
        Dauer.LaufzeitMonate = _monate;
      }
      else if (_jahre != null || _monate != null)
        Dauer = new BT_Dauer() { LaufzeitJahre = _jahre, LaufzeitMonate = _monate };
    }
    // Interface IBT_ObjektMitDauer
    /// <summary>
    /// Liefert Von_DateTime aus Erhebung
    /// </summary>
    [XmlIgnore]
    public DateTime? Beginn_DateTime
    {
      get
      {
        if (Erhebung != null)
          return Erhebung.Von_DateTime;
        else
          return null;
      }
      set
      {
        // Setting a date creates Erhebung on demand, but setting null never creates it. With
        // Erhebung missing, the getter returns null.
        if (value != null && Erhebung == null)
          Erhebung = new BT_Zeitraum();
        if (Erhebung != null)
          Erhebung.Von_DateTime = value;
      }
    }
    /// <summary>
    /// Liefert Bis_DateTime aus Erhebung
    /// </summary>
    [XmlIgnore]
    public DateTime? Ablauf_DateTime
    {
      get
      {
        if (Erhebung != null)
          return Erhebung.Bis_DateTime;
        else
          return null;
      }
      set
      {
        // Behaves like Beginn_DateTime, but for the Bis end of Erhebung.
        if (value != null && Erhebung == null)
          Erhebung = new BT_Zeitraum();
        if (Erhebung != null)
          Erhebung.Bis_DateTime = value;
      }
    }

    #endregion
  }
}
