/*
 * Pairs a nullable kind key with a free-text address string; nothing here checks the address
 * format against the kind.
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
	public interface IBT_Kommunikationsverbindung
	{
		Nullable<BT_ST_Kommunikationstyp> ArtID { get; set; }
		string Kommunikationsadresse { get; set; }
	}
}
