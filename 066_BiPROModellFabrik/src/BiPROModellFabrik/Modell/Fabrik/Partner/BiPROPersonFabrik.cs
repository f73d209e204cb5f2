/*
 * Creates person access objects in four ways: empty; named, with an ID derived from the name and
 * birth date; named and added to the sales product's TAA partner list; or with a random ID and
 * registered with an application.
 */
using System;
using SYRIVO.Net.DM.Bipro.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace BiPROModellFabrik.Modell.Fabrik.Partner
{
    public class BiPROPersonFabrik
    {
        public static IBiPROZugriffPerson ErzeugePerson()
        {
            return new BiPROZugriffPerson(new BT_Person());
        }

        public static IBiPROZugriffPerson ErzeugePerson(string vorname, string familienname, DateTime? geburtsdatum)
        {
            // neue PartnerId generieren
            string partnerId = familienname + "_" + vorname;

            // The ID is deterministic: family name, an underscore, first name, then the birth
            // date's ToString text, which depends on the current culture. For example, first name
            // "A", family name "B" and no date give "B_A", and equal inputs always give equal IDs.
            if (geburtsdatum != null)
            {
                partnerId += geburtsdatum.ToString();
            }

            // neue Person generieren
            var person = new BT_Person()
                {
                    PartnerID = partnerId
                };

            person.Geburtsdatum_DateTime = geburtsdatum;
            person.Name = familienname;
            person.Vorname = vorname;

            return new BiPROZugriffPerson(person);
        }

        public static IBiPROZugriffPerson ErzeugePerson(IBiPROZugriffVerkaufsprodukt vpZugriff, string vorname,
                                                        string familienname, DateTime? geburtsdatum)
        {
            IBiPROZugriffPerson pZugriff = ErzeugePerson(vorname, familienname, geburtsdatum);
            // Reuses the named overload, then adds the underlying BT_Person to the partner list of
            // the sales product's TAA data.
            vpZugriff.TaaZugriff.TaaDaten.Partner.Add(pZugriff.Person);
            return pZugriff;
        }

        public static IBiPROZugriffPerson ErzeugePerson(IBiPROZugriffAntrag antrag)
        {
            // neue PartnerId generieren
            string partnerId = Guid.NewGuid().ToString();

            // neue Person generieren
            var person = new BT_Person()
                {
                    PartnerID = partnerId
                };
            IBiPROZugriffPerson zugriffPerson = new BiPROZugriffPerson(person);

            // A new GUID string gives each call its own PartnerID; the person is then registered
            // with the application through AddPartner.
            antrag.AddPartner(zugriffPerson);
            return zugriffPerson;
        }
    }
}
