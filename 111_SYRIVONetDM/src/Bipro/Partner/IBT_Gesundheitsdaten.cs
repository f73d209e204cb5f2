/*
 * Declares nullable health measurements and a date, each of which can stay null when it is not
 * captured.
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
	public interface IBT_Gesundheitsdaten
	{
		/// <summary>
		/// Groesse, Gewicht and FehlendeZaehne are Int32, so fractional values cannot be stored,
		/// and this contract fixes no unit.
		/// </summary>
		Nullable<Int32> Groesse { get; set; }
		Nullable<Int32> Gewicht { get; set; }
		/// <summary>
		/// Decimal lets the two dioptre values be both fractional and negative.
		/// </summary>
		Nullable<Decimal> DioptrienLinks { get; set; }
		Nullable<Decimal> DioptrienRechts { get; set; }
		Nullable<Int32> FehlendeZaehne { get; set; }
		Nullable<DateTime> VoraussichtlicherEntbindungstermin_DateTime { get; set; }
	}
}
