/*
 * Holds the BT_Versicherungsnehmer passed to the constructor and exposes it unchanged through a
 * read-only property, with no null check or conversion.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Tarifierung
{
    public class BiPROZugriffVersicherungsnehmer : IBiPROZugriffVersicherungsnehmer
    {
        public BT_Versicherungsnehmer Versicherungsnehmer { get; }

        public BiPROZugriffVersicherungsnehmer(BT_Versicherungsnehmer versicherungsnehmer)
        {
            Versicherungsnehmer = versicherungsnehmer;
        }
    }
}
