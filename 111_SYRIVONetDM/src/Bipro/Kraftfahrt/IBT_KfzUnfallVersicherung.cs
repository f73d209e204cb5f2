/*
 * Motor accident cover, described only by an optional cover type value.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_KfzUnfallVersicherung
	{
		Nullable< BT_ST_DeckungsartKU > Deckungsart { get; set; }
	}

}
