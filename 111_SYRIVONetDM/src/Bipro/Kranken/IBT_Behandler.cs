/*
 * Practitioner data: an optional family-doctor flag and a speciality as text.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_Behandler
	{
		Nullable< Boolean > Hausarzt { get; set; }
		String Fachrichtung { get; set; }
	}

}
