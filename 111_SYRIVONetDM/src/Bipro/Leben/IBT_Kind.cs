/*
 * Child entry holding only an optional maximum age for support.
 */
using System;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_Kind
	{
		Nullable< Int32 > Foerderungshoechstalter { get; set; }
	}
}
