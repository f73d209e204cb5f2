/*
 * Result of an insurer search, holding one BT_Versicherungsunternehmen from the Allgemein
 * namespace.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.KontextVersicherer
{
	public interface IBT_VersicherersucheErgebnis
	{
		BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }
	}

}
