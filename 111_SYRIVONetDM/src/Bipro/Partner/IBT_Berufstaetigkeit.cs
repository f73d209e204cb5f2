/*
 * Declares get/set access to occupation data: free-text strings, nullable counts, dates, decimals
 * and flags, plus two BT_Enum...Basis values. Each Nullable member can stay null, which marks an
 * unknown value apart from zero or false.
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
	public interface IBT_Berufstaetigkeit
	{
		string Beruf { get; set; }
		BT_EnumStellungImBerufBasis StellungImBeruf { get; set; }
		Nullable<int> Mitarbeiteranzahl { get; set; }
		string Besoldungsgruppe { get; set; }
		Nullable<DateTime> SelbststaendigSeit_DateTime { get; set; }
		Nullable<DateTime> ArbeitsvertragBefristetBis_DateTime { get; set; }
		Nullable<DateTime> Betriebseintritt_DateTime { get; set; }
		/// <summary>
		/// KoerperlichTaetig and NichtKoerperlichTaetig are separate decimals, and nothing here
		/// keeps the two consistent.
		/// </summary>
		Nullable<Decimal> KoerperlichTaetig { get; set; }
		BT_EnumBerufsBrancheBasis Branche { get; set; }
		Nullable<Boolean> OeffentlicherDienst { get; set; }
		Nullable<Decimal> AnteilAussendienst { get; set; }
		Nullable<Boolean> Aufsichtsfuehrend { get; set; }
		Nullable<Boolean> Mitarbeitend { get; set; }
		string Berufsschluessel { get; set; }
		Nullable<Decimal> NichtKoerperlichTaetig { get; set; }
	}
}
