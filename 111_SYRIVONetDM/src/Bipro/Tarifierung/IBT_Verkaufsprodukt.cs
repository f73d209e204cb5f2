/*
 * Models a sales product only as a list of BT_Produkt entries.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_Verkaufsprodukt
	{
		SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt> Produkt
		{
			get;
			set;
		}
	}
}
