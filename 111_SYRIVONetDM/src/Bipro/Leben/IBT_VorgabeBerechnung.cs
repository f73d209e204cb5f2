/*
 * Calculation preset: what to preset (ArtID) and in which context, both BT_Enum types.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_VorgabeBerechnung
	{
		BT_EnumVorgabeBerechnungBasis ArtID { get; set; }
		BT_EnumVorgabeBerechnungKontextBasis Kontext { get; set; }
	}

}
