/*
 * Declares only a PartnerID string, so a role refers to a partner by key instead of holding the
 * partner object.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	public interface IBT_Partnerrolle
	{
		string PartnerID { get; set; }
	}
}
