/*
 * Has every member of IOaseKTZugriff plus GAPDeckung and KaskoPlus, giving six per-Zahlweise sets
 * and one-off Unfallmeldestecker amounts.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface IOaseKVZugriff : IBeitraegeZahlweiseZugriff
	{
		IBeitraegeZahlweiseZugriff FahrerSchutz { get; }

		IBeitraegeZahlweiseZugriff FreieWerkstattwahl { get; }

		IBeitraegeZahlweiseZugriff GAPDeckung { get; }

		IBeitraegeZahlweiseZugriff KaskoPlus { get; }

		IBeitraegeZahlweiseZugriff SchutzBrief { get; }

		IBeitraegeZahlweiseZugriff UnfallHilfe { get; }

		IEinmaligBeitraegeZugriff Unfallmeldestecker { get; }
	}
}
