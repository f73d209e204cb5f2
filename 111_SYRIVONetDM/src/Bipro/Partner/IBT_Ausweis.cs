/*
 * Identity document: type, issuing authority, issue date, number and expiry date; the three
 * non-string members are nullable.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	public interface IBT_Ausweis
	{
		Nullable< BT_ST_Ausweistyp > Ausweistyp { get; set; }
		String AusstellendeBehoerde { get; set; }
		Nullable< DateTime > Austellungsdatum_DateTime { get; set; }
		String Ausweisnummer { get; set; }
		Nullable< DateTime > GueltigBis_DateTime { get; set; }
	}

}
