/*
 * Groups four lists under an elementary product. The Dynamik, Leistungsausschluss and
 * VersicherungssummeOderLeistung lists also appear on IBT_Produkt, so the same kinds of data can
 * sit at either level.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_Elementarprodukt
	{
		BT_List<BT_FondsPortfolio> FondsPortfolio { get; set; }
		BT_List<BT_Leistungsausschluss> Leistungsausschluss { get; set; }
		BT_List<BT_VersicherungssummeOderLeistung> VersicherungssummeOderLeistung { get; set; }
		BT_List<BT_Dynamik> Dynamik { get; set; }
	}
}
