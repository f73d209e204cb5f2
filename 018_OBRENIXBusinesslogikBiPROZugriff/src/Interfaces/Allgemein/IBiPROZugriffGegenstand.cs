/*
 * Exposes a wrapped BT_Gegenstand together with a string identifier read through GetGegenstandID.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein
{
    public interface IBiPROZugriffGegenstand
    {
        BT_Gegenstand Gegenstand { get; }

        string GetGegenstandID();
    }
}
