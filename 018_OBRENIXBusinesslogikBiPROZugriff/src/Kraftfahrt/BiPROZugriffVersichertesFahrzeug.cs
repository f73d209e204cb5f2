/*
 * Wraps one BT_VersichertesFahrzeug so that callers can link it to a vehicle object. It does this
 * by setting its GegenstandID directly on the wrapped instance.
 */
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
    public class BiPROZugriffVersichertesFahrzeug : IBiPROZugriffVersichertesFahrzeug
    {
        public BT_VersichertesFahrzeug VersichertesFahrzeug { get; }

        public BiPROZugriffVersichertesFahrzeug(BT_VersichertesFahrzeug versichertesFahrzeug)
        {
            VersichertesFahrzeug = versichertesFahrzeug;
        }

        /// <summary>
        /// Overwrites any existing ID on the shared object. A null value removes the link.
        /// </summary>
        public void SetGegenstandID(string gegenstandID)
        {
            VersichertesFahrzeug.GegenstandID = gegenstandID;
        }
    }
}
