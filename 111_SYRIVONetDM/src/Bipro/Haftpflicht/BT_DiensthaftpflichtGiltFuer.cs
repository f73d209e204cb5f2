namespace SYRIVO.Net.DM.Bipro.Haftpflicht
{
  using System;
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
  [XmlType(TypeName = "DiensthaftpflichtGiltFuer", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_DiensthaftpflichtGiltFuer: SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
  {
    #region Datenfelder
    //--- Datenfelder -------------------------
    #endregion

    #region Properties
    //--- Properties --------------------------
    #endregion

    #region Konstruktoren
    //--- Konstruktoren -----------------------
    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_DiensthaftpflichtGiltFuer"/> Klasse.
    /// </summary>
    public BT_DiensthaftpflichtGiltFuer():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_DiensthaftpflichtGiltFuer"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_DiensthaftpflichtGiltFuer(bool _initFlag)
      : base(_initFlag)
    {
      // This role adds no fields of its own; all of its data comes from BT_Partnerrolle, and
      // Initialize has nothing to set here.
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_DiensthaftpflichtGiltFuer"/> on Demand.
    /// </summary>
    public override void Initialize()
    {

    }
    #endregion
    #endregion
  }
}
