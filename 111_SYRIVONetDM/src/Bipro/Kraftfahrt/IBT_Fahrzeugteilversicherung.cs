/*
 * Partial-cover motor data: a deductible, an optional Typklasse number and a Regionalklasse kept
 * as a string.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_Fahrzeugteilversicherung
	{
		BT_EnumSelbstbeteiligungKfzBasis SelbstbeteiligungKFT { get; set; }
		Nullable< Int32 > Typklasse { get; set; }
		String Regionalklasse { get; set; }
	}

}
