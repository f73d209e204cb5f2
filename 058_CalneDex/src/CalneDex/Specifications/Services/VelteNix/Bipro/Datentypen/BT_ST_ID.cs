/*
 * Checks that an ID string is at least m_MinLength characters long, and returns a failure as a
 * BT_Exception through the out parameter.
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
  [XmlType ( TypeName = "ST_ID", Namespace = "http://www.bipro.net/namespace/datentypen" )]
  public class BT_ST_ID
  {
    private static Int32 m_MinLength = 1;

    public static bool IsValid ( String _id, out BT_Exception _e )
    {
      _e = null;

      // With the minimum at 1, only the empty string fails, with TextZuKurz. A null _id throws on
      // Length instead of returning false.
      if ( _id.Length < m_MinLength )
      {
        IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung ( BT_ST_Meldungsart.Fehler, null, "TextZuKurz" );
        _e = new BT_Exception ( _meldung );
        return false;
      }

      return true;
    }
  }
}
