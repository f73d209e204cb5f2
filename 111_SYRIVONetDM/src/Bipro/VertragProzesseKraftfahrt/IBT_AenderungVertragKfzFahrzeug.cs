/*
 * A vehicle change carries the keeper as a BT_Partner and the new registration plate as a
 * BT_Kennzeichen.
 */
namespace SYRIVO.Net.DM.Bipro.VertragProzesseKraftfahrt
{
	public interface IBT_AenderungVertragKfzFahrzeug
	{
		SYRIVO.Net.DM.Bipro.Partner.BT_Partner Halter
		{
			get;
			set;
		}

		SYRIVO.Net.DM.Bipro.Fahrzeug.BT_Kennzeichen NeuesKennzeichen
		{
			get;
			set;
		}
	}
}
