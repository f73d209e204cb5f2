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
  [XmlType(TypeName = "MitversicherteNichtehelicheLebensgemeinschaft", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_MitversicherteNichtehelicheLebensgemeinschaft: SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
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
    /// Initialisiert eine neue Instanz der <see cref="BT_MitversicherteNichtehelicheLebensgemeinschaft"/> Klasse.
    /// </summary>
    public BT_MitversicherteNichtehelicheLebensgemeinschaft():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_MitversicherteNichtehelicheLebensgemeinschaft"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_MitversicherteNichtehelicheLebensgemeinschaft(bool _initFlag)
      : base(_initFlag)
    {
      // All data comes from BT_Partnerrolle; the class exists so the role has its own XML type
      // name in the haftpflicht namespace.
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_MitversicherteNichtehelicheLebensgemeinschaft"/> on Demand.
    /// </summary>
    public override void Initialize()
    {

    }
    #endregion
    #endregion
  }
}
