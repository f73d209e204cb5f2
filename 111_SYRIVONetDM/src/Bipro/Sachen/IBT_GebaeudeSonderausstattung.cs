/*
 * Declares one extra building feature as a name, a nullable decimal Wert and a nullable
 * Werteinheit that gives the unit of Wert.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Sachen
{
	public interface IBT_GebaeudeSonderausstattung
	{
		string Bezeichnung { get; set; }
		Nullable<Decimal> Wert { get; set; }
		Nullable<BT_ST_Werteinheit> Werteinheit { get; set; }
	}
}
