/*
 * A collection-type change that carries only the affected partner, with no Inkassoart value of its
 * own.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_AenderungVertragInkassoart
	{
		SYRIVO.Net.DM.Bipro.Partner.BT_Partner Partner
		{
			get;
			set;
		}
	}
}
