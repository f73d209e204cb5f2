/*
 * Care transfer value: a date, an amount, a reference value and a start date, all nullable.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_UebertragungswertPflege
	{
		Nullable< DateTime > Datum_DateTime { get; set; }
		Nullable< Decimal > Hoehe { get; set; }
		Nullable< Decimal > Referenzwert { get; set; }
		Nullable< DateTime > Beginn_DateTime { get; set; }
	}

}
