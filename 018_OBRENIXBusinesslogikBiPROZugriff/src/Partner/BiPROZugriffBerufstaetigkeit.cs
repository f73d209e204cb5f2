/*
 * Holds a BT_Berufstaetigkeit behind IBiPROZugriffBerufstaetigkeit; the constructor stores the
 * given object and the read-only property returns that same object.
 */
using SYRIVO.Net.DM.Bipro.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Partner
{
    public class BiPROZugriffBerufstaetigkeit : IBiPROZugriffBerufstaetigkeit
    {
        public BT_Berufstaetigkeit Berufstaetigkeit { get; }

        public BiPROZugriffBerufstaetigkeit(BT_Berufstaetigkeit berufstaetigkeit)
        {
            Berufstaetigkeit = berufstaetigkeit;
        }
    }
}
