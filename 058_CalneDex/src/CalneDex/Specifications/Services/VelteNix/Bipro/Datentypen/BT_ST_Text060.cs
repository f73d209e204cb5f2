/*
 * Checks that a string is at most 60 characters long. A failure is reported through a BT_Exception
 * built from a message-factory entry and handed back to the caller, not thrown.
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
	[XmlTypeAttribute(TypeName="ST_Text060", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Text060 
	{
		/// <summary>
		/// Length is String.Length, counted in UTF-16 units, and the argument must not be null.
		/// Example: 61 characters gives "TextZuLang" and false; 60 gives true with _e left null.
		/// </summary>
		public static bool IsValid(string _text060, out BT_Exception _e)
		{
			_e = null;
			if (_text060.Length > m_MaxLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "TextZuLang");
				_e = new BT_Exception(_meldung);
				return false;
			}
			if (_text060.Length < m_MinLength)
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "TextZuKurz");
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}

        private static int m_MaxLength = 60;
        private static int m_MinLength = 0;
    }
}
