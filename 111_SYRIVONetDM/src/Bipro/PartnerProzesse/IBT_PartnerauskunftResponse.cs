/*
 * Wraps a single BT_Partnerauskunft, so the reply carries back the same inquiry structure as the
 * request.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.PartnerProzesse
{
	public interface IBT_PartnerauskunftResponse
	{
		BT_Partnerauskunft Partnerauskunft { get; set; }
	}
}
