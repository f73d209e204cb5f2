/*
 * Result of a contract search, holding one BT_Vertrag from the Vertrag namespace.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Vertrag;

namespace SYRIVO.Net.DM.Bipro.KontextVertrag
{
	public interface IBT_VertragssucheErgebnis
	{
		BT_Vertrag Vertrag { get; set; }
	}

}
