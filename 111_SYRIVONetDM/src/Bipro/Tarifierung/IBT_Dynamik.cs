/*
 * Declares a dynamic-increase rule with kind and frequency values, a nullable Wert and a category
 * key.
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
	public interface IBT_Dynamik
	{
		BT_EnumDynamikBasis ArtID { get; set; }
		BT_EnumFrequenzBasis Frequenz { get; set; }
		Nullable<Decimal> Wert { get; set; }
		/// <summary>
		/// Beginn and Ablauf are independent nullables with no order check here.
		/// </summary>
		Nullable<DateTime> Beginn_DateTime { get; set; }
		Nullable<DateTime> Ablauf_DateTime { get; set; }
		Nullable<BT_ST_DynamikKategorieID> KategorieID { get; set; }
		Nullable<Boolean> Hochrechnung { get; set; }
	}
}
