/*
 * Full-cover motor data: deductibles for both full and partial cover, plus the no-claims class,
 * its reason and the rating values.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_Fahrzeugvollversicherung
	{
		BT_EnumSelbstbeteiligungKfzBasis SelbstbeteiligungKFV { get; set; }
		BT_EnumSelbstbeteiligungKfzBasis SelbstbeteiligungKFT { get; set; }

		#region

		// 2. CodeGen: new property interface section
		BT_EnumSFKlasseKFVBasis SFKlasse { get; set; }
		BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund { get; set; }
		/// <summary>
		/// Rabattgrundjahr and SchadenfreieJahre are separate nullable integers, and neither is
		/// derived from the other.
		/// </summary>
		Nullable< Int32 > Rabattgrundjahr { get; set; }
		Nullable< Int32 > SchadenfreieJahre { get; set; }
		Nullable< Decimal > Beitragssatz { get; set; }
		Nullable< Int32 > Typklasse { get; set; }
		String Regionalklasse { get; set; }
		#endregion
	}

}
