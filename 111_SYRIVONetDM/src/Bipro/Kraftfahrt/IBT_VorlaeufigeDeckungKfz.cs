/*
 * Provisional motor cover: a granted flag, a line of business, a from-registration flag and a
 * start held as a plain string.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_VorlaeufigeDeckungKfz
	{
		Nullable< Boolean > VorlaeufigeDeckungGewaehrt { get; set; }
		Nullable< BT_ST_Sparte > Sparte { get; set; }
		Nullable< Boolean > AbTagDerZulassung { get; set; }
		String Beginn { get; set; }
	}

}
