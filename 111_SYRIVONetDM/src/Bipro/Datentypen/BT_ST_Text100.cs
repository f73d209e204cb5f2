/*
 * Checks a text's length against the range 0 to 100 through IsValid. On failure it returns false
 * and sets _e to a BT_Exception wrapping an error message built by the factory.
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
	[XmlType(TypeName="ST_Text100", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Text100
	{
		private static int m_MaxLength = 100;
		private static int m_MinLength = 0;
		public static bool IsValid(string _text100, out BT_Exception _e)
		{
			_e = null;
			// Length 101 fails with TextZuLang, and _e stays null when the check passes. Null
			// input throws at Length.
			if (_text100.Length > m_MaxLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
				_e = new BT_Exception(_meldung);
				return false;
			}
			if (_text100.Length < m_MinLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuKurz);
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}
	}
}
