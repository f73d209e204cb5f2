/*
 * Adds a nullable Steuersatz to the four inherited Zahlweise amounts.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface ISteuerBeitraegeZugriff : IBeitraegeZahlweiseZugriff
	{
		decimal? Steuersatz { get; }
	}
}
