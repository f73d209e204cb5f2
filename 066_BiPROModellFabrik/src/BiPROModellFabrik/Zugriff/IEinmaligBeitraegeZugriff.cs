/*
 * Pairs two read-only nullable decimal amounts: EinmaligBrutto and EinmaligNetto.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface IEinmaligBeitraegeZugriff
	{
		decimal? EinmaligBrutto { get; }

		decimal? EinmaligNetto { get; }
	}
}
