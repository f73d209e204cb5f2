/*
 * Creates sales-product access objects of three kinds: plain, Torrania and Oase. The plain and
 * Oase variants only wrap a BT_Verkaufsprodukt, while the Torrania variant also registers itself
 * with its application. The parameterless Torrania overload first builds a complete application
 * with a policyholder person, address, occupation and bank account.
 */
using BiPROModellFabrik.Fabrik;
using BiPROModellFabrik.Modell.Fabrik.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace BiPROModellFabrik.Modell.Fabrik.Tarifierung
{
    public static class BiPROVerkaufsproduktFabrik
    {
        public static IBiPROZugriffVerkaufsprodukt ErzeugeVerkaufsprodukt()
        {
            // Uses a new application from BiPROTAAFabrik; the sales product is not added to it
            // here.
            return ErzeugeVerkaufsprodukt(BiPROTAAFabrik.ErzeugeAntrag());
        }

        public static IBiPROZugriffVerkaufsprodukt ErzeugeVerkaufsprodukt(IBiPROZugriffAntrag antragsZugriff)
        {
            return new BiPROZugriffVerkaufsprodukt(new BT_Verkaufsprodukt(), antragsZugriff);
        }

        public static IBiPROZugriffVerkaufsproduktTorrania ErzeugeVerkaufsproduktTorrania()
        {
            IBiPROZugriffAntrag antragsZugriff = BiPROTAAFabrik.ErzeugeAntrag();
            // Order matters here. The person is registered with the application first, and the
            // policyholder then takes that person's ID. Only after that can the three ...ZumVN
            // calls look up the policyholder as a person.
            IBiPROZugriffPerson person = BiPROPersonFabrik.ErzeugePerson(antragsZugriff);
            BiPROVersicherungsnehmerFabrik.ErzeugeVersicherungsnehmer(antragsZugriff, person.GetPartnerId());
            BiPROPartneranschriftFabrik.ErzeugePartneranschriftZumVN(antragsZugriff);
            BiPROBerufstaetigkeitFabrik.ErzeugeBerufstaetigkeitZumVN(antragsZugriff);
            BiPROBankverbindungFabrik.ErzeugeBankverbindungZumVN(antragsZugriff);

            IBiPROZugriffVerkaufsproduktTorrania verkaufsprodukt = ErzeugeVerkaufsproduktTorrania(antragsZugriff);
            return verkaufsprodukt;
        }



        public static IBiPROZugriffVerkaufsproduktTorrania ErzeugeVerkaufsproduktTorrania(IBiPROZugriffAntrag antragsZugriff)
        {
            IBiPROZugriffVerkaufsproduktTorrania antrag = new BiPROZugriffVerkaufsproduktTorrania(new BT_Verkaufsprodukt(), antragsZugriff);
            // Unlike the plain overload, this links the new sales product into the application.
            antragsZugriff.AddVerkaufsprodukt(antrag);

            return antrag;
        }

        /// <summary>
        /// Wraps the caller's existing BT_Verkaufsprodukt instead of creating one; the second
        /// overload also passes an application to the wrapper.
        /// </summary>
        public static IBiPROZugriffVerkaufsproduktOase ErzeugeVerkaufsproduktOase(BT_Verkaufsprodukt verkaufsprodukt)
        {
            return new BiPROZugriffVerkaufsproduktOase(verkaufsprodukt);
        }

        public static IBiPROZugriffVerkaufsproduktOase ErzeugeVerkaufsproduktOase(BT_Verkaufsprodukt verkaufsprodukt, IBiPROZugriffAntrag antragsZugriff)
        {
            return new BiPROZugriffVerkaufsproduktOase(verkaufsprodukt, antragsZugriff);
        }
    }
}
