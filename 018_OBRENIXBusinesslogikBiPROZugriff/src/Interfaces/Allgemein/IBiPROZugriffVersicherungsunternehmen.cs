/*
 * Gives read-only access to one BT_Versicherungsunternehmen instance, with no setter.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein
{
    public interface IBiPROZugriffVersicherungsunternehmen
    {
        BT_Versicherungsunternehmen Versicherungsunternehmen { get; }
    }
}
