/*
 * Practitioner question carrying its answer object, so the question and the answer nest one level
 * deep.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_FrageBehandler
	{
		BT_AntwortBehandler AntwortBehandler { get; set; }
	}

}
