/*
 * Allowance-supported annuity wrapping one BT_ZulagenDaten block.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_ZulagenRente
	{
		BT_ZulagenDaten ZulagenDaten { get; set; }
	}

}
