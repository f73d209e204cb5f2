/*
 * Motor partner data: tariff group, an optional relation to VN, register and training flags, and
 * the first insurance start.
 */
using System;


using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	public interface IBT_PartnerdatenKfz
	{
		BT_EnumTarifgruppeBasis Tarifgruppe { get; set; }
		Nullable< BT_ST_BezugZuVN > BezugZuVN { get; set; }
		Nullable< Boolean > EintragVerkehrszentralregister { get; set; }
		Nullable< Boolean > Sicherheitstraining { get; set; }
		/// <summary>
		/// Stored as a nullable integer, not as a date.
		/// </summary>
		Nullable< Int32 > ErsterVersicherungsbeginnVN { get; set; }
	}

}
