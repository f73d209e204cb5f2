/*
 * Checks a checksum string's length against the range 1 to 255 through IsValid. It returns false
 * and fills _e with a BT_Exception holding the matching error message when the length falls
 * outside that range.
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
	[XmlType(TypeName="ST_Pruefsumme", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Pruefsumme
	{
		private static int m_MaxLength = 255;
		private static int m_MinLength = 1;
		public static bool IsValid(string _pruefsumme, out BT_Exception _e)
		{
			_e = null;
			if (_pruefsumme.Length > m_MaxLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
				_e = new BT_Exception(_meldung);
				return false;
			}
			// Because the minimum is 1, an empty string (length 0) fails here with TextZuKurz. A
			// null argument has already thrown at the length check above.
			if (_pruefsumme.Length < m_MinLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuKurz);
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}
	}
}
