/*
 * Declares legal-entity data: a nullable legal-form key and founding date, a tax number held as
 * text, a branch value and one nested BT_Vertretungsberechtigter object.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	public interface IBT_JuristischePerson
	{
		Nullable<BT_ST_Rechtsform> Rechtsform { get; set; }
		string Steuernummer { get; set; }
		Nullable<DateTime> Gruendungsdatum_DateTime { get; set; }
		/// <summary>
		/// This uses the same BT_EnumBerufsBrancheBasis type as IBT_Berufstaetigkeit.Branche, so
		/// both draw on one value set.
		/// </summary>
		BT_EnumBerufsBrancheBasis Branche { get; set; }
		BT_Vertretungsberechtigter Vertretungsberechtigter { get; set; }
	}
}
