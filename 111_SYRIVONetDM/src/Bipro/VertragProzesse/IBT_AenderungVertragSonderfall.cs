/*
 * A special-case change given only as free text in Aenderungstext, with no structured fields.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_AenderungVertragSonderfall
	{
		System.String Aenderungstext
		{
			get;
			set;
		}
	}
}
