/*
 * Partner search criteria: name, address parts, birth date, policy and partner numbers, and the
 * insurer to query.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.KontextPartner
{
	public interface IBT_Partnersuche
	{
		String Name { get; set; }
		String Vorname { get; set; }
		String Strasse { get; set; }
		String Postleitzahl { get; set; }
		String Ort { get; set; }
		/// <summary>
		/// Country is a nullable code, so BT_ST_Laenderkennzeichen must be a value type, unlike the
		/// string address fields around it.
		/// </summary>
		Nullable< BT_ST_Laenderkennzeichen > Land { get; set; }
		String Postfach { get; set; }
		Nullable< DateTime > Geburtsdatum_DateTime { get; set; }
		String Versicherungsscheinnummer { get; set; }
		String PartnernummerVM { get; set; }
		BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }
	}

}
