/*
 * Annuity options: premium refund flags on death and on expiry, expiry management, a child
 * transition age and five BT_Dauer periods.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_Rente
	{
		Nullable< Boolean > BeitragsRueckgewaehrBeiTod { get; set; }
		Nullable< Boolean > BeitragsRueckgewaehrBeiAblauf { get; set; }
		Nullable< Boolean > Ablaufmanagement { get; set; }
		/// <summary>
		/// The age is held as a nullable integer, unlike the periods below.
		/// </summary>
		Nullable< Int32 > UebergangsalterKind { get; set; }
		BT_Dauer Garantiezeit { get; set; }
		BT_Dauer Abrufphase { get; set; }
		BT_Dauer UebergangVN { get; set; }
		BT_Dauer Aufschubzeit { get; set; }
		BT_Dauer FlexibleAuszahlphase { get; set; }
	}

}
