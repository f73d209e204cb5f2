/*
 * Declares a beneficiary clause: a nullable case key, a nullable flag and a nullable index key, a
 * string Individualabzug, and one BT_Bezugsberechtigter object.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_Bezugsrecht
	{
		Nullable<BT_ST_Leistungsfall> Leistungsfall { get; set; }
		Nullable<Boolean> UnwiderruflichesBezugsrecht { get; set; }
		Nullable<BT_ST_Bezugsrecht> IndexBerechtigter { get; set; }
		string Individualabzug { get; set; }
		BT_Bezugsberechtigter Bezugsberechtigter { get; set; }
	}
}
