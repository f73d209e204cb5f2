/*
 * Models a Jagd risk object for data-contract and XML serialization in the haftpflicht namespace.
 * It has one length-limited text property that is checked on every change, and two child lists
 * that are created on first read. The bool constructor calls Initialize, which puts sample values
 * in all three members and one initialized element in each list.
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
  [XmlType(TypeName = "Jagd", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_Jagd: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
  {
    #region Datenfelder
    //--- Datenfelder -------------------------
    [XmlIgnore()]
    private String m_Jagdscheinnummer;
    /// <summary>
    /// Stays null until the VersichertesTier getter first reads it or a caller assigns a list.
    /// </summary>
    [XmlIgnore()]
    private BT_List<BT_VersichertesTier> m_VersichertesTier = null;
    /// <summary>
    /// Filled lazily by the UntereJagdbehoerde getter, in the same way as m_VersichertesTier.
    /// </summary>
    [XmlIgnore()]
    private BT_List<BT_UntereJagdbehoerde> m_UntereJagdbehoerde = null;
    #endregion
    #region Properties
    //--- Properties --------------------------
    /// <summary>
    /// Gets or sets the Jagdscheinnummer.
    /// </summary>
    /// <value>The Jagdscheinnummer.</value>
    [DataMember()]
    [XmlElement(ElementName = "Jagdscheinnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    [BT_Valid(MaxLaenge = "17", MinLaenge = "0")]
    public String Jagdscheinnummer
    {
      get { return m_Jagdscheinnummer; }
      set
      {
        // Validation runs only when the value actually changes. Assigning the current value again
        // skips the check.
        if (m_Jagdscheinnummer != value)
        {
          // Null clears the number without any check, and the serializer then leaves the element
          // out.
          if (value != null)
          {
            BT_Exception meldung;
            // Checks the value against BT_ST_Text017, which matches the 17-character limit in the
            // BT_Valid attribute. On failure, the exception returned by the validator is thrown
            // and the old value is kept.
            if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text017.IsValid(value, out meldung))
              throw meldung;
          }
        }
        // This line is reached only when the value is unchanged, is null, or has passed
        // validation.
        m_Jagdscheinnummer = value;
      }
    }


    /// <summary>
    /// Gets or sets the VersichertesTier.
    /// </summary>
    /// <value>The VersichertesTier.</value>
    [DataMember()]
    [XmlElement(ElementName = "VersichertesTier", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_List<BT_VersichertesTier> VersichertesTier
    {
      get
      {
        // The first read stores a new empty list, so callers can add animals without a null check.
        if (m_VersichertesTier == null)
          m_VersichertesTier = new BT_List<BT_VersichertesTier>();
        return m_VersichertesTier;
      }
      // Null is accepted here. The next read then creates a new empty list.
      set { m_VersichertesTier = value; }
    }


    /// <summary>
    /// Gets or sets the UntereJagdbehoerde.
    /// </summary>
    /// <value>The UntereJagdbehoerde.</value>
    [DataMember()]
    [XmlElement(ElementName = "UntereJagdbehoerde", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_List<BT_UntereJagdbehoerde> UntereJagdbehoerde
    {
      get
      {
        // Uses the same lazy creation as VersichertesTier, keeping the new list for later reads.
        if (m_UntereJagdbehoerde == null)
          m_UntereJagdbehoerde = new BT_List<BT_UntereJagdbehoerde>();
        return m_UntereJagdbehoerde;
      }
      set { m_UntereJagdbehoerde = value; }
    }

    #endregion

    #region Konstruktoren
    //--- Konstruktoren -----------------------
    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Jagd"/> Klasse.
    /// </summary>
    public BT_Jagd():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_Jagd"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_Jagd(bool _initFlag)
      : base(_initFlag)
    {
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_Jagd"/> on Demand.
    /// </summary>
    public override void Initialize()
    {
      // The sample number goes through the validating setter, just like any value a caller
      // assigns.
      Jagdscheinnummer = "Test";
      // Replaces any existing list and adds one animal built with its own init flag.
      VersichertesTier = new BT_List<BT_VersichertesTier>();
      VersichertesTier.Add(new BT_VersichertesTier(true));
      // The authority list is rebuilt the same way and gets one initialized element.
      UntereJagdbehoerde = new BT_List<BT_UntereJagdbehoerde>();
      UntereJagdbehoerde.Add(new BT_UntereJagdbehoerde(true));

    }
    #endregion
    #endregion
  }
}
