/*
 * Declares animal data: a nullable kind key, name and registration strings, a birth date, sex and
 * usage keys, and a colour string.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Sachen
{
	public interface IBT_Tier
	{
		Nullable<BT_ST_Tierart> ArtID { get; set; }
		/// <summary>
		/// Rasse and Hunderasse are separate string lists, so more than one breed can be recorded,
		/// and nothing here ties Hunderasse to ArtID.
		/// </summary>
		BT_List<string> Rasse { get; set; }
		BT_List<string> Hunderasse { get; set; }
		string Name { get; set; }
		string Registriernummer { get; set; }
		Nullable<DateTime> Geburtsdatum_DateTime { get; set; }
		Nullable<BT_ST_TierGeschlecht> Geschlecht { get; set; }
		string Farbe { get; set; }
		Nullable<BT_ST_TierNutzungsart> Nutzungsart { get; set; }
	}
}
