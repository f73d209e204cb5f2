/*
 * Wraps one BT_Angebot as the request body, with the same single member as IBT_OfferResponse.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_OfferRequest
	{
		BT_Angebot Angebot { get; set; }
	}
}
