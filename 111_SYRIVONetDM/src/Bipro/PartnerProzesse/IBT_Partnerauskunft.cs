/*
 * Declares a partner inquiry: a PartnernummerVU string, a BT_Partner object and an insurer object.
 * Nothing here keeps that string equal to the PartnernummerVU inside the Partner.
 */
using System.Xml.Schema;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.PartnerProzesse
{
	public interface IBT_Partnerauskunft
	{
		string PartnernummerVU { get; set; }
		Bipro.Partner.BT_Partner Partner { get; set; }
		Bipro.Allgemein.BT_Versicherungsunternehmen Versicherungsunternehmen { get; set; }
	}
}
