/*
 * Declares a product: a nullable Sparte key, a BT_EnumPaketBasis value and four lists. Its
 * Dynamik, Leistungsausschluss and VersicherungssummeOderLeistung lists use the same element types
 * that IBT_Elementarprodukt declares.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_Produkt
	{
		Nullable<BT_ST_Sparte> Sparte { get; set; }
		BT_EnumPaketBasis Paket { get; set; }
		BT_List<BT_Dynamik> Dynamik { get; set; }
		BT_List<BT_Leistungsausschluss> Leistungsausschluss { get; set; }
		BT_List<BT_Elementarprodukt> Elementarprodukt { get; set; }
		BT_List<BT_VersicherungssummeOderLeistung> VersicherungssummeOderLeistung { get; set; }
	}
}
