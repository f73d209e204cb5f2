/*
 * Declares address metadata: two nullable keys, a mailbox string, an address suffix string and a
 * nullable preference flag.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	public interface IBT_Partneranschrift
	{
		Nullable<BT_ST_Anschriftart> ArtID { get; set; }
		string Postfach { get; set; }
		string Adresszusatz { get; set; }
		Nullable<BT_ST_Adresstyp> Adresstyp { get; set; }
		/// <summary>
		/// The preference flag is stored per address, so nothing here stops several addresses in
		/// one partner's list from all being true.
		/// </summary>
		Nullable<Boolean> BevorzugteKorrespondenzanschrift { get; set; }
	}
}
