/*
 * Checks a tax number string's length against the range 0 to 17 through IsValid. It returns false
 * with a BT_Exception from the message factory when the length is out of range, and true
 * otherwise.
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
	[XmlType(TypeName="ST_Steuernummer", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Steuernummer
	{
		private static int m_MaxLength = 17;
		private static int m_MinLength = 0;
		public static bool IsValid(string _steuernummer, out BT_Exception _e)
		{
			_e = null;
			// An 18-character value fails here with TextZuLang, and _e stays null on success. A
			// null string throws at Length.
			if (_steuernummer.Length > m_MaxLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuLang);
				_e = new BT_Exception(_meldung);
				return false;
			}
			if (_steuernummer.Length < m_MinLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.TextZuKurz);
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}
	}
}
