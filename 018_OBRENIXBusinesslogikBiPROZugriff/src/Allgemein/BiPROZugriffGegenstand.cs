/*
 * Wraps an insured-object record. GetGegenstandID reads the ID from the record on every call, so
 * later changes to the record show up.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;

namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    public class BiPROZugriffGegenstand : IBiPROZugriffGegenstand
    {
        public BT_Gegenstand Gegenstand { get; }

        public BiPROZugriffGegenstand(BT_Gegenstand gegenstand)
        {
            Gegenstand = gegenstand;
        }

        public string GetGegenstandID()
        {
            return Gegenstand.GegenstandID;
        }
    }
}
