/*
 * Search criteria for an occupation: a text term, an optional line of business and the insurer to
 * search in.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.KontextBeruf
{
	public interface IBT_Berufssuche
	{
		String Beruf { get; set; }
		Nullable< BT_ST_Sparte > Sparte { get; set; }
		BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }
	}

}
