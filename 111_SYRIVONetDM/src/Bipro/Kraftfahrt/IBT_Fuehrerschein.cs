/*
 * Driving licence data: a list of licence classes, the issue date, the issuing country and an
 * EU-licence flag.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_Fuehrerschein
	{
		/// <summary>
		/// This is a list, so one licence can carry several classes.
		/// </summary>
		BT_List<BT_ST_Fuehrerscheinklasse> Fuehrerscheinklasse { get; set; }
		Nullable< DateTime > FuehrerscheinAusstellung_DateTime { get; set; }
		Nullable< BT_ST_Laenderkennzeichen > FuehrerscheinAusstellungsLand { get; set; }
		Nullable< Boolean > EUFuehrerschein { get; set; }
	}

}
