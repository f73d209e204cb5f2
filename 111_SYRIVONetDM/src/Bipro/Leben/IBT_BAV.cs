/*
 * Occupational pension data: implementation route, funding form, group contract and company
 * numbers, commitment form and commitment date.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	public interface IBT_BAV
	{
		Nullable< BT_ST_Durchfuehrungsweg > Durchfuehrungsweg { get; set; }
		Nullable< BT_ST_Finanzierungsform > Finanzierungsform { get; set; }
		String Gruppenvertragsnummer { get; set; }
		String Firmennummer { get; set; }
		Nullable< BT_ST_Zusageform > Zusageform { get; set; }
		Nullable< DateTime > Zusagedatum_DateTime { get; set; }
	}

}
