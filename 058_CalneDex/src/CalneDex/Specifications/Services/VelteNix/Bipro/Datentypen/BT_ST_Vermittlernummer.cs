/*
 * Checks a Vermittlernummer string against the same bounds of 0 to 17 characters as BT_ST_Text017.
 * It returns false together with a BT_Exception instead of throwing.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Logging;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
	[DataContract]
	[Serializable]
	[XmlTypeAttribute(TypeName="ST_Vermittlernummer", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Vermittlernummer 
	{
		/// <summary>
		/// The argument must not be null, since Length is read first. Example: 18 characters gives
		/// "TextZuLang" and false; 17 gives true with _e left null.
		/// </summary>
		public static bool IsValid(string _vermittlernummer, out BT_Exception _e)
		{
			_e = null;
			if (_vermittlernummer.Length > m_MaxLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "TextZuLang");
				_e = new BT_Exception(_meldung);
				return false;
			}
			if (_vermittlernummer.Length < m_MinLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "TextZuKurz");
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}

        private static int m_MaxLength = 17;
        private static int m_MinLength = 0;
    }
}
