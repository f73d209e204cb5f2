/*
 * Contract for a check that validates a whole motor-vehicle product model.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;

namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt
{
    public interface IKraftfahrtPlausi
    {
        void Validiere(IBiPROZugriffProduktKFZ kraftfahrtModell);
    }
}
