/*
 * Offers a plain and a Komplett view each for KH, KT and KV, the latter two inheriting KH.
 */
namespace BiPROModellFabrik.Zugriff
{
	public interface IOaseBiPROZugriff
	{
		IOaseBiPROKHZugriff KHZugriff { get; }

		IOaseBiPROKHZugriff KHZugriffKomplett { get; }

		IOaseBiPROKTZugriff KTZugriff { get; }

		IOaseBiPROKTZugriff KTZugriffKomplett { get; }

		IOaseBiPROKVZugriff KVZugriff { get; }

		IOaseBiPROKVZugriff KVZugriffKomplett { get; }
	}
}
