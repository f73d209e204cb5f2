/*
 * Combines a BT_Dauer with nullable Beginn and Ablauf dates. These three can disagree, since no
 * value is derived from the others here.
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
	public interface IBT_ObjektMitDauer
	{
		BT_Dauer Dauer { get; set; }
		Nullable<DateTime> Beginn_DateTime { get; set; }
		Nullable<DateTime> Ablauf_DateTime { get; set; }
	}
}
