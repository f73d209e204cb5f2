/*
 * A cover change for a vehicle contract holds exactly one BT_KfzVersicherung.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesseKraftfahrt
{
	public interface IBT_AenderungVertragKfzDeckung
	{
		SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_KfzVersicherung KfzVersicherung
		{
			get;
			set;
		}
	}
}
