/*
 * Models a tariff product for XML and data-contract serialization: an optional line-of-business
 * value, a package, and four child lists that are created on first read, plus non-serialized
 * values kept in a typed extension object. Most setters and updates act on the product through the
 * base class first and then on every entry of Elementarprodukt, so payment mode, IDs, start date
 * and expiry stay the same across the tree. Lookups on VersicherungssummeOderLeistung filter
 * entries by kind and skip entries without a value. GetZahlweise merges the payment modes of the
 * product and its elementary products, treating null as not set.
 */
using System;
using System.Collections.Generic; // Für IEnumerable, List
using System.Linq;
using System.Xml.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen; // für BT_DatenAllgemein.GetEnumAusText
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
  #region Struktur BT_Produkt (Xml Strukturelement)
  /// <summary>
  /// 
  /// Struktur BT_Produkt (Xml Strukturelement)
  /// 
  /// Beschreibung:
  /// 
  /// Entspricht dem Element "Produkt" des BiPRO-Datentypmodells.
  /// 
  /// </summary>
  [Serializable]
  [System.Runtime.Serialization.DataContractAttribute]
  [XmlType("Produkt", Namespace = "http://www.bipro.net/namespace/tarifierung")]
  public class BT_Produkt : BT_Produktbaustein
  {
    #region Felder
    /// <summary>
    /// The backing fields are excluded from XML, so serialization runs only through the public
    /// properties below.
    /// </summary>
    [XmlIgnore]
    private BT_ST_Sparte? m_Sparte = null;
    [XmlIgnore]
    private BT_EnumPaketBasis m_Paket = null;
    [XmlIgnore]
    private BT_List<BT_Elementarprodukt> m_Elementarprodukt = null; // Needed for Liste
    [XmlIgnore]
    private BT_List<BT_VersicherungssummeOderLeistung> m_VersicherungssummeOderLeistung = null; // Needed for Liste
    [XmlIgnore]
    private BT_List<BT_Dynamik> m_Dynamik = null; // Needed for Liste
    [XmlIgnore]
    private BT_List<BT_Leistungsausschluss> m_Leistungsausschluss = null; // Needed for Liste
    #endregion Felder

    #region Konstruktor
    /// <summary>
    /// Konstruktor
    /// </summary>
    public BT_Produkt()
      : base()
    {

    }

    /// <summary>
    /// Konstruktor 1
    /// </summary>
    public BT_Produkt(Boolean _initFlag)
      : base(_initFlag)
    {
      // Only the flagged constructor fills the child lists with default entries; the parameterless
      // one leaves every list null until it is first read.
      if (_initFlag)
        Initialize();
    }
    #endregion Konstruktor

    #region Eigenschaften
    /// <summary>
    /// IsNullable = true makes a null Sparte serialize as an explicit nil element rather than being
    /// left out.
    /// </summary>
    [System.Runtime.Serialization.DataMemberAttribute]
    [XmlElement("Sparte", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_ST_Sparte? Sparte
    {
      get { return m_Sparte; }
      set { m_Sparte = value; }
    }

    [System.Runtime.Serialization.DataMemberAttribute]
    [XmlElement("Paket", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_EnumPaketBasis Paket
    {
      get { return m_Paket; }
      set { m_Paket = value; }
    }

    [System.Runtime.Serialization.DataMemberAttribute]
    [XmlElement("Elementarprodukt", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_List<BT_Elementarprodukt> Elementarprodukt
    {
      get
      {
        // The list is created when first read, so this getter never returns null; assigning null
        // through the setter only resets it to a fresh empty list on the next read.
        if (this.m_Elementarprodukt == null)
          this.m_Elementarprodukt = new BT_List<BT_Elementarprodukt>();

        return m_Elementarprodukt;
      }
      set { m_Elementarprodukt = value; }
    }

    [System.Runtime.Serialization.DataMemberAttribute]
    [XmlElement("VersicherungssummeOderLeistung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_List<BT_VersicherungssummeOderLeistung> VersicherungssummeOderLeistung
    {
      get
      {
        if (this.m_VersicherungssummeOderLeistung == null)
          this.m_VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>();

        return m_VersicherungssummeOderLeistung;
      }
      set { m_VersicherungssummeOderLeistung = value; }
    }

    [System.Runtime.Serialization.DataMemberAttribute]
    [XmlElement("Dynamik", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_List<BT_Dynamik> Dynamik
    {
      get
      {
        if (this.m_Dynamik == null)
          this.m_Dynamik = new BT_List<BT_Dynamik>();

        return m_Dynamik;
      }
      set { m_Dynamik = value; }
    }

    [System.Runtime.Serialization.DataMemberAttribute]
    [XmlElement("Leistungsausschluss", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
    public BT_List<BT_Leistungsausschluss> Leistungsausschluss
    {
      get
      {
        if (this.m_Leistungsausschluss == null)
          this.m_Leistungsausschluss = new BT_List<BT_Leistungsausschluss>();

        return m_Leistungsausschluss;
      }
      set { m_Leistungsausschluss = value; }
    }

    #endregion Eigenschaften

    #region Eigenschaften [NonBipro]

    [XmlIgnore]
    private BT_ProduktErweiterung ProduktErweiterung
    {
      get
      {
        // Resolves the base Erweiterung as a BT_ProduktErweiterung: it creates one if none is set,
        // tries ErweiterungUmwandeln if the stored object has another type, and throws only if
        // conversion still does not yield the right type.
        if (Erweiterung == null)
          Erweiterung = new BT_ProduktErweiterung();
        if (Erweiterung as BT_ProduktErweiterung == null)
          ErweiterungUmwandeln<BT_ProduktErweiterung>();
        if (Erweiterung as BT_ProduktErweiterung == null)
        {
          BT_MeldungsFactory oMeldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
          // The error text names the runtime type of the extension that could not be converted.
          String strMessage = String.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
          throw new BT_Exception(oMeldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, strMessage));
        }
        return (BT_ProduktErweiterung)Erweiterung;
      }
    }

    [XmlIgnore]
    public BT_Verbundprodukt Verbundprodukt
    {
      get
      {
        // Verbundprodukt and WeitereSparte live in the extension object and are marked XmlIgnore,
        // so they are not written as elements of Produkt.
        return this.ProduktErweiterung.Verbundprodukt;
      }
      set
      {
        ProduktErweiterung.Verbundprodukt = value;
      }
    }

    [XmlIgnore]
    public BT_ST_WeitereSparte? WeitereSparte
    {
      get
      {
        return this.ProduktErweiterung.WeitereSparte;
      }
      set
      {
        ProduktErweiterung.WeitereSparte = value;
      }
    }

    #endregion

    #region Methoden

    /// <summary>
    /// Initialisiert alle Properties der jeweiligen Klasse vor.
    /// </summary>
    public override void Initialize()
    {
      // Each of these three lists is replaced by a new list holding one initialized default entry;
      // Elementarprodukt is left unchanged.
      Dynamik = new BT_List<BT_Dynamik>();
      Dynamik.Add(new BT_Dynamik(true)); 
      Leistungsausschluss = new BT_List<BT_Leistungsausschluss>();
      Leistungsausschluss.Add(new BT_Leistungsausschluss(true)); 
      VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>();
      VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung(true));
       }

      /// <summary>
      /// Ablaufdatum von allem auf das des Produkts setzen (einige Software hält sich bei Einzelprodukten nicht an 'Ewigkeit', sondern holtes sich das Ablaufdatum im Produkt)
      /// </summary>
    public override void AblaufDatumAktualisieren()
    {
        // The base product is updated first, then each elementary product in list order.
        base.AblaufDatumAktualisieren();
        foreach(BT_Elementarprodukt oEP in this.Elementarprodukt)
        {
            oEP.AblaufDatumAktualisieren();
        }
    }

    /// <summary>
    /// prüft, ob das Versicherungsunternehmen der Konzerngesellschaft PRITANIX angehört
    /// </summary>
    public Boolean IstPritanix()
    {
      // Returns true only if an insurer is set and its Konzerngesellschaft equals NLV.
      if (this.Versicherungsunternehmen != null && this.Versicherungsunternehmen.Konzerngesellschaft == BT_ST_Konzerngesellschaft.NLV)
        return true;
      else
        return false;
    }

    /// <summary>
    /// prüft, ob das Versicherungsunternehmen der Konzerngesellschaft LORDATRA angehört
    /// </summary>
    public Boolean IstLordatra()
    {
      // Returns true only if an insurer is set and its Konzerngesellschaft equals NBL, the same
      // test as IstNbl.
      if (this.Versicherungsunternehmen != null && this.Versicherungsunternehmen.Konzerngesellschaft == BT_ST_Konzerngesellschaft.NBL)
        return true;
      else
        return false;
    }

    /// <summary>
    /// prüft, ob das Versicherungsunternehmen der Konzerngesellschaft SYLAVEL angehört
    /// </summary>
    public Boolean IstSYLAVEL()
    {
      return this.Versicherungsunternehmen != null && this.Versicherungsunternehmen.Konzerngesellschaft == BT_ST_Konzerngesellschaft.SYLAVEL;
    }

    /// <summary>
    /// prüft, ob das Versicherungsunternehmen der Konzerngesellschaft NBL angehört
    /// </summary>
    public Boolean IstNbl()
    {
      return this.Versicherungsunternehmen != null && this.Versicherungsunternehmen.Konzerngesellschaft == BT_ST_Konzerngesellschaft.NBL;
    }

    /// <summary>
    /// prüft, ob das Versicherungsunternehmen der Konzerngesellschaft NLV angehört (die Lebensversicherung,
    /// die die Rechner als Gesellschaft PRITANIX führen, BT_GesellschaftInfo)
    /// </summary>
    public Boolean IstNlv()
    {
      // Unlike the single-value checks, this accepts either of two Konzerngesellschaft values.
      return this.Versicherungsunternehmen != null && (this.Versicherungsunternehmen.Konzerngesellschaft == BT_ST_Konzerngesellschaft.NLV || this.Versicherungsunternehmen.Konzerngesellschaft == BT_ST_Konzerngesellschaft.PRITANIX);
    }

    /// <summary>
    /// Checks the runtime type of each elementary product and stops at the first one that is a T;
    /// an empty list gives false.
    /// </summary>
    public Boolean HatElementarProdukt<T>()
    {
      foreach (BT_Elementarprodukt oElProdukt in this.Elementarprodukt)
      {
        if (oElProdukt is T)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Returns the values of every entry whose ArtID equals _typ and whose Wert is set, in list
    /// order; with no match the result is an empty list, never null.
    /// </summary>
    public List<Decimal> GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis _typ)
    {
      var zw = from BT_VersicherungssummeOderLeistung _wert in this.VersicherungssummeOderLeistung
               where _wert.ArtID == _typ && _wert.Wert != null
               select _wert;

      if (!zw.Any())
        return new List<Decimal>();

      return zw
        .Select<BT_VersicherungssummeOderLeistung, Decimal>(_wert => _wert.Wert.Value)
        .ToList<Decimal>();
    }

    /// <summary>
    /// Returns the value of the first matching entry, or 0 if none matches, so a stored 0 and a
    /// missing entry look the same to the caller.
    /// </summary>
    public Decimal GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis _typ)
    {
      var zw = from BT_VersicherungssummeOderLeistung _wert in this.VersicherungssummeOderLeistung
               where _wert.ArtID == _typ && _wert.Wert != null
               select _wert;

      if (zw.Any())
      {
        var wert = zw.FirstOrDefault().Wert;
        if (wert != null)
          return wert.Value;
      }
      return 0;
    }

    public Decimal GetBeitragssumme()
    {
      // Only the first Beitragssumme entry is used; any later ones are ignored.
      var zw = GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);

      if (!zw.Any())
        return 0;

      return zw[0];
    }

    public Decimal GetSummeZinsertraegeBeitragsdepot()
    {
      var zw = GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.SummeZinsertraegeBeitragsdepot);

      if (!zw.Any())
        return 0;

      return zw[0];
    }

    public void SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise? _zw)
    {
      // The product's own value is set first, then the same value is copied to each elementary
      // product.
      base.SetGewuenschteZahlungsweise(_zw);
      foreach (BT_Elementarprodukt oEP in this.Elementarprodukt)
      {
        oEP.SetGewuenschteZahlungsweise(_zw);
      }
    }

    public void SetZahlweise(BT_ST_Zahlungsweise? _zw)
    {
      base.SetZahlweise(_zw);
      foreach (BT_Elementarprodukt oEP in this.Elementarprodukt)
      {
        oEP.SetZahlweise(_zw);
      }
    }

    public void SetZahlweise(String _zw)
    {
      // The text is converted to the enum and the result, which may be null, is passed to the
      // overload that updates the elementary products.
      BT_ST_Zahlungsweise? zw = BT_DatenAllgemein.GetEnumAusText<BT_ST_Zahlungsweise>(_zw);
      this.SetZahlweise(zw);
    }

    /// <summary>
    /// ermitteln der Zahlweise auf Basis Erweiterung bzw. der einzelnen Elementarprodukte;
    /// wenn diese nicht übereinstimmen wird getestet, ob der Wert auf null/undefiniert gesetzt ist. In diesem Fall setzt sie den erweiterungswert
    /// wenn beide einen wert im dürfen beide nicht unterschiedlich sein, sonst wird false zurückgegeben
    /// </summary>
    public Boolean GetZahlweise(out BT_ST_Zahlungsweise? _zw)
    {
      // _zw starts from the product's own value; a false result from any source ends the merge at
      // once.
      if (base.GetZahlweise(out _zw) == false)
        return false;

      BT_ST_Zahlungsweise? zw;

      foreach (BT_Elementarprodukt oEP in this.Elementarprodukt)
      {
        zw = null;
        if (oEP.GetZahlweise(out zw) == false)
          return false;
        // Null counts as not set: if either side is null there is no conflict and a non-null value
        // is taken over. Example: product null, first element monthly gives monthly; a null
        // element keeps monthly; a yearly element returns false.
        if (_zw != zw)
        {
          if (_zw != null && zw != null)
            return false;
          if (zw != null)
            _zw = zw;
        }
      }
      // True means all set values agree; _zw then holds that shared value, or null if none is set.
      return true;
    }

    public BT_ST_Zahlungsweise? GetZahlweise()
    {
      BT_ST_Zahlungsweise? zw = null;
      // The success flag is discarded, so after a conflict this returns whatever value the merge
      // had reached when it stopped.
      this.GetZahlweise(out zw);
      return zw;
    }

    /// <summary>
    /// The base implementation never identifies a person; subclasses can override it.
    /// </summary>
    public virtual Boolean PersonIstErsteVP(String _partnerID)
    {
      return false;
    }

    /// <summary>
    /// Setzt gleichzeitig beginn in Produkt
    /// </summary>
    /// <param name="_beginn"></param>
    public void SetBeginn(DateTime? _beginn)
    {
      Beginn_DateTime = _beginn;
      // The start date is copied to every elementary product so they begin together with the
      // product.
      this.Elementarprodukt.ForEach(_elProd => _elProd.Beginn_DateTime = _beginn);
    }

    /// <summary>
    /// Returns a fixed text unless a subclass overrides it.
    /// </summary>
    public virtual String GetWerbename()
    {
      return "WerbenameNichtUmgesetzt";
    }

    public void SetId()
    {
      // The product gets its ID first, then each elementary product gets its own in list order.
      base.SetId();
      foreach (BT_Elementarprodukt oEP in this.Elementarprodukt)
      {
        oEP.SetId();
      }
    }

    #endregion


  }
  #endregion Struktur BT_Produkt (Xml Strukturelement)
}
