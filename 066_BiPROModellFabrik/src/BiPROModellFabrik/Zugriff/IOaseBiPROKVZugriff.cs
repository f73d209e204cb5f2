/*
 * Extends the KH grouping with a plain and a Komplett IOaseKVZugriff view.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface IOaseBiPROKVZugriff : IOaseBiPROKHZugriff
	{
		IOaseKVZugriff KVZugriff { get; }

		IOaseKVZugriff KVZugriffKomplett { get; }
	}
}
