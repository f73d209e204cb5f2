/*
 * Has the same single AenderungsantragVertrag property as IBT_ChangeRequest, so both directions
 * use one payload type.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_ChangeResponse
	{
		SYRIVO.Net.DM.Bipro.VertragProzesse.BT_AenderungsantragVertrag AenderungsantragVertrag
		{
			get;
			set;
		}
	}
}
