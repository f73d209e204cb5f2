/*
 * Life risk factors: a non-smoker flag, lists of stays abroad, hazards, hobbies and other
 * policies, plus body data.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_Risiko
	{
		Nullable< Boolean > Nichtraucher { get; set; }
		BT_List<BT_Auslandsaufenthalt> Auslandsaufenthalt { get; set; }
		BT_List<BT_Gefahr> Gefahr { get; set; }
		BT_List<BT_Hobby> Hobby { get; set; }
		/// <summary>
		/// This is written with its full Partner namespace, so the member always binds to that
		/// BT_Gesundheitsdaten.
		/// </summary>
		SYRIVO.Net.DM.Bipro.Partner.BT_Gesundheitsdaten Koerper { get; set; }
		BT_List<BT_VorNebenVersicherung> VorNebenversicherung { get; set; }
	}

}
