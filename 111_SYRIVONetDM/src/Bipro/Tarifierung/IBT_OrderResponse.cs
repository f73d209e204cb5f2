/*
 * Wraps one BT_Antrag for the reply, so the request and reply share one member shape.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_OrderResponse
	{
		BT_Antrag Antrag { get; set; }
	}
}
