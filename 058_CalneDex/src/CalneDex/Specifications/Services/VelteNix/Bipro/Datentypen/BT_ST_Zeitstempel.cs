/*
 * Checks that a string contains a timestamp shaped as four digits, a dash, a two-digit month, a
 * dash, a two-digit day, T, and then hours, minutes and seconds separated by colons.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Logging;
using System.Text.RegularExpressions;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
	[DataContract]
	[Serializable]
	[XmlTypeAttribute(TypeName="ST_Zeitstempel", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Zeitstempel 
	{
		/// <summary>
		/// Each digit pair is checked only by character ranges, and the pattern is unanchored, so
		/// trailing text such as fractions or a zone suffix still matches. A miss yields
		/// "FalschesZeitstempelFormat".
		/// </summary>
		public static bool IsValid(string _zeitstempel, out BT_Exception _e)
		{
			_e = null;
			Regex _regex = new Regex(@"\d{4}\-[0-1][0-9]-[0-3][0-9]T[0-2][0-9]:[0-6][0-9]:[0-6][0-9]");
			if (!_regex.IsMatch(_zeitstempel))
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "FalschesZeitstempelFormat");
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}
    }
}
