/*
 * Declares income figures as nullable decimals, so a missing amount stays distinct from 0, plus a
 * currency key and one nested BT_VermoegenswirksameLeistung object.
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
	public interface IBT_Einkommen
	{
		Nullable<Decimal> AnzahlGehaelterProJahr { get; set; }
		/// <summary>
		/// Monthly and yearly amounts are stored independently, and no value is derived from
		/// another here.
		/// </summary>
		Nullable<Decimal> Nettomonatseinkommen { get; set; }
		Nullable<Decimal> Nettojahreseinkommen { get; set; }
		Nullable<BT_ST_Waehrungsschluessel> Waehrung { get; set; }
		Nullable<Decimal> Bruttomonatseinkommen { get; set; }
		Nullable<Decimal> Bruttojahreseinkommen { get; set; }
		BT_VermoegenswirksameLeistung VermoegenswirksameLeistung { get; set; }
	}
}
