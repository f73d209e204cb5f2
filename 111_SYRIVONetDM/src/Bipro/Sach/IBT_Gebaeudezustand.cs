/*
 * Declares three pairs of a nullable flag and a description string. Each description is
 * independent of its flag, so text can be present while the flag is null or false.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Sach
{
	public interface IBT_Gebaeudezustand
	{
		Nullable<Boolean> Baumaengel { get; set; }
		string BaumaengelBeschreibung { get; set; }
		Nullable<Boolean> Durchnaessung { get; set; }
		string DurchnaessungBeschreibung { get; set; }
		Nullable<Boolean> Dachmaengel { get; set; }
		string DachmaengelBeschreibung { get; set; }
	}
}
