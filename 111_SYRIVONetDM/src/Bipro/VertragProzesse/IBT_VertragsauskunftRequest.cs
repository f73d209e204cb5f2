/*
 * A contract information request wraps a single BT_Vertragsauskunft and nothing else.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_VertragsauskunftRequest
	{
		SYRIVO.Net.DM.Bipro.VertragProzesse.BT_Vertragsauskunft Vertragsauskunft
		{
			get;
			set;
		}
	}
}
