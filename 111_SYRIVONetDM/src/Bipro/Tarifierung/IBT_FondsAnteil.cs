/*
 * Declares one fund share: a nullable flag, an ISIN string and a nullable Prozentsatz; no range
 * check on the percentage is made here.
 */
using System;
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_FondsAnteil
	{
		Nullable<Boolean> Garantiefonds { get; set; }
		string ISIN { get; set; }
		Nullable<Decimal> Prozentsatz { get; set; }
	}
}
