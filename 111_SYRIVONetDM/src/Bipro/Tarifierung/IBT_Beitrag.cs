/*
 * Declares one premium entry: a BT_Enum...Basis kind, an amount with its currency and payment
 * mode, a percentage, a BT_Dauer, a collection period and a list of taxes.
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
	public interface IBT_Beitrag
	{
		BT_EnumBeitragBasis ArtID { get; set; }
		Nullable<Decimal> Betrag { get; set; }
		Nullable<BT_ST_Waehrungsschluessel> Waehrung { get; set; }
		Nullable<BT_ST_Zahlungsweise> Zahlungsweise { get; set; }
		/// <summary>
		/// Betrag and Prozentsatz are separate nullables, and this contract does not say which one
		/// applies when both are set.
		/// </summary>
		Nullable<Decimal> Prozentsatz { get; set; }
		BT_Dauer Dauer { get; set; }
		BT_Zeitraum Erhebung { get; set; }
		BT_List<BT_Steuer> Steuer { get; set; }
	}
}
