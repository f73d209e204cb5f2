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
  [XmlType(TypeName = "MitversichertePerson", Namespace = "http://www.bipro.net/namespace/haftpflicht")]
  public class BT_MitversichertePerson: SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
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
    /// Initialisiert eine neue Instanz der <see cref="BT_MitversichertePerson"/> Klasse.
    /// </summary>
    public BT_MitversichertePerson():base()
    {

    }

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="BT_MitversichertePerson"/> Klasse.
    /// </summary>
    /// <param name="_initFlag">if set to <c>true</c> Objekt wird initialisiert.</param>
    public BT_MitversichertePerson(bool _initFlag)
      : base(_initFlag)
    {
      // This role adds no fields; the flag only has an effect through the base constructor, since
      // Initialize here sets nothing.
      if (_initFlag)
        Initialize();
    }
    #endregion

    #region Methoden

    #region Methoden (Override)
    /// <summary>
    /// Initialisierung des Elements <see cref="BT_MitversichertePerson"/> on Demand.
    /// </summary>
    public override void Initialize()
    {

    }
    #endregion
    #endregion
  }
}
