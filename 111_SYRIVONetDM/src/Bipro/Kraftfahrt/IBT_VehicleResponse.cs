/*
 * Vehicle response wrapper with the same single search member as the request.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_VehicleResponse
	{
		BT_Fahrzeugsuche Fahrzeugsuche { get; set; }
	}

}
