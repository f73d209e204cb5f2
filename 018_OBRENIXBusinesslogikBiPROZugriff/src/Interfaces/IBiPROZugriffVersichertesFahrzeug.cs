using SYRIVO.Net.DM.Bipro.Kraftfahrt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    /// <summary>
    /// Wraps an insured-vehicle record; it points to its vehicle by object ID.
    /// </summary>
    public interface IBiPROZugriffVersichertesFahrzeug
    {
        /// <summary>
        /// Get the BT_VersichertesFahrzeug with its children
        /// </summary>
        BT_VersichertesFahrzeug VersichertesFahrzeug { get; }

        /// <summary>
        /// Must match the ID of an object held in the TAA, or the vehicle lookup finds nothing.
        /// </summary>
        void SetGegenstandID(string gegenstandID);
    }
}
