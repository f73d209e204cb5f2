using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SYRIVO.Net.DM.Schnittstelle
{
  [Serializable]
  public class BT_ErfassungsfeldInfoApp
  {
    #region Public Properties
    /// <summary> Der Fehler-Schlüssel für den Browser-Call. </summary>
    public const string SchluesselFehler = "Fehler";

    /// <summary> Der Hinweis-Schlüssel für den Browser-Call. </summary>
    public const string SchluesselHinweis = "Hinweis";
    #endregion Public Properties

    #region Constructors

    /// <summary>
    /// Standard-Constructor.
    /// </summary>
    public BT_ErfassungsfeldInfoApp()
    {
      // Both start as null, so an unset value is serialized as a missing element rather than an
      // empty one.
      this.Schluessel = null;
      this.Wert = null;
    }

    #endregion Constructors

    #region Public Properties

    /// <summary> Der BT_ErgebnisHistorie-Key. </summary>
    [DataMember]
    [XmlElement(ElementName = "Schluessel", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public string Schluessel { get; set; }

    /// <summary> Der Wert zum Schlüssel. </summary>
    [DataMember]
    [XmlElement(ElementName = "Wert", IsNullable = false, Namespace = "urn:x-evrador.de:bt:calnedex")]
    public string Wert { get; set; }

    #endregion Public Properties

    #region Methods

    /// <summary>
    /// Erstellt ein neues Key Value Paar.
    /// </summary>
    /// <param name="_schluessel">Der Schlüssel.</param>
    /// <param name="_wert">Der Wert.</param>
    public static BT_ErfassungsfeldInfoApp CreateKeyValue(string _schluessel, string _wert)
    {
      return new BT_ErfassungsfeldInfoApp { Schluessel = _schluessel, Wert = _wert };
    }

    /// <summary> Erstellt ein neues Browser Call Fehler Key Value Paar. </summary>
    public static BT_ErfassungsfeldInfoApp CreateFehler(string _fehlerText)
    {
      return new BT_ErfassungsfeldInfoApp { Schluessel = SchluesselFehler, Wert = _fehlerText };
    }

    /// <summary> Erstellt ein neues Browser Call Hinweis Key Value Paar. </summary>
    public static BT_ErfassungsfeldInfoApp CreateHinweis(string _hinweisText)
    {
      return new BT_ErfassungsfeldInfoApp { Schluessel = SchluesselHinweis, Wert = _hinweisText };
    }

    /// <summary>
    /// Akzeptiert einen (hier nicht nullbaren) decimal und formatiert ihn ohne Nachkommastellen.
    /// </summary>
    public static BT_ErfassungsfeldInfoApp CreateNK0(string _schluessel, decimal _wert)
    {
      return new BT_ErfassungsfeldInfoApp
      {
        Schluessel = _schluessel,
        // Runden, ohne Tausendertrenner
        Wert = _wert.ToString("###0")
      };
    }

    /// <summary>
    /// Akzeptiert einen (hier nicht nullbaren) decimal und formatiert ihn mit Cent.
    /// </summary>
    public static BT_ErfassungsfeldInfoApp CreateNK2(string _schluessel, decimal _wert)
    {
      return new BT_ErfassungsfeldInfoApp
      {
        Schluessel = _schluessel,
        Wert = _wert.ToString("###0.00")
      };
    }

    /// <summary>
    /// Akzeptiert einen (hier nicht nullbaren) decimal und formatiert ihn ohne Nachkommastellen, inkl. Tausendertrenner.
    /// </summary>
    public static BT_ErfassungsfeldInfoApp CreateNK0mitTausendertrenner(string _schluessel, decimal _wert)
    {
      return new BT_ErfassungsfeldInfoApp
      {
        Schluessel = _schluessel,
        // Runden, mit Tausendertrenner
        Wert = _wert.ToString("#,###0")
      };
    }

    /// <summary>
    /// Akzeptiert einen (hier nicht nullbaren) decimal und formatiert ihn mit Cent, inkl. Tausendertrenner.
    /// </summary>
    public static BT_ErfassungsfeldInfoApp CreateNK2mitTausendertrenner(string _schluessel, decimal _wert)
    {
      return new BT_ErfassungsfeldInfoApp
      {
        Schluessel = _schluessel,
        Wert = _wert.ToString("#,###0.00")
      };
    }
    #endregion Methods
  }
}
