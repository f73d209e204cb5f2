/*
 * A quote request carries exactly one BT_Tarifierung and nothing else.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_QuoteRequest
	{
		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Tarifierung Tarifierung
		{
			get;
			set;
		}
	}
}
