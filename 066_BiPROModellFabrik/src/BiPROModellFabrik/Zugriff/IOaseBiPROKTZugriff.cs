/*
 * Extends the KH grouping with a plain and a Komplett IOaseKTZugriff view.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface IOaseBiPROKTZugriff : IOaseBiPROKHZugriff
	{
		IOaseKTZugriff KTZugriff { get; }

		IOaseKTZugriff KTZugriffKomplett { get; }
	}
}
