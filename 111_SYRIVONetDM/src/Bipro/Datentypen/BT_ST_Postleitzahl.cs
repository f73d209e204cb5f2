/*
 * Checks a postcode string's length against the range 0 to 6 in the static IsValid. On failure it
 * returns false and puts into _e a BT_Exception that wraps an error message from the factory
 * singleton.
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
	[XmlType(TypeName="ST_Postleitzahl", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Postleitzahl
	{
		private static int m_MaxLength = 6;
		private static int m_MinLength = 0;
		public static bool IsValid(string _postleitzahl, out BT_Exception _e)
		{
			_e = null;
			// The maximum is tested first, so "1234567" (length 7) fails with TextZuLang. A null
			// argument throws here rather than returning false.
			if (_postleitzahl.Length > m_MaxLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
				_e = new BT_Exception(_meldung);
				return false;
			}
			if (_postleitzahl.Length < m_MinLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuKurz);
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}
	}
}
