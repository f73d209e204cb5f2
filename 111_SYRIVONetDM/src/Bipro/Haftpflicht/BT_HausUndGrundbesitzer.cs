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
  [XmlType(TypeName = "HausUndGrundbesitzer", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_HausUndGrundbesitzer: SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
  {
    #region Datenfelder
    //--- Datenfelder -------------------------
    [XmlIgnore()]
    private BT_List<BT_Wagnisanschrift> m_Wagnisanschrift = null;
    #endregion
    #region Properties
    //--- Properties --------------------------
    /// <summary>
    /// Gets or sets the Wagnisanschrift.
    /// </summary>
    /// <value>The Wagnisanschrift.</value>
    [DataMember()]
    [XmlElement(ElementName = "Wagnisanschrift", IsNullable = false, Namespace = "http://www.bipro.net/namespace/haftpflicht")]
    public BT_List<BT_Wagnisanschrift> Wagnisanschrift
    {
      get
      {
        // A null list is replaced by an empty one on read, so callers can Add without a null
        // check.
        if (m_Wagnisanschrift == null)
          m_Wagnisanschrift = new BT_List<BT_Wagnisanschrift>();
        return m_Wagnisanschrift;
      }
      set { m_Wagnisanschrift = value; }
    }

    #endregion

    #region Konstruktoren
    //--- Konstruktoren -----------------------
    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_HausUndGrundbesitzer"/> Klasse.
    /// </summary>
    public BT_HausUndGrundbesitzer():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_HausUndGrundbesitzer"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_HausUndGrundbesitzer(bool _initFlag)
      : base(_initFlag)
    {
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_HausUndGrundbesitzer"/> on Demand.
    /// </summary>
    public override void Initialize()
    {
      // The sample data holds exactly one address, which is itself filled through its init flag.
      Wagnisanschrift = new BT_List<BT_Wagnisanschrift>();
      Wagnisanschrift.Add(new BT_Wagnisanschrift(true));

    }
    #endregion
    #endregion
  }
}
