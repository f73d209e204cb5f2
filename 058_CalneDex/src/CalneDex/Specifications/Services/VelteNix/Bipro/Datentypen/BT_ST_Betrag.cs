/*
 * Validates an optional decimal amount for ST_Betrag. IsValid enforces at most m_FractionDigits
 * decimal places and an upper bound, and reports the first failure as a BT_Exception through the
 * out parameter.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
  [Serializable]
  [DataContract]
  [XmlType(TypeName = "ST_Betrag", Namespace = "http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Betrag
	{
    private static Int32 m_FractionDigits = 2;
    /// <summary>
    /// Only this upper bound is checked; there is no lower bound.
    /// </summary>
    private static Decimal m_TotalDigits = 9999999999.99m;

    public static bool IsValid(Decimal? _betrag, out BT_Exception _e)
    {
      _e = null;

      // A null amount skips this test. It also compares false against the bound below, so null is
      // valid. Example: 12.345 rounds to 12.34, which differs, so the result is
      // NachkommstellenZuGross; 12.30 passes.
      if (_betrag != null
        && Math.Round((decimal)_betrag, m_FractionDigits) != (decimal)_betrag)
      {
        IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "NachkommstellenZuGross");
        _e = new BT_Exception(_meldung);
        return false;
      }

      if (_betrag > m_TotalDigits)
      {
        IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "WertZuGross");
        _e = new BT_Exception(_meldung);
        return false;
      }

      return true;
    }
	}
}
