/*
 * Result of the KontextFahrzeug vehicle search, holding a single BT_Fahrzeug from the Fahrzeug
 * namespace.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;

namespace SYRIVO.Net.DM.Bipro.KontextFahrzeug
{
	public interface IBT_FahrzeugsucheErgebnis
	{
		BT_Fahrzeug Fahrzeug { get; set; }
	}

}
