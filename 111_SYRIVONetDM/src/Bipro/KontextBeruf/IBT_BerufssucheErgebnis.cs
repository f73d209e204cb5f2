/*
 * Result of an occupation search, carrying one BT_Berufstaetigkeit from the Partner namespace.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Bipro.KontextBeruf
{
	public interface IBT_BerufssucheErgebnis
	{
		BT_Berufstaetigkeit Berufstaetigkeit { get; set; }
	}

}
