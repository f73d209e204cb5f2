/*
 * Declares two nullable decimals and a nested BT_Kirchensteuer object, so that data is reached
 * through a second object rather than through flat fields.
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
	public interface IBT_Einkommenssteuer
	{
		Nullable<Decimal> Grenzsteuersatz { get; set; }
		Nullable<Decimal> Freibetrag { get; set; }
		BT_Kirchensteuer Kirchensteuer { get; set; }
	}
}
