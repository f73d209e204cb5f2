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
  [XmlType(TypeName = "MitversicherterAngehoeriger", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_MitversicherterAngehoeriger: SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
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
    /// Initialisiert eine neue Instanz der <see cref="BT_MitversicherterAngehoeriger"/> Klasse.
    /// </summary>
    public BT_MitversicherterAngehoeriger():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_MitversicherterAngehoeriger"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_MitversicherterAngehoeriger(bool _initFlag)
      : base(_initFlag)
    {
      // All data lives in BT_Partnerrolle; this type only gives the co-insured relative its own
      // XML type name.
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_MitversicherterAngehoeriger"/> on Demand.
    /// </summary>
    public override void Initialize()
    {

    }
    #endregion
    #endregion
  }
}
