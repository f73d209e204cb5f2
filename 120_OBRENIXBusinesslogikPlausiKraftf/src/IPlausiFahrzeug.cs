/*
 * Contract for a vehicle check that runs all its validations in one call.
 */
namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt
{
    public interface IPlausiFahrzeug
    {
        void ValidiereFahrzeug();
    }
}
