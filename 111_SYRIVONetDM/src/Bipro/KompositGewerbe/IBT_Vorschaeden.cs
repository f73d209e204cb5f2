/*
 * Contract for a prior-damage record in the commercial line: a free-text description and cause,
 * plus an optional date, amount, line of business, currency and two yes/no flags.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	public interface IBT_Vorschaeden
	{
		String Beschreibung { get; set; }
		Nullable< DateTime > Schadendatum_DateTime { get; set; }
		Nullable< Decimal > Schadenhoehe { get; set; }
		String Schadensursache { get; set; }
		Nullable< BT_ST_Sparte > Sparte { get; set; }
		Nullable< Boolean > Vorschaden { get; set; }
		Nullable< Boolean > VorschadenNachbarschaft { get; set; }
		Nullable< BT_ST_Waehrungsschluessel > Waehrung { get; set; }
	}

}
