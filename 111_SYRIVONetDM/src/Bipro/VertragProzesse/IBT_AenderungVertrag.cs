/*
 * Describes a contract change identified only by an optional BT_ST_GeVoArt value.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesse
{
	public interface IBT_AenderungVertrag
	{
		System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_GeVoArt> ArtID
		{
			get;
			set;
		}
	}
}
