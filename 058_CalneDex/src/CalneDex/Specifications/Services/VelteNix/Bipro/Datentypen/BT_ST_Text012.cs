/*
 * Checks that a text fits the ST_Text012 length limits. The first failure is returned as a
 * BT_Exception through the out parameter, which is left null on success.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
  [Serializable]
  [DataContract]
  [XmlType ( TypeName = "ST_Text012", Namespace = "http://www.bipro.net/namespace/datentypen" )]
  public class BT_ST_Text012
  {
    /// <summary>
    /// With this limit, a 12-character string passes and a 13-character string fails with
    /// TextZuLang.
    /// </summary>
    private static Int32 m_MaxLength = 12;
    private static Int32 m_MinLength = 0;

    public static bool IsValid ( String _text012, out BT_Exception _e )
    {
      // _e is cleared first because an out parameter must be assigned on every path, including the
      // success path.
      _e = null;

      // A null _text012 throws on Length before either check can report it.
      if ( _text012.Length > m_MaxLength )
      {
        IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung ( BT_ST_Meldungsart.Fehler, null, "TextZuLang" );
        _e = new BT_Exception ( _meldung );
        return false;
      }

      if ( _text012.Length < m_MinLength )
      {
        IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung ( BT_ST_Meldungsart.Fehler, null, "TextZuKurz" );
        _e = new BT_Exception ( _meldung );
        return false;
      }

      return true;
    }
  }
}
