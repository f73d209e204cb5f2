/*
 * Previous vehicle: registration plate, what became of it, an optional sale date and what it was
 * insured for.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_Vorfahrzeug
	{
		String AmtlichesKennzeichen { get; set; }
		Nullable< BT_ST_Verbleib > Verbleib { get; set; }
		Nullable< DateTime > VerkauftAm_DateTime { get; set; }
		Nullable< BT_ST_VorfahrzeugVersichertFuer > VorfahrzeugVersichertFuer { get; set; }
	}

}
