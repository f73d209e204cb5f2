/*
 * Creates bank-connection access objects, either standalone and empty or as a premium payment
 * account attached to the policyholder of an application.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;

namespace BiPROModellFabrik.Modell.Fabrik.Partner
{
    public static class BiPROBankverbindungFabrik
    {
         public static IBiPROZugriffBankverbindung ErzeugeBankverbindung()
        {
            return new BiPROZugriffBankverbindung(new BT_Bankverbindung());
        }

        public static IBiPROZugriffBankverbindung ErzeugeBankverbindungZumVN(IBiPROZugriffAntrag antrag)
        {
            var antragsBankverbindung = new BT_Bankverbindung() {Bankverbindung = BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01};
            IBiPROZugriffBankverbindung antragBankverbindung = new BiPROZugriffBankverbindung(antragsBankverbindung);

            // The application must already have a policyholder person, because the result is
            // dereferenced directly. Each call adds another account to that person's list.
            var pers = antrag.GetVersicherungsnehmerAlsPerson();
            pers.Bankverbindung.Add(antragBankverbindung.Bankverbindung);

            return antragBankverbindung;
        }
    }
}
