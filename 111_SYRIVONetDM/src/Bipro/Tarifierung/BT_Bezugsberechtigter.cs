using System;

using System.Xml.Serialization;
using System.Runtime.Serialization;

using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
  /// <summary>
  /// Beteiligte Person -> Rolle des Bezugsberechtigten.
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlType(TypeName = "Bezugsberechtigter", Namespace = "http://www.bipro.net/namespace/tarifierung")]
  public class BT_Bezugsberechtigter : BT_Partnerrolle
  {
    #region Konstruktoren

    /// <summary>
    /// Konstruktor ohne Initialisierung.
    /// </summary>
    public BT_Bezugsberechtigter() { }
    /// <summary>
    /// Konstruktor mit optionaler Initialisierung.
    /// </summary>
    /// <param name="_initFlag">Objekt mit Defaultwerten initialisieren.</param>
    public BT_Bezugsberechtigter(Boolean _initFlag) : base(_initFlag)
    {
      // Initialize is empty, so the initFlag only has an effect through the base constructor.
      if (_initFlag)
        Initialize();
    }

    #endregion
    #region Default-Daten

    /// <summary>
    /// Initialisiert dieses Objekt mit Default-Daten.
    /// </summary>
    public override void Initialize()
    {
    }

    #endregion
  }
}
