/*
 * Income protection add-on: its kind and form, an optional scale, dynamic and switch options, and
 * two durations.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_ArbeitskraftAbsicherung
	{
		BT_EnumUnfaehigkeitsZusatzArtBasis Art { get; set; }
		BT_EnumUnfaehigkeitsZusatzAuspraegungBasis Auspraegung { get; set; }
		Nullable< BT_ST_BUStaffel > Staffel { get; set; }
		Nullable< Boolean > DynamisierungDerHauptversicherungImLeistungsfall { get; set; }
		Nullable< Boolean > BUUmstellungsoption { get; set; }
		/// <summary>
		/// AbweichendeLeistungsdauer and Karenzzeit share the BT_Dauer type.
		/// </summary>
		BT_Dauer AbweichendeLeistungsdauer { get; set; }
		BT_Dauer Karenzzeit { get; set; }
	}

}
