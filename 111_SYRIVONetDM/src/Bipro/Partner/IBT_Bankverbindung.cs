/*
 * Bank details: account type, Kontonummer and Bankleitzahl as well as IBAN and BIC, the holder,
 * the institute, a direct-debit flag and an id.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	public interface IBT_Bankverbindung
	{
		Nullable< BT_ST_TypDerBankverbindung > Bankverbindung { get; set; }
		String Kontonummer { get; set; }
		String Bankleitzahl { get; set; }
		String Institut { get; set; }
		String Kontoinhaber { get; set; }
		/// <summary>
		/// IBAN and BIC are separate strings from Kontonummer and Bankleitzahl, and each can be set
		/// on its own.
		/// </summary>
		String IBAN { get; set; }
		String BIC { get; set; }
		Nullable< Boolean > Einzugsermaechtigung { get; set; }
		String Bankverbindungsnummer { get; set; }
	}

}
