/*
 * Allowance data: eligibility, previous-year income of the holder and the partner, the
 * own-contribution kind, a netting flag and the list of children.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_ZulagenDaten
	{
		Nullable< BT_ST_Foerderungsberechtigung > Foerderungsberechtigung { get; set; }
		Nullable< Decimal > EinkommenVorjahr { get; set; }
		Nullable< Decimal > EinkommenVorjahrPartner { get; set; }
		Nullable< BT_ST_Eigenbeitragsart > Eigenbeitragsart { get; set; }
		Nullable< Boolean > Verrechnungsmodell { get; set; }
		/// <summary>
		/// The children are BT_Kind items, each with its own support age limit.
		/// </summary>
		BT_List<BT_Kind> Kinder { get; set; }
	}

}
