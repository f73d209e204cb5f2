/*
 * Models a Privat risk object for data-contract and XML serialization in the haftpflicht
 * namespace. It holds a list of Mitversicherungsart values, three lists of partner-role objects
 * and one single partner-role object. Every list property creates an empty list on first read and
 * accepts null on set. The single object is a plain field with no lazy creation. The bool
 * constructor calls Initialize, which adds one sample element to each partner-role list and sets
 * the single object. It leaves Mitversicherungsart untouched.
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
  using Datentyp = SYRIVO.Net.DM.Bipro.Datentypen;

/// <summary>
/// 24.03.2010 10:24:25	</summary>
/// <remarks>15.03.2010 17:40:34	</remarks>
  [Serializable()]
  [DataContract()]
  [XmlType(TypeName = "Privat", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_Privat: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
  {
    #region Datenfelder
    //--- Datenfelder -------------------------
    [XmlIgnore()]
    private BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Mitversicherungsart> m_Mitversicherungsart = null;
    /// <summary>
    /// This field and the two list fields below stay null until their getters first run or a caller
    /// assigns them.
    /// </summary>
    [XmlIgnore()]
    private BT_List<BT_MitversicherterAngehoeriger> m_MitversicherterAngehoeriger = null;
    [XmlIgnore()]
    private BT_List<BT_MitversichertePerson> m_MitversichertePerson = null;
    /// <summary>
    /// Not created lazily, so it can be read as null. With IsNullable = false, the XML serializer
    /// then leaves the element out.
    /// </summary>
    [XmlIgnore()]
    private BT_MitversicherteNichtehelicheLebensgemeinschaft m_MitversicherteNichtehelicheLebensgemeinschaft = null;
    [XmlIgnore()]
    private BT_List<BT_DiensthaftpflichtGiltFuer> m_DiensthaftpflichtGiltFuer = null;
    #endregion
    #region Properties
    //--- Properties --------------------------
    /// <summary>
    /// Gets or sets the Mitversicherungsart.
    /// </summary>
    /// <value>The Mitversicherungsart.</value>
    [DataMember()]
    [XmlElement(ElementName = "Mitversicherungsart", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Mitversicherungsart> Mitversicherungsart
    {
      get
      {
        // The first read stores a new empty list, so the getter never hands back null and later
        // reads share that instance.
        if (m_Mitversicherungsart == null)
          m_Mitversicherungsart = new BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Mitversicherungsart>();
        return m_Mitversicherungsart;
      }
      // Null is accepted. The following read replaces it with a new empty list, so code holding
      // the old list loses the connection to this object.
      set { m_Mitversicherungsart = value; }
    }


    /// <summary>
    /// Gets or sets the MitversicherterAngehoeriger.
    /// </summary>
    /// <value>The MitversicherterAngehoeriger.</value>
    [DataMember()]
    [XmlElement(ElementName = "MitversicherterAngehoeriger", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_List<BT_MitversicherterAngehoeriger> MitversicherterAngehoeriger
    {
      get
      {
        // Uses the same lazy creation as Mitversicherungsart, for the relatives list.
        if (m_MitversicherterAngehoeriger == null)
          m_MitversicherterAngehoeriger = new BT_List<BT_MitversicherterAngehoeriger>();
        return m_MitversicherterAngehoeriger;
      }
      set { m_MitversicherterAngehoeriger = value; }
    }


    /// <summary>
    /// Gets or sets the MitversichertePerson.
    /// </summary>
    /// <value>The MitversichertePerson.</value>
    [DataMember()]
    [XmlElement(ElementName = "MitversichertePerson", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_List<BT_MitversichertePerson> MitversichertePerson
    {
      get
      {
        // Uses the same lazy creation for the co-insured persons list.
        if (m_MitversichertePerson == null)
          m_MitversichertePerson = new BT_List<BT_MitversichertePerson>();
        return m_MitversichertePerson;
      }
      set { m_MitversichertePerson = value; }
    }


    /// <summary>
    /// Gets or sets the MitversicherteNichtehelicheLebensgemeinschaft.
    /// </summary>
    /// <value>The MitversicherteNichtehelicheLebensgemeinschaft.</value>
    [DataMember()]
    [XmlElement(ElementName = "MitversicherteNichtehelicheLebensgemeinschaft", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_MitversicherteNichtehelicheLebensgemeinschaft MitversicherteNichtehelicheLebensgemeinschaft { get { return m_MitversicherteNichtehelicheLebensgemeinschaft; } set { m_MitversicherteNichtehelicheLebensgemeinschaft = value; } }


    /// <summary>
    /// Gets or sets the DiensthaftpflichtGiltFuer.
    /// </summary>
    /// <value>The DiensthaftpflichtGiltFuer.</value>
    [DataMember()]
    [XmlElement(ElementName = "DiensthaftpflichtGiltFuer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_List<BT_DiensthaftpflichtGiltFuer> DiensthaftpflichtGiltFuer
    {
      get
      {
        // Uses the same lazy creation for the DiensthaftpflichtGiltFuer list.
        if (m_DiensthaftpflichtGiltFuer == null)
          m_DiensthaftpflichtGiltFuer = new BT_List<BT_DiensthaftpflichtGiltFuer>();
        return m_DiensthaftpflichtGiltFuer;
      }
      set { m_DiensthaftpflichtGiltFuer = value; }
    }
    #endregion

    #region Konstruktoren
    //--- Konstruktoren -----------------------
    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Privat"/> Klasse.
    /// </summary>
    public BT_Privat():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Privat"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_Privat(bool _initFlag)
      : base(_initFlag)
    {
      // Initialize runs only for a true flag and only after the base constructor has finished.
      // With false, all lists appear empty on first read.
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_Privat"/> on Demand.
    /// </summary>
    public override void Initialize()
    {
      // Assigns a new list, which discards anything added before. The list then gets one element
      // built with true, whose own Initialize is empty in its class.
      MitversichertePerson = new BT_List<BT_MitversichertePerson>();
      MitversichertePerson.Add(new BT_MitversichertePerson(true));
      // The relatives list is rebuilt in the same way and gets one initialized element.
      MitversicherterAngehoeriger = new BT_List<BT_MitversicherterAngehoeriger>();
      MitversicherterAngehoeriger.Add(new BT_MitversicherterAngehoeriger(true));
      // The DiensthaftpflichtGiltFuer list gets one initialized element in the same way.
      DiensthaftpflichtGiltFuer = new BT_List<BT_DiensthaftpflichtGiltFuer>();
      DiensthaftpflichtGiltFuer.Add(new BT_DiensthaftpflichtGiltFuer(true));
      // The single partner-role object is set last. None of these steps depends on another, so
      // their order does not matter.
      MitversicherteNichtehelicheLebensgemeinschaft = new BT_MitversicherteNichtehelicheLebensgemeinschaft(true);

    }
    #endregion
    #endregion
  }
}
