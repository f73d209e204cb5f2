/*
 * Benefit history: its kind, a surplus scenario and its text, a currency, a benefit case type and
 * a list of dated entries.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_Verlauf
	{
		BT_EnumLeistungsArtVerlaufEintragBasis ArtID { get; set; }
		Nullable< BT_ST_Szenario > UeberschussSatzTyp { get; set; }
		String SzenarioBeschreibung { get; set; }
		Nullable< BT_ST_Waehrungsschluessel > Waehrung { get; set; }
		BT_EnumLeistungSchluesselBasis Leistungsfalltyp { get; set; }
		/// <summary>
		/// The entries are BT_VerlaufsEintrag items, each with a date, a kind as text and an
		/// amount.
		/// </summary>
		BT_List<BT_VerlaufsEintrag> Verlaufseintrag { get; set; }
	}

}
