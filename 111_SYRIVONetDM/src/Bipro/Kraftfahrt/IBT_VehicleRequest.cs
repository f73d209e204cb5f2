/*
 * Vehicle request wrapper holding a single search object of type BT_Fahrzeugsuche.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_VehicleRequest
	{
		BT_Fahrzeugsuche Fahrzeugsuche { get; set; }
	}

}
