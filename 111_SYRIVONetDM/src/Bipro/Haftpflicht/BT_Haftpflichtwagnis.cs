/*
 * Models a liability risk that is serialized both as a data contract and as XML in the haftpflicht
 * namespace, and it bundles optional sub-objects, two lists and one extension-backed property.
 * Scalar and single sub-object properties just read and write their private fields. The list
 * properties create an empty list the first time they are read, so callers can add items without
 * checking for null. VermoegensschadenOeffentlicherDienst is not stored on this object: it goes
 * through a private accessor that creates or converts the inherited Erweiterung object, and that
 * accessor throws a BT_Exception when the conversion fails. The bool constructor fills every
 * member with sample data through Initialize, which runs after the base constructor.
 */
namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  using System;
  using System.Xml;
  using System.Xml.Serialization;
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
  [XmlType(TypeName = "Haftpflichtwagnis", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_Haftpflichtwagnis: SYRIVO.Net.DM.Bipro.Allgemein.BT_Aktivitaet
  {
    #region Datenfelder
    //--- Datenfelder -------------------------
    [XmlIgnore()]
    private SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumWagnisartBasis m_Wagnisart;
    /// <summary>
    /// Stays null until set. Because the element is declared with IsNullable = true, the XML
    /// serializer writes a null value as an explicit nil element and does not omit it.
    /// </summary>
    [XmlIgnore()]
    private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_BerechnungseinheitHaftpflicht> m_Berechnungseinheit = null;
    /// <summary>
    /// Nullable amount with the same nil-element behaviour as Berechnungseinheit. No range or scale
    /// check is applied to it on set.
    /// </summary>
    [XmlIgnore()]
    private System.Nullable<Decimal> m_Wagnismenge = null;
    /// <summary>
    /// The single sub-object fields up to m_Bauherren start as null. Their elements use IsNullable
    /// = false, so the XML serializer leaves out any sub-object that is still null.
    /// </summary>
    [XmlIgnore()]
    private BT_Jagd m_Jagd = null;
    [XmlIgnore()]
    private BT_Privat m_Privat = null;
    [XmlIgnore()]
    private BT_Wassersport m_Wassersport = null;
    [XmlIgnore()]
    private BT_Tierhalter m_Tierhalter = null;
    /// <summary>
    /// Stays null until the Vorschaden getter first reads it or a caller assigns it.
    /// </summary>
    [XmlIgnore()]
    private BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden>  m_Vorschaden = null;
    [XmlIgnore()]
    private BT_HausUndGrundbesitzer m_HausUndGrundbesitzer = null;
    [XmlIgnore()]
    private BT_Gewaesserschaden m_Gewaesserschaden = null;
    [XmlIgnore()]
    private BT_Bauherren m_Bauherren = null;
    /// <summary>
    /// Filled lazily by the Fragenkomplex getter, in the same way as m_Vorschaden.
    /// </summary>
    [XmlIgnore()]
    private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex> m_Fragenkomplex = null;

    #endregion

    #region Properties
    //--- Properties --------------------------
    /// <summary>
    /// Gets or sets the Wagnisart.
    /// </summary>
    /// <value>The Wagnisart.</value>
    [DataMember()]
    [XmlElement(ElementName = "Wagnisart", IsNullable = true, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumWagnisartBasis Wagnisart { get { return m_Wagnisart; } set { m_Wagnisart = value; } }

    /// <summary>
    /// Gets or sets the Berechnungseinheit.
    /// </summary>
    /// <value>The Berechnungseinheit.</value>
    [DataMember()]
    [XmlElement(ElementName = "Berechnungseinheit", IsNullable = true, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_BerechnungseinheitHaftpflicht> Berechnungseinheit { get { return m_Berechnungseinheit; } set { m_Berechnungseinheit = value; } }

    /// <summary>
    /// Gets or sets the Wagnismenge.
    /// </summary>
    /// <value>The Wagnismenge.</value>
    [DataMember()]
    [XmlElement(ElementName = "Wagnismenge", IsNullable = true, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public System.Nullable<Decimal> Wagnismenge { get { return m_Wagnismenge; } set { m_Wagnismenge = value; } }


    /// <summary>
    /// Gets or sets the Jagd.
    /// </summary>
    /// <value>The Jagd.</value>
    [DataMember()]
    [XmlElement(ElementName = "Jagd", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_Jagd Jagd { get { return m_Jagd; } set { m_Jagd = value; } }


    /// <summary>
    /// Gets or sets the Privat.
    /// </summary>
    /// <value>The Privat.</value>
    [DataMember()]
    [XmlElement(ElementName = "Privat", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_Privat Privat { get { return m_Privat; } set { m_Privat = value; } }


    /// <summary>
    /// Gets or sets the Wassersport.
    /// </summary>
    /// <value>The Wassersport.</value>
    [DataMember()]
    [XmlElement(ElementName = "Wassersport", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_Wassersport Wassersport { get { return m_Wassersport; } set { m_Wassersport = value; } }


    /// <summary>
    /// Gets or sets the Tierhalter.
    /// </summary>
    /// <value>The Tierhalter.</value>
    [DataMember()]
    [XmlElement(ElementName = "Tierhalter", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_Tierhalter Tierhalter { get { return m_Tierhalter; } set { m_Tierhalter = value; } }


    /// <summary>
    /// Gets or sets the Vorschaden.
    /// </summary>
    /// <value>The Vorschaden.</value>
    [DataMember()]
    [XmlElement(ElementName = "Vorschaden", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden> Vorschaden
    {
      get
      {
        // The first read stores a new empty list, so the getter never returns null and later reads
        // return that same instance.
        if (m_Vorschaden == null)
          m_Vorschaden = new BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden>();
        return m_Vorschaden;
      }
      // Null is accepted here. The next read replaces it with a fresh empty list, so a caller
      // holding the old list no longer sees changes made through the property.
      set { m_Vorschaden = value; }
    }


    /// <summary>
    /// Gets or sets the HausUndGrundbesitzer.
    /// </summary>
    /// <value>The HausUndGrundbesitzer.</value>
    [DataMember()]
    [XmlElement(ElementName = "HausUndGrundbesitzer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_HausUndGrundbesitzer HausUndGrundbesitzer { get { return m_HausUndGrundbesitzer; } set { m_HausUndGrundbesitzer = value; } }


    /// <summary>
    /// Gets or sets the Gewaesserschaden.
    /// </summary>
    /// <value>The Gewaesserschaden.</value>
    [DataMember()]
    [XmlElement(ElementName = "Gewaesserschaden", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_Gewaesserschaden Gewaesserschaden { get { return m_Gewaesserschaden; } set { m_Gewaesserschaden = value; } }


    /// <summary>
    /// Gets or sets the Bauherren.
    /// </summary>
    /// <value>The Bauherren.</value>
    [DataMember()]
    [XmlElement(ElementName = "Bauherren", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_Bauherren Bauherren { get { return m_Bauherren; } set { m_Bauherren = value; } }


    /// <summary>
    /// Gets or sets the Fragenkomplex.
    /// </summary>
    /// <value>The Fragenkomplex.</value>
    [DataMember()]
    [XmlElement(ElementName = "Fragenkomplex", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex> Fragenkomplex
    {
      get
      {
        // Uses the same lazy creation as Vorschaden: a null field becomes an empty list that is
        // kept for later reads.
        if (m_Fragenkomplex == null)
          m_Fragenkomplex = new BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex>();
        return m_Fragenkomplex;
      }
      set { m_Fragenkomplex = value; }
    }
    
    #region Erweiterungs-Properties

    /// <summary>
    /// Gets or sets the haftpflichtwagnis erweiterung.
    /// </summary>
    /// <value>The haftpflichtwagnis erweiterung.</value>
    [XmlIgnore()]
    private SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_HaftpflichtwagnisErweiterung HaftpflichtwagnisErweiterung
    {
      // Private, so it is only reached through VermoegensschadenOeffentlicherDienst. Each call
      // checks the inherited Erweiterung slot and returns it as the expected extension type.
      get
      {
        // When no extension exists yet, one of the expected type is created and stored. A plain
        // read of the public property therefore already leaves an extension object behind.
        if (Erweiterung == null)
          Erweiterung = new SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_HaftpflichtwagnisErweiterung();
        
        // The as-cast gives null when the stored extension has some other type, and that case
        // moves on to conversion.
        SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_HaftpflichtwagnisErweiterung tmp = Erweiterung as SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_HaftpflichtwagnisErweiterung;
        if (tmp == null)
        {
          // Asks the inherited conversion helper for the expected type. The code below treats a
          // null result as a failed conversion.
          tmp = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_HaftpflichtwagnisErweiterung>();
        }
        if (tmp == null)
        {
          // The error text puts the actual type name of the stored extension into the resource
          // template, so the message names the type that could not be used.
          String meldungstext = String.Format(Resources.FalscheErweiterung,
                                              Erweiterung.GetType().Name);
          BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
          // Builds an error-level message with no further context argument and throws it wrapped
          // in a BT_Exception. The getter never returns null.
          IBT_Meldung meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,null,meldungstext);
          throw new BT_Exception(meldung);
        }
        return tmp;
      }
    }

    /// <summary>
    /// Gets or sets the vermoegensschaden oeffentlicher dienst.
    /// </summary>
    /// <value>The vermoegensschaden oeffentlicher dienst.</value>
    [XmlIgnore()]
    public SYRIVO.Net.DM.Zendelio.Haftpflicht.BT_VermoegensschadenOeffentlicherDienst VermoegensschadenOeffentlicherDienst
    {
      // Both the getter and the setter go through the accessor, so either one can create the
      // extension or throw when the stored extension has the wrong type.
      get { return HaftpflichtwagnisErweiterung.VermoegensschadenOeffentlicherDienst; }
      set { HaftpflichtwagnisErweiterung.VermoegensschadenOeffentlicherDienst = value; }
    }
    #endregion
    #endregion

    #region Konstruktoren
    //--- Konstruktoren -----------------------
    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Haftpflichtwagnis"/> Klasse.
    /// </summary>
    public BT_Haftpflichtwagnis():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Haftpflichtwagnis"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_Haftpflichtwagnis(bool _initFlag)
      : base(_initFlag)
    {
      // Initialize runs only when the flag is true, and only after base(_initFlag) has finished.
      // With false, every field keeps its default and lists appear only when first read.
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_Haftpflichtwagnis"/> on Demand.
    /// </summary>
    public override void Initialize()
    {
      // Sample data only: Wagnismenge becomes 1.99. Wagnisart, Berechnungseinheit and the
      // extension property are left unchanged.
      Wagnismenge = 1.99m;
      
      // Assigns a new list rather than reusing the lazily created one, which discards any earlier
      // content. The list then gets one element that was built with its own init flag.
      Fragenkomplex = new BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex>();
      Fragenkomplex.Add(new SYRIVO.Net.DM.Bipro.Allgemein.BT_Fragenkomplex(true));
      // Each sub-object is built with true, so it fills its own children in turn. For example,
      // Bauherren below gets Fertigstellung 2000-01-01 and ArtEigenleistung "Test", and
      // Gewaesserschaden gets Einbaujahr 1.
      Privat = new BT_Privat(true);
      Tierhalter = new BT_Tierhalter(true);
      // Vorschaden is replaced the same way as Fragenkomplex and receives one initialized entry.
      Vorschaden = new BT_List<SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden>();
      Vorschaden.Add(new SYRIVO.Net.DM.Bipro.Komposit.BT_Vorschaden(true));
      Wassersport = new BT_Wassersport(true);
      HausUndGrundbesitzer = new BT_HausUndGrundbesitzer(true);
      Gewaesserschaden = new BT_Gewaesserschaden(true);
      // Bauherren's setter on ArtEigenleistung runs its validator during this nested
      // initialization. If that validator throws, construction of this object fails as well.
      Bauherren = new BT_Bauherren(true);
      Jagd = new BT_Jagd(true);
    }
    #endregion
    #endregion
  }
}
