/*
 * Life product: a tariff designation, lists of value histories and calculation presets, and
 * optional occupational pension data.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_Produkt
	{
		BT_EnumTarifbezeichnungBasis Tarifbezeichnung { get; set; }
		BT_List<BT_Verlauf> Verlauf { get; set; }
		BT_List<BT_VorgabeBerechnung> VorgabeBerechnung { get; set; }
		BT_BAV BAV { get; set; }
	}

}
