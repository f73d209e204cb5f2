/*
 * Security cabinet record; apart from the two strings, every member is nullable, so the level,
 * weight and year may stay unset.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.KompositGewerbe
{
	public interface IBT_Wertschutzschrank
	{
		Nullable< BT_ST_Sicherheitsstufe > Sicherheitsstufe { get; set; }
		String Pruefvermerk { get; set; }
		String FabrikationsNummer { get; set; }
		Nullable< int > Gewicht { get; set; }
		Nullable< int > Baujahr { get; set; }
	}

}
