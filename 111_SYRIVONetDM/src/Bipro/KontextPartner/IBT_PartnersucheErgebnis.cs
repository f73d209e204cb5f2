/*
 * Result of a partner search, carrying one BT_Partner record.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Bipro.KontextPartner
{
	public interface IBT_PartnersucheErgebnis
	{
		BT_Partner Partner { get; set; }
	}

}
