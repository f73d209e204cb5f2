/*
 * Creates occupation access objects, either standalone or linked to the policyholder person of an
 * application.
 */
using SYRIVO.Net.DM.Bipro.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;

namespace BiPROModellFabrik.Modell.Fabrik.Partner
{
    public static class BiPROBerufstaetigkeitFabrik
    {
        public static IBiPROZugriffBerufstaetigkeit ErzeugeBerufstaetigkeit()
        {
            return new BiPROZugriffBerufstaetigkeit(new BT_Berufstaetigkeit());
        }

        public static IBiPROZugriffBerufstaetigkeit ErzeugeBerufstaetigkeitZumVN(IBiPROZugriffAntrag antrag)
        {
            IBiPROZugriffBerufstaetigkeit zugriffBerufstaet = new BiPROZugriffBerufstaetigkeit(new BT_Berufstaetigkeit());

            var pers = antrag.GetVersicherungsnehmerAlsPerson();
            // This is an assignment, not an addition, so a second call replaces the occupation set
            // by the first. The policyholder must already exist, since the returned person is
            // dereferenced directly.
            pers.Berufstaetigkeit = zugriffBerufstaet.Berufstaetigkeit;

            return zugriffBerufstaet;
        }
    }
}
