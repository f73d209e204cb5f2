/*
 * A change request wraps a single BT_AenderungsantragVertrag and nothing else.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_ChangeRequest
	{
		SYRIVO.Net.DM.Bipro.VertragProzesse.BT_AenderungsantragVertrag AenderungsantragVertrag
		{
			get;
			set;
		}
	}
}
