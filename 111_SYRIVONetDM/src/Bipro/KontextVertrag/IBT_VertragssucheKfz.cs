/*
 * Motor contract search keys: registration plate, vehicle identification number and insurance
 * confirmation number, all plain strings.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.DM.Bipro.KontextVertrag
{
	public interface IBT_VertragssucheKfz
	{
		String AmtlichesKennzeichen { get; set; }
		String Fahrzeugidentifizierungsnummer { get; set; }
		String Versicherungsbestaetigungsnummer { get; set; }
	}

}
