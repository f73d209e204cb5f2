/*
 * Life elementary product: occupation group, interest rates, surplus use before and after benefit,
 * product attributes and group, end age, options, value histories and insured persons.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_Elementarprodukt
	{
		BT_Berufsgruppe Berufsgruppe { get; set; }
		Nullable< Decimal > Hochrechnungszins { get; set; }
		/// <summary>
		/// This is a nullable flag, so main-cover status can be unset as well as true or false.
		/// </summary>
		Nullable< Boolean > IstHauptversicherung { get; set; }
		Nullable< Decimal > Rechnungszins { get; set; }
		BT_EnumUeberschussverwendungBasis UeberschussverwendungNachLeistung { get; set; }
		BT_EnumUeberschussverwendungBasis UeberschussverwendungVorLeistung { get; set; }
		BT_List<BT_ST_Produktattribut> Produktattribut { get; set; }
		Nullable< BT_ST_Produktgruppe > Produktgruppe { get; set; }
		Nullable< Boolean > BeitragWeitererhebenBeiAblauf { get; set; }
		Nullable< Int32 > Endalter { get; set; }
		Nullable< Boolean > Umstellungsoption { get; set; }
		BT_List<BT_Verlauf> Verlauf { get; set; }
		/// <summary>
		/// One co-insured person and one insured person, each a single object rather than a list.
		/// </summary>
		BT_MitversichertePerson MitversichertePerson { get; set; }
		BT_VersichertePerson VersichertePerson { get; set; }
	}

}
