/*
 * Vehicle search result holding a list of vehicles; the element type is written with its full
 * namespace.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Fahrzeug;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_FahrzeugsucheErgebnis
	{
		BT_List<SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Fahrzeug> Fahrzeug { get; set; }
	}

}
