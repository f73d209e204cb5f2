/*
 * Has the same single Vertragsauskunft property as IBT_VertragsauskunftRequest, so both directions
 * use one payload type.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_VertragsauskunftResponse
	{
		SYRIVO.Net.DM.Bipro.VertragProzesse.BT_Vertragsauskunft Vertragsauskunft
		{
			get;
			set;
		}
	}
}
