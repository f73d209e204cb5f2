/*
 * A vehicle contract change carries an optional current odometer reading as a 32-bit integer and a
 * registration plate.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesseKraftfahrt
{
	public interface IBT_AenderungVertragKfz
	{
		System.Nullable<System.Int32> AktuellerKilometerstand
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Kennzeichen Kennzeichen
		{
			get;
			set;
		}
	}
}
