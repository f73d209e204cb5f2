/*
 * Holds a length as separate year and month counts, for example 2 and 6; no total is computed
 * here.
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
	public interface IBT_Dauer
	{
		Nullable<Int32> LaufzeitJahre { get; set; }
		Nullable<Int32> LaufzeitMonate { get; set; }
	}
}
