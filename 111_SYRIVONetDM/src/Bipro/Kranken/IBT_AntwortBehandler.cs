/*
 * Answer about a practitioner, wrapping one BT_Behandler.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_AntwortBehandler
	{
		BT_Behandler Behandler { get; set; }
	}

}
