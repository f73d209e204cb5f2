/*
 * Creates partner-address access objects, either standalone or added to the address list of an
 * application's policyholder person.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;

namespace BiPROModellFabrik.Modell.Fabrik.Partner
{
    public static class BiPROPartneranschriftFabrik
    {
        public static IBiPROZugriffPartneranschrift ErzeugePartneranschrift()
        {
            return new BiPROZugriffPartneranschrift(new BT_Partneranschrift());
        }

        public static IBiPROZugriffPartneranschrift ErzeugePartneranschriftZumVN(IBiPROZugriffAntrag antrag)
        {
            IBiPROZugriffPartneranschrift zugriffPartneranschrift = new BiPROZugriffPartneranschrift(new BT_Partneranschrift());

            var partner = antrag.GetVersicherungsnehmerAlsPerson();
            // This adds rather than replaces, so each call appends one more empty address; the
            // policyholder person must already be set on the application.
            partner.Anschrift.Add(zugriffPartneranschrift.Adresse);

            return zugriffPartneranschrift;
        }
    }
}
