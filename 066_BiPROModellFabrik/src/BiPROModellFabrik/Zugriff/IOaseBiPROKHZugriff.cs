/*
 * Groups Brutto, Netto and Steuer amount sets with two IOaseKHZugriff views: plain and Komplett.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface IOaseBiPROKHZugriff
	{
		IBeitraegeZahlweiseZugriff BruttoBeitraege { get; }

		IBeitraegeZahlweiseZugriff NettoBeitraege { get; }

		ISteuerBeitraegeZugriff SteuerBeitraege { get; }

		IOaseKHZugriff KHZugriff { get; }

		IOaseKHZugriff KHZugriffKomplett { get; }
	}
}
