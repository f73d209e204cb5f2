/*
 * Wraps a BT_TAA data object and offers domain-level reads and writes on it. Add methods append
 * the data object held by another access wrapper to the matching list of the TAA. Lookups search
 * those lists by ID and return null when nothing matches, and the other getters and setters pass
 * straight through to TaaDaten or its own helper methods. The wrapped object is assigned only in
 * the constructor, so every change made through this class, or through the wrappers it hands out,
 * lands in the same BT_TAA instance.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Unfall;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Allgemein;
using System.Collections.Generic;
using System.Linq;
namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    /// <summary>
    /// Diese Klasse verpackt BiProDaten zum Zugriff und bietet wichtige Methoden für den fachlich-
    /// designten Zugriff auf diese Daten
    /// </summary>
    public abstract class BiPROZugriffTAA : IBiPROZugriffTAA
    {
        /// <summary>
        /// Set only by the constructor; every member below reads and modifies this one instance in
        /// place.
        /// </summary>
        public BT_TAA TaaDaten { get; private set; }

        /// <summary>
        /// Konstruktor zum Ablegen der Daten in die Zugriffsklasse
        /// </summary>
        /// <param name="taadaten"></param>
        public BiPROZugriffTAA(BT_TAA taadaten)
        {
            this.TaaDaten = taadaten;
        }

        public void AddPartner(IBiPROZugriffPerson zugriff)
        {
            // Only the data object behind the wrapper is stored in the partner list, not the
            // wrapper itself.
            TaaDaten.Partner.Add(zugriff.Person);
        }

        public void AddVerkaufsprodukt(IBiPROZugriffVerkaufsprodukt zugriff)
        {
            TaaDaten.Verkaufsprodukt.Add(zugriff.VerkaufsproduktDaten);
        }

        public void AddGegenstand(IBiPROZugriffGegenstand zugriff)
        {
            TaaDaten.Gegenstand.Add(zugriff.Gegenstand);
        }

        public List<IBiPROZugriffVerkaufsprodukt> GetAlleVerkaufsprodukte()
        {
            List<IBiPROZugriffVerkaufsprodukt> list = new List<IBiPROZugriffVerkaufsprodukt>();
            foreach (BT_Verkaufsprodukt eachProduktbaustein in TaaDaten.Verkaufsprodukt)
            {
                // A fresh wrapper is built on each call and gets this instance as its TAA access,
                // so wrappers are not cached and results of two calls cannot be compared by
                // reference.
                list.Add(new BiPROZugriffVerkaufsprodukt(eachProduktbaustein, this));
            }

            return list;
        }

        public BT_EnumTarifgruppeBasis GetTarifGruppeDesVersicherungsnehmers()
        {
            // Returns the tariff group from the first BT_PartnerdatenKfz entry in the
            // policyholder's additional data; entries of other types are skipped, and null is
            // returned when none matches.
            foreach (BT_ZusaetzlichePartnerdaten eachZusatzdaten in TaaDaten.GetVersicherungsnehmer().ZusaetzlichePartnerdaten)
            {
                if (eachZusatzdaten is BT_PartnerdatenKfz partnerdatenKfz)
                {
                    return partnerdatenKfz.Tarifgruppe;
                }
            }
            return null;
        }

        public BT_List<BT_Gegenstand> GetGegenstand()
        {
            return this.TaaDaten.Gegenstand;
        }

        public BT_Gegenstand GetGegenstandMitId(string id)
        {
            return TaaDaten.Gegenstand.Where(gegenstand => gegenstand.GegenstandID == id).FirstOrDefault();
        }

        public BT_Fahrzeug GetGegenstand(BT_VersichertesFahrzeug versichertesFahrzeug)
        {
            // The direct cast requires the resolved object to be a BT_Fahrzeug: any other subtype
            // raises InvalidCastException, while a null result passes through as null.
            return (BT_Fahrzeug)TaaDaten.GetGegenstand(versichertesFahrzeug);
        }

        public BT_Fahrzeug GetGegenstand(BT_VersichertesObjekt versichertesObjektRechtsschutz)
        {
            return (BT_Fahrzeug)TaaDaten.GetGegenstand(versichertesObjektRechtsschutz);
        }

        public BT_Person GetVersicherungsnehmerAlsPerson()
        {
            BT_Person retVersi = this.TaaDaten.GetVersicherungsnehmerAlsPerson();
            return retVersi;
        }
        public BT_ST_Zahlungsart? GetZahlweg()
        {
            return this.TaaDaten.Zahlungsart;
        }

        public void SetZahlweg(BT_ST_Zahlungsart zahlweg)
        {
            TaaDaten.Zahlungsart = zahlweg;
        }
        public BT_Person GetPersonMitId(string id)
        {
            // Filtering on BT_Person before comparing the ID keeps the cast valid; a partner of
            // another type with the same ID is ignored and null is returned.
            return (BT_Person)TaaDaten.Partner.Where(partner => partner is BT_Person && partner.PartnerID == id).FirstOrDefault();
        }

        public BT_Aktivitaet GetAktivitätMitId(string id)
        {
            return this.TaaDaten.Aktivitaet.Where(aktivität => aktivität.AktivitaetID == id).FirstOrDefault();
        }

        public BT_Gegenstand GetGegenstand(BT_Gegenstandsrolle rolle)
        {
            return TaaDaten.GetGegenstand(rolle);
        }

        public void LöscheGegenstand(string gegenstandId)
        {
            TaaDaten.LoescheGegenstand(gegenstandId);
        }

        public void LöscheVorNebenVersicherung(IBiPROZugriffVorNebenVersicherung zugriff)
        {
            // A null wrapper is ignored instead of throwing.
            if (null != zugriff)
            {
                TaaDaten.VorNebenVersicherung.Remove(zugriff.VorNebenVersicherung);
            }
        }

        public IBiPROZugriffVorversicherung FindeVorversicherung()
        {
            // Only the first entry whose ArtID is Vorversicherung_1 is wrapped; other kinds of
            // prior or parallel insurance are not considered.
            var vorversicherung = TaaDaten.VorNebenVersicherung.Where(vnv => vnv.ArtID == BT_ST_Fremdversicherungsart.Vorversicherung_1).FirstOrDefault();
            if (null == vorversicherung)
                return null;
            else return new BiPROZugriffVorversicherung(vorversicherung);
        }

        public void SetVersicherungsnehmer(BT_Versicherungsnehmer versicherungsnehmer)
        {
            TaaDaten.Versicherungsnehmer = versicherungsnehmer;
        }

        public string GetPartnerIdDesVersicherungsnehmers()
        {
            // Reads PartnerID directly from the result, so a policyholder person must be present
            // in the TAA.
            return TaaDaten.GetVersicherungsnehmerAlsPerson().PartnerID;
        }
    }
}
