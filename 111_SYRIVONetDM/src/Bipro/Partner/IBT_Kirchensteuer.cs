/*
 * Declares a nullable flag and a nullable rate. Nothing links the two, so the rate can be set
 * while the flag is null or false.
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
	public interface IBT_Kirchensteuer
	{
		Nullable<Boolean> Kirchensteuer { get; set; }
		Nullable<Decimal> Kirchensteuersatz { get; set; }
	}
}
