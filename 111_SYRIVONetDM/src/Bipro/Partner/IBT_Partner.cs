/*
 * Declares the core partner record. It holds name fields, identifiers as strings, a nullable tax
 * flag, and nested lists of relationships, contact links, bank links, extra data and addresses. It
 * also holds single nested objects for group contract, contact person and acting-on-behalf data.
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
	public interface IBT_Partner
	{
		Nullable<BT_ST_Anredeschluessel> Anrede { get; set; }
		string Name { get; set; }
		string Namenszusatz1 { get; set; }
		string Namenszusatz2 { get; set; }
		string PartnernummerVM { get; set; }
		string PartnernummerVU { get; set; }
		Nullable<Boolean> Vorsteuerabzugsberechtigt { get; set; }
		string PartnerID { get; set; }
		/// <summary>
		/// List members use BT_List, while single nested objects such as Gruppenvertragspartner are
		/// plain references, so a partner holds at most one of each.
		/// </summary>
		BT_List<BT_Partnerbeziehung> Partnerbeziehung { get; set; }
		BT_Gruppenvertragspartner Gruppenvertragspartner { get; set; }
		BT_List<BT_Kommunikationsverbindung> Kommunikationsverbindung { get; set; }
		BT_Vertrauensperson Vertrauensperson { get; set; }
		BT_List<BT_Bankverbindung> Bankverbindung { get; set; }
		BT_List<BT_ZusaetzlichePartnerdaten> ZusaetzlichePartnerdaten { get; set; }
		BT_List<BT_Partneranschrift> Anschrift { get; set; }
		BT_HandeltAufRechnungVon HandeltAufRechnungVon { get; set; }
	}
}
