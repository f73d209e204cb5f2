/*
 * Declares an exclusion by an enum ArtID plus a string Art and Grund. Its end can be given as
 * Endetermin or as a BT_Dauer, and nothing here picks one.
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
	public interface IBT_Leistungsausschluss
	{
		BT_EnumLeistungsausschlussBasis ArtID { get; set; }
		string Art { get; set; }
		string Grund { get; set; }
		Nullable<DateTime> Endetermin_DateTime { get; set; }
		BT_Dauer Dauer { get; set; }
	}
}
