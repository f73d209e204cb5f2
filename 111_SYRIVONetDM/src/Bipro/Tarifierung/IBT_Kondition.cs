/*
 * Declares a condition: category and kind values, a Wert read against its Werteinheit, a separate
 * Waehrung, a free-text Grund, and a BT_Zeitraum for its validity.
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
	public interface IBT_Kondition
	{
		BT_EnumKategorieIDBasis KategorieID { get; set; }
		BT_EnumKonditionBasis ArtID { get; set; }
		Nullable<Decimal> Wert { get; set; }
		Nullable<BT_ST_Werteinheit> Werteinheit { get; set; }
		string Grund { get; set; }
		Nullable<BT_ST_Waehrungsschluessel> Waehrung { get; set; }
		BT_Zeitraum Gueltigkeit { get; set; }
	}
}
