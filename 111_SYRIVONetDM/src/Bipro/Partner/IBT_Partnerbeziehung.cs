/*
 * Declares one member, Art, whose BT_EnumPartnerbeziehungBasis value classifies the relationship.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	public interface IBT_Partnerbeziehung
	{
		BT_EnumPartnerbeziehungBasis Art { get; set; }
	}
}
