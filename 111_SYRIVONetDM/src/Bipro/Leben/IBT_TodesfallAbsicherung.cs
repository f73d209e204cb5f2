using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	/// <summary>
	/// Age at which an orphan's pension ends.
	/// </summary>
	public interface IBT_TodesfallAbsicherung
	{
		Nullable< Int32 > Waisenrentenschlussalter { get; set; }
	}

}
