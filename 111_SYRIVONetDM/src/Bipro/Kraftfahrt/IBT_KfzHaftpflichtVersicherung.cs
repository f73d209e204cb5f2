/*
 * Motor liability cover: a cover type plus no-claims and rating members that match the full-cover
 * interface.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_KfzHaftpflichtVersicherung
	{
		BT_EnumDeckungsartKHBasis Deckungsart { get; set; }

		#region

		// 2. CodeGen: new property interface section
		BT_EnumSFKlasseKHBasis SFKlasse { get; set; }
		BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund { get; set; }
		Nullable< Int32 > Rabattgrundjahr { get; set; }
		Nullable< Int32 > SchadenfreieJahre { get; set; }
		Nullable< Decimal > Beitragssatz { get; set; }
		Nullable< Int32 > Typklasse { get; set; }
		String Regionalklasse { get; set; }
		#endregion
	}

}
