/*
 * Insurer search criteria: name and town as text plus an optional line of business.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.KontextVersicherer
{
	public interface IBT_Versicherersuche
	{
		String Name { get; set; }
		String Ort { get; set; }
		Nullable< BT_ST_Sparte > Sparte { get; set; }
	}

}
