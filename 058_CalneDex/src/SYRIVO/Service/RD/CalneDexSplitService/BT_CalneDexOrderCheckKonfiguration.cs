using System.Configuration;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  /// <summary>
  ///   SYRIVO.net Onlineorder Konfiguration
  /// </summary>
  public class BT_CalneDexOrderCheckKonfiguration : BT_BasisKonfiguration
  {
    #region Eigenschaften

    /// <summary>
    ///   Ruft den Zugriffspfad auf die Zugriffsinformationen für die Datenbanken ab.
    /// </summary>
    [ConfigurationProperty("Zugriffsinformation", IsRequired = false, DefaultValue = "")]
    public string Zugriffsinformation
    {
      // Returns the empty-string default when the attribute is absent, so callers must handle ""
      // as not configured.
      get { return (string)this["Zugriffsinformation"]; }
      set { this["Zugriffsinformation"] = value; }
    }

    #endregion
  }
}
