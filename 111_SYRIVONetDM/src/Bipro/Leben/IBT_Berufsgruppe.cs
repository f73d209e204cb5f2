/*
 * Occupation group, identified only by its kind through ArtID.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_Berufsgruppe
	{
		BT_EnumBerufsgruppeBasis ArtID { get; set; }
	}
}
