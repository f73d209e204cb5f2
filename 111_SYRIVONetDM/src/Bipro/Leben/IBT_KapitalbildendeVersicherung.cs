/*
 * Endowment insurance, adding one flexible payout period as a BT_Zeitraum.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_KapitalbildendeVersicherung
	{
		BT_Zeitraum FlexibleAuszahlphase { get; set; }
	}

}
