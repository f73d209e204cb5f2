/*
 * Has the same single Tarifierung property as IBT_QuoteRequest, so both directions of a quote
 * share one payload type.
 */
namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	public interface IBT_QuoteResponse
	{
		SYRIVO.Net.DM.Bipro.Tarifierung.BT_Tarifierung Tarifierung
		{
			get;
			set;
		}
	}
}
