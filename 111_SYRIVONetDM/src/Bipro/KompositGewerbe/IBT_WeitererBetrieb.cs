/*
 * Describes another business by an optional distance value and an optional insured flag.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	public interface IBT_WeitererBetrieb
	{
		Nullable< BT_ST_EntfernungAngabe > Entfernungsangabe { get; set; }
		Nullable< Boolean > Versichert { get; set; }
	}

}
