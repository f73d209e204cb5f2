/*
 * Motor elementary product, listing its add-on covers as a BT_List of BT_KfzZusatzVersicherung.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_Elementarprodukt
	{
		BT_List<BT_KfzZusatzVersicherung> KfzZusatzVersicherung { get; set; }
	}

}
