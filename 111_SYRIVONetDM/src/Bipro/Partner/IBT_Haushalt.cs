/*
 * Declares household data: nullable counts and dates plus two BT_Enum...Basis values.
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
	public interface IBT_Haushalt
	{
		Nullable<Int32> Haushaltsgroesse { get; set; }
		Nullable<Int32> AnzahlKinder { get; set; }
		/// <summary>
		/// The youngest and oldest child dates are independent, and nothing here checks their order
		/// or whether they agree with AnzahlKinder.
		/// </summary>
		Nullable<DateTime> GeburtsdatumJuengstesKind_DateTime { get; set; }
		Nullable<DateTime> GeburtsdatumAeltestesKind_DateTime { get; set; }
		BT_EnumKinderImHaushaltBasis KinderImHaushalt { get; set; }
		BT_EnumHaushaltsartBasis Haushaltsart { get; set; }
	}
}
