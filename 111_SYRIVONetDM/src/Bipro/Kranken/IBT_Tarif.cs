/*
 * Health tariff: a tariff id string, optional waiting-rule, reserve and calculation-basis codes, a
 * single-tariff flag and a percentage level.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kranken
{
	public interface IBT_Tarif
	{
		Nullable< BT_ST_Anwartschaft > AnwartschaftID { get; set; }
		Nullable< BT_ST_Berechnungsgrundlage > Berechnungsgrundlage { get; set; }
		Nullable< Boolean > Einzeltarif { get; set; }
		Nullable< Int32 > Prozentstufe { get; set; }
		String TarifID { get; set; }
		Nullable< BT_ST_Wartezeiterlass > Wartezeiterlass { get; set; }
	}

}
