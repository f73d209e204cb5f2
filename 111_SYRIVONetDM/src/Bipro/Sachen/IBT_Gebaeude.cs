/*
 * Declares building data: nullable type, construction-class and roof keys, and whole-number years
 * and counts. It also holds flags for listing, cellar, roof conversion and granny flat, a purchase
 * price with its currency, and construction dates. Lists of renovations, special features and
 * construction styles sit beside one BT_Objektanschrift location.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Sachen
{
	public interface IBT_Gebaeude
	{
		Nullable<BT_ST_Gebaeudeart> ArtID { get; set; }
		string Gebaeudebeschreibung { get; set; }
		Nullable<BT_ST_Bauartklasse> Bauartklasse { get; set; }
		/// <summary>
		/// The years are plain Int32 values, not dates, and nothing checks Kernsanierungsjahr or
		/// Kaufjahr against Baujahr.
		/// </summary>
		Nullable<Int32> Baujahr { get; set; }
		Nullable<Int32> Kernsanierungsjahr { get; set; }
		Nullable<Boolean> Denkmalschutz { get; set; }
		Nullable<Int32> AnzahlStockwerke { get; set; }
		Nullable<Int32> AnzahlWohneinheiten { get; set; }
		Nullable<Boolean> Unterkellert { get; set; }
		Nullable<BT_ST_Dachart> Dachart { get; set; }
		Nullable<Boolean> AusgebautesDach { get; set; }
		BT_List<BT_EnumBauausfuehrungBasis> Bauausfuehrung { get; set; }
		Nullable<Int32> AnzahlStellplaetzeImGebaeude { get; set; }
		Nullable<Boolean> EinliegerwohnungVorhanden { get; set; }
		Nullable<Int32> Kaufjahr { get; set; }
		/// <summary>
		/// KaufpreisWaehrung holds the currency key for this amount.
		/// </summary>
		Nullable<Decimal> KaufpreisImKaufjahr { get; set; }
		Nullable<BT_ST_Waehrungsschluessel> KaufpreisWaehrung { get; set; }
		/// <summary>
		/// The two construction dates are independent nullables, and no order between them is
		/// enforced here.
		/// </summary>
		Nullable<DateTime> RohbauBeginnDatum_DateTime { get; set; }
		Nullable<DateTime> RohbauEndeDatum_DateTime { get; set; }
		Nullable<BT_ST_MaterialLeitungswassernetz> MaterialLeitungswassernetz { get; set; }
		string Fertighaushersteller { get; set; }
		BT_List<BT_Sanierung> Sanierung { get; set; }
		BT_Objektanschrift Objektanschrift { get; set; }
		BT_List<BT_GebaeudeSonderausstattung> GebaeudeSonderausstattung { get; set; }
	}
}
