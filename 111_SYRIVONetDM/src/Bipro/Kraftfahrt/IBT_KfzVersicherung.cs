/*
 * Motor insurance holding its insured vehicles as a BT_List of BT_VersichertesFahrzeug.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_KfzVersicherung
	{
		BT_List<BT_VersichertesFahrzeug> VersichertesFahrzeug { get; set; }
	}

}
