/*
 * Four read-only nullable decimal amounts, one for each Zahlweise.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface IBeitraegeZahlweiseZugriff
	{
		decimal? Jährlich { get; }

		decimal? Halbjährlich { get; }

		decimal? Vierteljährlich { get; }

		decimal? Monatlich { get; }
	}
}
