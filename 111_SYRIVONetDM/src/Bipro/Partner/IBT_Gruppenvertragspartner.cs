/*
 * Declares one group-contract link: an ID of a BT_Enum...Basis type, two number strings, and a
 * nullable status. The number strings are kept as text, so leading zeros survive.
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
	public interface IBT_Gruppenvertragspartner
	{
		BT_EnumGruppenvertragspartnerBasis ID { get; set; }
		string Mitgliedsnummer { get; set; }
		string Gruppenvertragsnummer { get; set; }
		Nullable<BT_ST_GruppenvertragspartnerStatus> Status { get; set; }
	}
}
