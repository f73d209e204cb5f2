/*
 * Three age bands for the youngest driver, named by their year bounds.
 */
namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt.Torrania
{
    public enum AlterDesJüngstenFahrers
    {
        Bis_23_Jahre,
        Zwischen_23_30_Jahre,
        Über_30_Jahre
    }
}
