/*
 * Wraps one BT_AenderungsantragPartner as the request body; its single member has the same type as
 * the member of IBT_ChangeResponse.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.PartnerProzesse
{
	public interface IBT_ChangeRequest
	{
		BT_AenderungsantragPartner AenderungsantragPartner { get; set; }
	}
}
