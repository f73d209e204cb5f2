/*
 * Narrows the motor elementary product to a BT_KfzUnfallVersicherung and adds one boolean read
 * with no setter.
 */
using SYRIVO.Net.DM.Bipro.Kraftfahrt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt
{
    public interface IBiPROZugriffKfzUnfallVersicherung : IBiPROZugriffElementarprodukt
	{
		BT_KfzUnfallVersicherung KfzUnfallVersicherung { get; }

		bool GetSofortServiceUnfallWirdAbgeschlossen();
	}
}
