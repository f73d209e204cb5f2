/*
 * Five motorcycle power classes, named by their upper kilowatt bounds.
 */
namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt.Torrania
{
    public enum MotorradKlasse
    {
        Bis_11_kW,
        Bis_50_kW,
        Bis_100_kW,
        Bis_140_kW,
        Über_140_kW
    }
}
