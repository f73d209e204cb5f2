/*
 * Extends the vehicle contract with a Wagniskennziffer setter method. Its
 * Fahrzeugidentifizierungsnummer getter has the same signature as the inherited one, so one public
 * method satisfies both.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug
{
	public interface IBiPROZugriffKradTrikeQuad : IBiPROZugriffFahrzeug, IBiPROZugriffGegenstand
	{
		string GetFahrzeugidentifizierungsnummer();

		void SetWagniskennziffer(string wagniskennziffer);
	}
}
