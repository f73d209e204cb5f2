/*
 * Checks a process ID string's length against the range 0 to 255 in the static IsValid. It returns
 * false and sets _e to a BT_Exception that wraps the factory's error message when a bound is
 * broken.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
	[Serializable]
	[DataContract]
	[XmlType(TypeName="ST_ProzessID", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_ProzessID
	{
		private static int m_MaxLength = 255;
		private static int m_MinLength = 0;
		public static bool IsValid(string _prozessid, out BT_Exception _e)
		{
			_e = null;
			// The maximum is checked before the minimum, so a 256-character ID reports TextZuLang.
			// Passing null throws here.
			if (_prozessid.Length > m_MaxLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
				_e = new BT_Exception(_meldung);
				return false;
			}
			if (_prozessid.Length < m_MinLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuKurz);
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}
	}
}
