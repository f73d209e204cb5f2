/*
 * One history entry: an optional date, a kind as text and an optional amount.
 */
using System;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_VerlaufsEintrag
	{
		Nullable< DateTime > Termin_DateTime { get; set; }
		String Art { get; set; }
		Nullable< Decimal > Betrag { get; set; }
	}

}
