/*
 * Two insurance states: a new registration or a change of insurer.
 */
namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt.Torrania
{
    public enum Versicherungsstatus
    {
        Neuzulassung,
        Versicherungswechsel
    }
}
