/*
 * Motor prior claims for one line of business, counted for the current year and the previous year
 * as nullable integers.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_Vorschaeden
	{
		Nullable< BT_ST_Sparte > Sparte { get; set; }
		Nullable< Int32 > AnzSchaedenLaufendesJahr { get; set; }
		Nullable< Int32 > AnzSchaedenVorjahr { get; set; }
	}

}
