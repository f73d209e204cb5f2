/*
 * Shared contract for the BT_TAA container that offers and applications build on. It adds and
 * removes partners, sales products, objects and prior or secondary insurances. It also finds
 * persons, activities and objects by id string and reads the policyholder as a person or as a
 * partner id.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using System.Collections.Generic;
using IBiPROZugriffVorversicherung = OBRENIX.Businesslogik.BiPROZugriffInterfaces.Allgemein.IBiPROZugriffVorversicherung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    public interface IBiPROZugriffTAA
    {
        BT_TAA TaaDaten { get; }

        void AddPartner(IBiPROZugriffPerson partner);

        void AddVerkaufsprodukt(IBiPROZugriffVerkaufsprodukt verkaufsprodukt);

        void AddGegenstand(IBiPROZugriffGegenstand gegenstand);

        BT_Person GetVersicherungsnehmerAlsPerson();

        BT_ST_Zahlungsart? GetZahlweg();

        void SetZahlweg(BT_ST_Zahlungsart zahlweg);

        /// <summary>
        /// Objects are removed by id string, whereas prior or secondary insurances are removed by
        /// passing their access object.
        /// </summary>
        void LöscheGegenstand(string gegenstandId);

        void LöscheVorNebenVersicherung(IBiPROZugriffVorNebenVersicherung vorNebenVersicherung);

        BT_Person GetPersonMitId(string partnerId);

        BT_Aktivitaet GetAktivitätMitId(string id);

        BT_List<BT_Gegenstand> GetGegenstand();

        BT_Gegenstand GetGegenstandMitId(string id);

        /// <summary>
        /// GetGegenstand is overloaded: without arguments it returns the whole list, and with an
        /// insured-vehicle or insured-object argument it returns a single BT_Fahrzeug.
        /// </summary>
        BT_Fahrzeug GetGegenstand(BT_VersichertesFahrzeug versichertesFahrzeug);

        BT_Fahrzeug GetGegenstand(BT_VersichertesObjekt versichertesObjektRechtsschutz);

        IBiPROZugriffVorversicherung FindeVorversicherung();

        List<IBiPROZugriffVerkaufsprodukt> GetAlleVerkaufsprodukte();

        /// <summary>
        /// Takes the raw BT_Versicherungsnehmer. Angebot and Antrag add overloads taking the access
        /// interface.
        /// </summary>
        void SetVersicherungsnehmer(BT_Versicherungsnehmer versicherungsnehmer);
        string GetPartnerIdDesVersicherungsnehmers();
    }
}
