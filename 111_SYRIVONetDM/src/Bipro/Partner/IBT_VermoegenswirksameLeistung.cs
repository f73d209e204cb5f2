/*
 * Declares employer and employee shares as nullable decimals with their own currency key. That key
 * is separate from the Waehrung on IBT_Einkommen, so the two can differ.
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
	public interface IBT_VermoegenswirksameLeistung
	{
		Nullable<Decimal> Arbeitgeberanteil { get; set; }
		Nullable<Decimal> Arbeitnehmeranteil { get; set; }
		Nullable<BT_ST_Waehrungsschluessel> Waehrung { get; set; }
	}
}
