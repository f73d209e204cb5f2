/*
 * Proof record for motor business: the kind of proof and an optional status.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_Nachweis
	{
		BT_EnumNachweisartBasis ArtID { get; set; }
		Nullable< BT_ST_Nachweisstatus > Status { get; set; }
	}

}
