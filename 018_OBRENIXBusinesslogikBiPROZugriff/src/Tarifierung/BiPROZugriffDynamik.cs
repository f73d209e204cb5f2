/*
 * Holds one BT_Dynamik so callers can pass it around as IBiPROZugriffDynamik, as the Torrania
 * accident wrapper does when adding and removing dynamics.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Tarifierung
{
    public class BiPROZugriffDynamik : IBiPROZugriffDynamik
    {
        public BT_Dynamik Dynamik
        {
            get;
        }

        public BiPROZugriffDynamik(BT_Dynamik dynamik)
        {
            Dynamik = dynamik;
        }
    }
}
