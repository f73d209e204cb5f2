/*
 * Adds three per-Zahlweise amount sets to its own four inherited Zahlweise amounts.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface IOaseKHZugriff : IBeitraegeZahlweiseZugriff
	{
		IBeitraegeZahlweiseZugriff FreieWerkstattwahl { get; }

		IBeitraegeZahlweiseZugriff FahrerSchutz { get; }

		IBeitraegeZahlweiseZugriff UnfallHilfe { get; }
	}
}
