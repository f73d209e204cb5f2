/*
 * Adds GetGegenstandId, which C# treats as distinct from the inherited GetGegenstandID because
 * names are case-sensitive, so implementations must supply both.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug
{
	internal interface IBiPROZugriffFahrzeugInternal : IBiPROZugriffFahrzeug, IBiPROZugriffGegenstand
	{
		string GetGegenstandId();
	}
}
