/*
 * Motor add-on cover, identified only by its kind through ArtID.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_KfzZusatzVersicherung
	{
		BT_EnumKfzZusatzVersicherungBasis ArtID { get; set; }
	}

}
