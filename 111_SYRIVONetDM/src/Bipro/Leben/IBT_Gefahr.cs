/*
 * Hazard entry described by a kind and a designation, both BT_Enum types.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_Gefahr
	{
		BT_EnumGefahrArtBasis ArtID { get; set; }
		BT_EnumGefahrBezeichnungBasis Bezeichnung { get; set; }
	}

}
