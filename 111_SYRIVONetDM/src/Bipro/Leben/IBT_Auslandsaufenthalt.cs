/*
 * Stay abroad: a country code or region text, an optional start date and a BT_Dauer length.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_Auslandsaufenthalt
	{
		Nullable< BT_ST_Laenderkennzeichen > Land { get; set; }
		String Gebiet { get; set; }
		Nullable< DateTime > Beginn_DateTime { get; set; }
		BT_Dauer Dauer { get; set; }
	}

}
