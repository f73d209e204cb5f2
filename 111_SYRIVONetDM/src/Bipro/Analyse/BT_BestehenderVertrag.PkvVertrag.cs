/*
 * Defines three serializable contract types that derive from shared base types and keep their data
 * in private fields, exposed through properties that carry the DataContract and XmlSerializer
 * element names. The PKV contract validates each monetary amount when it is assigned and keeps a
 * lazily created list of tariff entries keyed by ArtID. Its helper methods find, create, update or
 * remove the first entry with a given key, so every per-key value (daily rate, start week, monthly
 * pension) lives on that one entry. SetBeitrag turns the monthly amounts into a single
 * total-contribution entry in the inherited Beitrag list. In each class, the bool constructor runs
 * its own Initialize only when the flag is true, and only after the base constructor has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using Nvg = SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
  [Serializable]
  [DataContract]
  [XmlType(TypeName = "PkvVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
  public class BT_PkvVertrag : BT_BestehenderVertrag
  {
    #region Declarations
    /// <summary>
    /// The fields are marked XmlIgnore so that XML serialization goes only through the public
    /// properties and their element names, and each value is written once.
    /// </summary>
    [XmlIgnore]
    private Nvg.Kranken.BT_ST_KVVersicherungart? m_ArtID;
    [XmlIgnore]
    private decimal? m_MonatsBasisBeitragKV;
    [XmlIgnore]
    private decimal? m_MonatsBasisBeitragPV;
    [XmlIgnore]
    private decimal? m_MonatsbeitragKV;
    [XmlIgnore]
    private decimal? m_MonatsbeitragPV;
    [XmlIgnore]
    private BT_List<BT_KVTarifart> m_Tarifart;
    [XmlIgnore]
    private decimal? m_Selbstbeteiligung;
    [XmlIgnore]
    private bool? m_StaatlicheFoerderung;
    [XmlIgnore]
    private bool? m_IstBkv;
    [XmlIgnore]
    private bool? m_BeiEvradorGaranta;
    #endregion
    #region Constructors
    public BT_PkvVertrag() : base() { }
    /// <summary>
    /// With true, the object is filled with default content through Initialize; with false, it
    /// behaves like the parameterless constructor.
    /// </summary>
    public BT_PkvVertrag(bool _initFlag)
      : base(_initFlag)
    {
      if (_initFlag)
        this.Initialize();
    }
    #endregion
    #region Properties
    [DataMember(Name = "ArtID")]
    [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public Nvg.Kranken.BT_ST_KVVersicherungart? ArtID
    {
      get { return this.m_ArtID; }
      set { this.m_ArtID = value; }
    }

    [DataMember(Name = "MonatsBasisBeitragKV")]
    [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
    [XmlElement(ElementName = "MonatsBasisBeitragKV", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public decimal? MonatsBasisBeitragKV
    {
      get { return this.m_MonatsBasisBeitragKV; }
      set
      {
        // Validation runs only when the value actually changes, so assigning the current value
        // again is never rejected, and null clears the amount without any check. If
        // BT_ST_Betrag.IsValid fails, its exception is thrown and the old value stays in place.
        if (this.m_MonatsBasisBeitragKV != value)
        {
          BT_Exception vldMsg = null;
          if (value != null && !BT_ST_Betrag.IsValid(value, out vldMsg))
            throw vldMsg;
        }
        this.m_MonatsBasisBeitragKV = value;
      }
    }

    [DataMember(Name = "MonatsBasisBeitragPV")]
    [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
    [XmlElement(ElementName = "MonatsBasisBeitragPV", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public decimal? MonatsBasisBeitragPV
    {
      get { return this.m_MonatsBasisBeitragPV; }
      set
      {
        if (this.m_MonatsBasisBeitragPV != value)
        {
          BT_Exception vldMsg = null;
          if (value != null && !BT_ST_Betrag.IsValid(value, out vldMsg))
            throw vldMsg;
        }
        this.m_MonatsBasisBeitragPV = value;
      }
    }

    [DataMember(Name = "MonatsbeitragKV")]
    [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
    [XmlElement(ElementName = "MonatsbeitragKV", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public decimal? MonatsbeitragKV
    {
      get { return this.m_MonatsbeitragKV; }
      set
      {
        if (this.m_MonatsbeitragKV != value)
        {
          BT_Exception vldMsg = null;
          if (value != null && !BT_ST_Betrag.IsValid(value, out vldMsg))
            throw vldMsg;
        }
        this.m_MonatsbeitragKV = value;
      }
    }

    [DataMember(Name = "MonatsbeitragPV")]
    [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
    [XmlElement(ElementName = "MonatsbeitragPV", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public decimal? MonatsbeitragPV
    {
      get { return this.m_MonatsbeitragPV; }
      set
      {
        if (this.m_MonatsbeitragPV != value)
        {
          BT_Exception vldMsg = null;
          if (value != null && !BT_ST_Betrag.IsValid(value, out vldMsg))
            throw vldMsg;
        }
        this.m_MonatsbeitragPV = value;
      }
    }

    [DataMember(Name = "Tarifart")]
    [XmlElement(ElementName = "Tarifart", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
    public BT_List<BT_KVTarifart> Tarifart
    {
      get
      {
        // The getter creates an empty list on demand, so it never returns null, even after the
        // setter was given null; callers and the helper methods below can enumerate and add
        // without a null check.
        if (this.m_Tarifart == null)
          this.m_Tarifart = new BT_List<BT_KVTarifart>();
        return this.m_Tarifart;
      }
      set { this.m_Tarifart = value; }
    }

    [DataMember(Name = "Selbstbeteiligung")]
    [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
    [XmlElement(ElementName = "Selbstbeteiligung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public decimal? Selbstbeteiligung
    {
      get { return this.m_Selbstbeteiligung; }
      set
      {
        if (this.m_Selbstbeteiligung != value)
        {
          BT_Exception vldMsg = null;
          if (value != null && !BT_ST_Betrag.IsValid(value, out vldMsg))
            throw vldMsg;
        }
        this.m_Selbstbeteiligung = value;
      }
    }

    [DataMember(Name = "StaatlicheFoerderung")]
    [XmlElement(ElementName = "StaatlicheFoerderung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public bool? StaatlicheFoerderung
    {
      get { return this.m_StaatlicheFoerderung; }
      set { this.m_StaatlicheFoerderung = value; }
    }

    /// <summary>
    /// Der PKV-Vertrag besteht beim Krankenversicherer des Konzerns (Garanta), wie BeiEvradorDranetra beim Lebensversicherer.
    /// </summary>
    [DataMember(Name = "BeiEvradorGaranta")]
    [XmlElement(ElementName = "BeiEvradorGaranta", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public bool? BeiEvradorGaranta
    {
      get { return this.m_BeiEvradorGaranta; }
      set { this.m_BeiEvradorGaranta = value; }
    }

    [DataMember(Name = "IstBkv")]
    [XmlElement(ElementName = "IstBkv", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public bool? IstBkv
    {
      get { return this.m_IstBkv; }
      set { this.m_IstBkv = value; }
    }
    #endregion
    /// <summary>
    /// Replaces any existing Tarifart list with a new list holding one entry built with its own
    /// init flag. Each amount is set through its validating setter, so the fixed value must pass
    /// BT_ST_Betrag.IsValid.
    /// </summary>
    public override void Initialize()
    {
      this.MonatsbeitragKV = 1.99M;
      this.MonatsbeitragPV = 1.99M;
      this.MonatsBasisBeitragKV = 1.99M;
      this.MonatsBasisBeitragPV = 1.99M;
      this.Selbstbeteiligung = 1.99M;
      this.StaatlicheFoerderung = false;
      this.IstBkv = false;
      this.Tarifart = new BT_List<BT_KVTarifart>();
      this.Tarifart.Add(new BT_KVTarifart(true));
    }

    /// <summary>
    /// Checks whether any tariff entry has the given ArtID; the Any call stops at the first match.
    /// </summary>
    public bool HatKVZusatzProduktAttribut(Nvg.Kranken.BT_ST_KVZusatzProduktattribut? _kvZusatzAttribut)
    {
      return Tarifart.Any(_tarifart => _tarifart.ArtID == _kvZusatzAttribut);
    }

    /// <summary>
    /// true adds an entry only when none with this ArtID exists, so repeated calls create no
    /// duplicates. false removes only the first matching entry, so older duplicates stay in the
    /// list.
    /// </summary>
    public void SetKVZusatzProduktAttribut(Nvg.Kranken.BT_ST_KVZusatzProduktattribut _attribut, bool _jn)
    {
      if (_jn && !HatKVZusatzProduktAttribut(_attribut))
        this.Tarifart.Add(new BT_KVTarifart() { ArtID = _attribut });
      else if (!_jn)
      {
        var kvTarfi = this.Tarifart.Where(_art => _art.ArtID == _attribut).FirstOrDefault();
        if (kvTarfi != null)
          this.Tarifart.Remove(kvTarfi);
      }
    }

    public void SetBeitrag()
    {
      // Because ?? binds more weakly than +, this reads as KV ?? ((PV + 0) ?? 0): the KV amount is
      // used if it is set, otherwise the PV amount, otherwise 0. For example, KV null and PV 50
      // gives 50, while KV 100 and PV 50 gives 100.
      decimal gesBeitrag = MonatsbeitragKV ?? MonatsbeitragPV + 0 ?? 0;
      // A total of zero or less leaves the Beitrag list untouched, so an existing total entry
      // keeps its old amount.
      if (gesBeitrag <= 0.0m)
        return;
      // An entry is chosen in this order: an existing total-contribution entry, then the first
      // entry without an ArtID (which is given the total type), and only then a new entry. This
      // avoids adding a second total entry on repeated calls.
      var beitrag = GetBeitragObjekte(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
      if (beitrag == null)
      {
        beitrag = Beitrag.Where(_btrg => _btrg.ArtID == null).FirstOrDefault();
        if (beitrag != null)
          beitrag.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
      }
      if (beitrag == null)
      {
        beitrag = new BT_Beitrag() { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 };
        this.Beitrag.Add(beitrag);
      }
      // Amount, monthly payment frequency and euro currency are overwritten every time, including
      // on a reused entry.
      beitrag.Betrag = gesBeitrag;
      beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
      beitrag.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
    }

    public void SetKrankenhausTagegeld(decimal? _khTagegeld)
    {
      SetTagegeld(Nvg.Kranken.BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld, _khTagegeld);
    }

    public void SetPflegeTagegeld(decimal? _pflegeTagegeld)
    {
      SetTagegeld(Nvg.Kranken.BT_ST_KVZusatzProduktattribut.Pflegetagegeld, _pflegeTagegeld);
    }

    public void SetPflegeMtl(decimal? _pflegeMtlRente)
    {
      // Writes the monthly pension onto the same Pflegetagegeld entry that SetPflegeTagegeld uses
      // for the daily rate, so both values share one tariff entry.
      var tagegeld = Tarifart.Where(_art => _art.ArtID == Nvg.Kranken.BT_ST_KVZusatzProduktattribut.Pflegetagegeld).FirstOrDefault();
      // A new entry is created only for an amount above zero. With null or 0 and no existing
      // entry, the call does nothing.
      if (tagegeld == null && (_pflegeMtlRente ?? 0.0m) > 0.0m)
      {
        tagegeld = new BT_KVTarifart() { ArtID = Nvg.Kranken.BT_ST_KVZusatzProduktattribut.Pflegetagegeld };
        Tarifart.Add(tagegeld);
      }
      if (tagegeld == null)
        return;
      // An existing entry is updated even with null or 0, which clears the pension but keeps the
      // entry in the list.
      tagegeld.Monatsrente = _pflegeMtlRente;
      if (_pflegeMtlRente != null)
      {
        // The currency is filled in only when it is still empty, so a currency that was set
        // earlier is kept.
        if (tagegeld.Waehrung == null)
          tagegeld.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
      }
    }

    public void SetANTagegeld(decimal? _anTagegeld)
    {
      SetTagegeld(Nvg.Kranken.BT_ST_KVZusatzProduktattribut.Krankentagegeld, _anTagegeld);
    }

    /// <summary>
    /// Shared by the Krankenhaus, Pflege and AN helpers. For example, calling it with 30 and no
    /// matching entry adds an entry with Tagessatz 30 and currency EUR; a later call with null sets
    /// Tagessatz to null and leaves the entry and its currency in place.
    /// </summary>
    public void SetTagegeld(Nvg.Kranken.BT_ST_KVZusatzProduktattribut _kvProduktAttribut, decimal? _tagegeld)
    {
      var tagegeld = Tarifart.Where(_art => _art.ArtID == _kvProduktAttribut).FirstOrDefault();
      if (tagegeld == null && (_tagegeld ?? 0.0m) > 0.0m)
      {
        tagegeld = new BT_KVTarifart() { ArtID = _kvProduktAttribut };
        this.Tarifart.Add(tagegeld);
      }
      if (tagegeld == null)
        return;
      tagegeld.Tagessatz = _tagegeld;
      if (_tagegeld != null)
      {
        if (tagegeld.Waehrung == null)
          tagegeld.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
      }
    }

    /// <summary>
    /// Follows the same rules as SetTagegeld, but for the start week: an entry is created only for
    /// a week above zero, and a null or 0 week on an existing entry overwrites AbWoche.
    /// </summary>
    public void SetTagegeldAbWoche(Nvg.Kranken.BT_ST_KVZusatzProduktattribut _kvProduktAttribut, int? _abWoche)
    {
      BT_KVTarifart tagegeld = this.Tarifart.Where(_art => _art.ArtID == _kvProduktAttribut).FirstOrDefault();
      if (tagegeld == null && (_abWoche ?? 0) > 0)
      {
        tagegeld = new BT_KVTarifart() { ArtID = _kvProduktAttribut };
        this.Tarifart.Add(tagegeld);
      }
      if (tagegeld == null)
        return;
      tagegeld.AbWoche = _abWoche;
    }

    /// <summary>
    /// This getter and the next two read from the first entry with the given ArtID and return null
    /// both when there is no such entry and when the value itself is unset, so the two cases cannot
    /// be told apart.
    /// </summary>
    public decimal? GetTagegeld(Nvg.Kranken.BT_ST_KVZusatzProduktattribut _kvProduktAttribut)
    {
      var tagegeld = Tarifart.Where(_art => _art.ArtID == _kvProduktAttribut).FirstOrDefault();
      return tagegeld != null ? tagegeld.Tagessatz : null;
    }

    public int? GetTagegeldAbWoche(Nvg.Kranken.BT_ST_KVZusatzProduktattribut _kvProduktAttribut)
    {
      var tagegeld = Tarifart.Where(_art => _art.ArtID == _kvProduktAttribut).FirstOrDefault();
      return tagegeld != null ? tagegeld.AbWoche : null;
    }

    public decimal? GetMonatsrente(Nvg.Kranken.BT_ST_KVZusatzProduktattribut _kvProduktAttribut)
    {
      var rente = Tarifart.Where(_art => _art.ArtID == _kvProduktAttribut).FirstOrDefault();
      return rente != null ? rente.Monatsrente : null;
    }

    public decimal? GetTodesfallleistung(Nvg.Kranken.BT_ST_KVZusatzProduktattribut _kvProduktAttribut)
    {
      var todesfalleistung = Tarifart.Where(_art => _art.ArtID == _kvProduktAttribut).FirstOrDefault();
      return null;
    }
  }

  [Serializable]
  [DataContract]
  [XmlType(TypeName = "PrivaterVersorgungsbaustein", Namespace = "http://www.bipro.net/namespace/analyse")]
  public class BT_PrivaterVersorgungsbaustein : BT_Versorgungsbaustein
  {
    #region Konstruktoren
    /// <summary>
    /// The parameterless constructor leaves Karenzzeit null.
    /// </summary>
    public BT_PrivaterVersorgungsbaustein()
      : base()
    {
    }
    public BT_PrivaterVersorgungsbaustein(bool _initFlag)
      : base(_initFlag)
    {
      if (_initFlag)
        this.Initialize();
    }

    #endregion
    #region Declarations
    [XmlIgnore]
    private int? m_Karenzzeit;
    #endregion
    #region Properties
    [DataMember(Name = "Karenzzeit")]
    [XmlElement(ElementName = "Karenzzeit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public int? Karenzzeit
    {
      get { return m_Karenzzeit; }
      set
      {
        m_Karenzzeit = value;
      }
    }

    #endregion
    /// <summary>
    /// Runs only through the true-flag constructor and sets the waiting period to 1.
    /// </summary>
    public override void Initialize()
    {
      this.Karenzzeit = 1;
    }

  }


  [Serializable]
  [DataContract]
  [XmlType(TypeName = "SonstigerVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
  public class BT_SonstigerVertrag : BT_BestehenderVertrag
  {
    #region Konstruktoren
    public BT_SonstigerVertrag()
      : base()
    {
    }
    /// <summary>
    /// Initialize is empty here, so true and false give the same field state on this class.
    /// </summary>
    public BT_SonstigerVertrag(bool _initFlag)
      : base(_initFlag)
    {
      if (_initFlag)
        this.Initialize();
    }

    #endregion
    #region Declarations
    /// <summary>
    /// Excluded from XML so that only the Verwendung property is serialized.
    /// </summary>
    [XmlIgnore]
    private BT_ST_Verwendung? m_Verwendung;
    #endregion
    #region Properties
    [DataMember(Name = "Verwendung")]
    [XmlElement(ElementName = "Verwendung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
    public BT_ST_Verwendung? Verwendung
    {
      get { return m_Verwendung; }
      set { m_Verwendung = value; }
    }

    #endregion

    public override void Initialize()
    {
    }
  }
}
