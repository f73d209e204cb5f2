/*
 * Range check for fund numbers, used by the Fondsnummer setter of BT_FondsAnteilErweiterung.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DB;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
  /// <summary>
  /// Fondsnummer
  /// </summary>
  [Serializable()]  
  [XmlTypeAttribute(TypeName = "ST_Fondsnummer", Namespace="http://services.insurer.example/bipro/zendelio-tarifierung")]
  [DataContractAttribute]
  public class BT_ST_Fondsnummer  
  {
    /// <summary>
    /// Widens the number to decimal? and compares it with the 999999 limit. 1000000 fails and
    /// returns a WertZuGross BT_Exception in _e. 999999, negative values and null all pass, because
    /// a lifted comparison with null is false.
    /// </summary>
    public static bool IsValid(int? _fondsnummer, out BT_Exception _e)
    {
      _e = null;
      
      decimal? _value = _fondsnummer;
      
      if (_value > m_TotalDigits)
      {
         var msg = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.WertZuGross);
         _e = new BT_Exception(msg);
      return false;
      }
      return true;
    }
    
    public virtual void Initialize ()
    {
    }
    #region Statics
    #region Constants
    private static decimal m_TotalDigits = 999999;
    #endregion
    #endregion
  }
}
