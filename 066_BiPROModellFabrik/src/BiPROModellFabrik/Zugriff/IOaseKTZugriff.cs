/*
 * Own Zahlweise amounts plus four further per-Zahlweise sets; Unfallmeldestecker instead has
 * one-off brutto and netto amounts.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface IOaseKTZugriff : IBeitraegeZahlweiseZugriff
	{
		IBeitraegeZahlweiseZugriff FreieWerkstattwahl { get; }

		IBeitraegeZahlweiseZugriff FahrerSchutz { get; }

		IBeitraegeZahlweiseZugriff SchutzBrief { get; }

		IBeitraegeZahlweiseZugriff UnfallHilfe { get; }

		IEinmaligBeitraegeZugriff Unfallmeldestecker { get; }
	}
}
