/*
 * Creates insured-person access objects over a new BT_VersichertePerson, either empty or with the
 * given PartnerID; neither overload attaches the person to an application or sales product.
 */
using SYRIVO.Net.DM.Bipro.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Komposit;

namespace BiPROModellFabrik.Modell.Fabrik.Komposit
{
    public class BiPROVersichertePersonFabrik
    {
        public static IBiPROZugriffVersichertePerson ErzeugeVersichertePerson()
        {
            return new BiPROZugriffVersichertePerson(new BT_VersichertePerson());
        }

        public static IBiPROZugriffVersichertePerson ErzeugeVersichertePerson(string partnerId)
        {
            var person = new BT_VersichertePerson();
            person.PartnerID = partnerId;

            return new BiPROZugriffVersichertePerson(person);
        }
    }
}
