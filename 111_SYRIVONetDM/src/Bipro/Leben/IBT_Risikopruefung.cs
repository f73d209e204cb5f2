using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	/// <summary>
	/// Life risk check, held as question groups.
	/// </summary>
	public interface IBT_Risikopruefung
	{
		BT_List<BT_Fragenkomplex> Fragenkomplex { get; set; }
	}

}
