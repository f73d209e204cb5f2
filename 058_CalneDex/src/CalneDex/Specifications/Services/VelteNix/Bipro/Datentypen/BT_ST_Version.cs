/*
 * Checks a version string against a pattern of five dot-separated groups of one to three digits.
 * When the pattern is not found, it returns false with a "FalschesVersionsFormat" BT_Exception.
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
	[XmlTypeAttribute(TypeName="ST_Version", Namespace="http://www.bipro.net/namespace/datentypen")]
	public class BT_ST_Version 
	{
		public static bool IsValid(string _version, out BT_Exception _e)
		{
			_e = null;
			Regex _regex = new Regex(@"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}");
			if (!_regex.IsMatch(_version))
			{
				IBT_Meldung _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "FalschesVersionsFormat");
				_e = new BT_Exception(_meldung);
				return false;
			}
			return true;
		}
    }
}
