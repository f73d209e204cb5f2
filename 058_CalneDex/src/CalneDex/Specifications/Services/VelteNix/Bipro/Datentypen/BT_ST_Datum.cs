/*
 * Checks that a string has the shape of a four-digit year, a two-digit month and a two-digit day
 * joined by hyphens. A mismatch is reported as a BT_Exception through the out parameter.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
  [Serializable]
  [DataContract]
  [XmlType ( TypeName = "ST_Datum", Namespace = "http://www.bipro.net/namespace/datentypen" )]
  public class BT_ST_Datum
  {
    public static bool IsValid ( String _datum, out BT_Exception _e )
    {
      _e = null;

      // The character classes check shape, not the calendar: month digits 00 to 19 and day digits
      // 00 to 39 all match. \z, unlike $, rejects a trailing newline. The Regex is rebuilt on
      // every call.
      Regex _regErg = new Regex(@"^\d{4}\-[0-1][0-9]-[0-3][0-9]\z");
      // The pattern is anchored, so the whole string must match. A null _datum throws.
      if (!_regErg.IsMatch(_datum))
      {
        IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "FalschesDatumsFormat");
        _e = new BT_Exception(_meldung);
        return false;
      }
        

      return true;
    }
  }
}
