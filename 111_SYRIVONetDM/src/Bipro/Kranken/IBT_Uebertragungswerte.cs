/*
 * Groups the transfer data for one person: person number, check code, insurer, policy number, and
 * separate care and health transfer values.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_Uebertragungswerte
	{
		String PersonNummer { get; set; }
		String Pruefcode { get; set; }
		BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }
		/// <summary>
		/// The policy number is a BT_Vertragsnummer object, not a string.
		/// </summary>
		BT_Vertragsnummer Versicherungsscheinnummer { get; set; }
		BT_UebertragungswertPflege Pflege { get; set; }
		BT_UebertragungswertKranken Kranken { get; set; }
	}

}
