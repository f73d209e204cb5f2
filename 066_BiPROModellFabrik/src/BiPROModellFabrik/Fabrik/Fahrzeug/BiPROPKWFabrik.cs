/*
 * Assembles a BiPRO passenger-car object (BT_PKW) from flat input values and wraps it in a PKW
 * access object tied to an application. Each overload first turns birth dates into ages at the
 * insurance start through BiPROAllgemeinFabrik. It then lets BiPROPKWNutzungFabrik build the usage
 * block and fixes the risk code "112" and the vehicle kind Pkw. The short overload fills only
 * usage and holder, while the long one also adds key numbers, registration dates, plate and
 * insurance confirmation. The product overload calls the long one with no application data,
 * appends the resulting car to the product's TAA object list and rewraps that same car with the
 * TAA access.
 */
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using System;

namespace BiPROModellFabrik.Fabrik.Fahrzeug
{
    /// <summary>
    /// Keeps no state: each call builds a new BT_PKW and a new access wrapper. Only the overload
    /// taking BiPROZugriffProduktKFZ adds the car to a Gegenstand list; the other two leave that
    /// list untouched. Calling the product overload twice adds two separate car objects to the
    /// list. The access object it gets back from the long overload is discarded after its Pkw has
    /// been taken.
    /// </summary>
    public static class BiPROPKWFabrik
    {
        /// <summary>
        /// Erstellt das PKW-Interface mit Nutzung und Halter.
        /// </summary>
        /// <param name="gegenstandId">ID des Gegenstandes</param>
        /// <param name="partnerID">Partner-ID des VN</param>
        /// <param name="versicherungsBeginn">Stichtag für die Altersberechnung</param>
        /// <param name="jüngsterNutzer">Geburtsdatum des jüngsten Nutzers</param>
        /// <param name="antragZugriff">Antragszugriff</param>
        /// <returns>Interface</returns>
        public static IBiPROZugriffPKW ErzeugePKW(string gegenstandId, string partnerID, DateTime? versicherungsBeginn, DateTime jüngsterNutzer, IBiPROZugriffAntrag antragZugriff)
        {
            // The age is an int?, and a null value flows unchanged into the usage block.
            int? daJüngsterAlter = BiPROAllgemeinFabrik.AlterVonGeburtsdatum(jüngsterNutzer, versicherungsBeginn);

            // This overload sets only the youngest-user ages; oldest user, circle of users and
            // mileage class stay unset.
            BT_PKWNutzung nutzung = BiPROPKWNutzungFabrik.ErzeugePKWNutzung(daJüngsterAlter);

            // HSN/TSN, registration dates, plate and insurance confirmation are not set here; only
            // ID, usage, the fixed risk code, vehicle kind Pkw and the holder's partner ID are
            // filled.
            BT_PKW pkw = new BT_PKW
            {
                GegenstandID = gegenstandId,
                PKWNutzung = nutzung,
                Wagniskennziffer = "112",
                WeitereFahrzeugart = SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_ST_WeitereFahrzeugart.Pkw_PKW,
                Halter = new BT_Halter
                {
                    PartnerID = partnerID
                }
            };
            // Reuses the caller's application access as it is, so the car is linked to that
            // existing application rather than to a new one.
            return new BiPROZugriffPKW(pkw, antragZugriff);
        }

        /// <summary>
        /// Erstellt den PKW mit Kennzeichen, Versicherungsbestätigung und Antrag.
        /// </summary>
        /// <param name="partnerID">Vorher schon erstellte PartnerID</param>
        /// <param name="gegenstandId">ID des Gegenstandes</param>
        /// <returns>PKW fertig</returns>
        public static IBiPROZugriffPKW ErzeugePKW(string gegenstandId,
                                                string partnerID,
                                                string hsn,
                                                string tsn,
                                                DateTime? versicherungsBeginn,
                                                DateTime erstzulassung,
                                                DateTime zulassungAufHalter,
                                                int? betriebszeitraumVon,
                                                int? betriebszeitraumBis,
                                                SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kennzeichenart? kennzeichenart,
                                                SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Nutzerkreis? nutzerkreis,
                                                bool? begleitendesFahren,
                                                bool? halterAbweichendVonVersicherungsnehmerHalter,
                                                DateTime jüngsterNutzer,
                                                DateTime aeltesterNutzer,
                                                int fahrleistung,
                                                SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag antragsdaten)
        {
            // Both ages are measured against the same versicherungsBeginn, so youngest and oldest
            // use one reference date.
            int? daJüngsterAlter = BiPROAllgemeinFabrik.AlterVonGeburtsdatum(jüngsterNutzer, versicherungsBeginn);
            int? daAeltesterAlter = BiPROAllgemeinFabrik.AlterVonGeburtsdatum(aeltesterNutzer, versicherungsBeginn);

            // Full usage block: the mileage is turned into a class, and whether the oldest-user
            // age is stored depends on nutzerkreis, as decided in BiPROPKWNutzungFabrik.
            BT_PKWNutzung nutzung = BiPROPKWNutzungFabrik.ErzeugePKWNutzung(daJüngsterAlter,
                                                daAeltesterAlter,
                                                begleitendesFahren,
                                                nutzerkreis,
                                                fahrleistung);

            // Plate type plus an optional operating period; both bounds are nullable and passed on
            // unchanged.
            BT_Kennzeichen kennzeichen = BiPROKennzeichenFabrik.ErzeugeKennzeichen(kennzeichenart, betriebszeitraumVon, betriebszeitraumBis);
            // Only the flag telling whether the holder differs from the policyholder goes into the
            // confirmation.
            BT_VersicherungsbestaetigungKfz bestätigung = BiPROVersicherungsbestaetigungKfzFabrik
                                              .ErzeugeVersicherungsbestaetigungKfz(halterAbweichendVonVersicherungsnehmerHalter);

            //HSN und TSN
            BT_PKW pkw = new BT_PKW
            {
                GegenstandID = gegenstandId,
                PKWNutzung = nutzung,
                Wagniskennziffer = "112",
                WeitereFahrzeugart = SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_ST_WeitereFahrzeugart.Pkw_PKW,
                Herstellerschluessel = hsn,
                Typschluessel = tsn,
                Erstzulassung = erstzulassung.ToString("yyyy-MM-ddTHH:mm"),
                ErsteZulassungAufDenVNOderHalter = zulassungAufHalter.ToString("yyyy-MM-ddTHH:mm"),
                Kennzeichen = kennzeichen,
                VersicherungsbestaetigungKfz = bestätigung,
                Halter = new BT_Halter
                {
                    PartnerID = partnerID
                }
            };
            // Wraps antragsdaten in a fresh application access even when it is null, which is what
            // the product overload passes. The registration dates above are stored as strings
            // without seconds: 2021-03-15 08:30:45 becomes "2021-03-15T08:30", and the ':' is the
            // current culture's time separator.
            return new BiPROZugriffPKW(pkw, new BiPROZugriffAntrag(antragsdaten));
        }

        /// <summary>
        /// PKW-Fabrik mit Übergabe des Produkt-Zugriffs
        /// </summary>
        /// <param name="partnerID">Vorher schon erstellte PartnerID</param>
        /// <param name="gegenstandId">ID des Gegenstandes</param>
        /// <returns>PKW fertig</returns>
        public static IBiPROZugriffPKW ErzeugePKW(BiPROZugriffProduktKFZ prodZugriff,
                                                string gegenstandId,
                                                string partnerID,
                                                string hsn,
                                                string tsn,
                                                DateTime? versicherungsBeginn,
                                                DateTime erstzulassung,
                                                DateTime zulassungAufHalter,
                                                int? betriebszeitraumVon,
                                                int? betriebszeitraumBis,
                                                SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kennzeichenart? kennzeichenart,
                                                SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Nutzerkreis? nutzerkreis,
                                                bool? begleitendesFahren,
                                                bool? halterAbweichendVonVersicherungsnehmerHalter,
                                                DateTime jüngsterNutzer,
                                                DateTime aeltesterNutzer,
                                                int fahrleistung)
        {
            //Aufruf ErzeugePKW mit Antrag = null
            IBiPROZugriffPKW pkwZugriff = ErzeugePKW(gegenstandId,
                                                     partnerID,
                                                     hsn,
                                                     tsn,
                                                     versicherungsBeginn,
                                                     erstzulassung,
                                                     zulassungAufHalter,
                                                     betriebszeitraumVon,
                                                     betriebszeitraumBis,
                                                     kennzeichenart,
                                                     nutzerkreis,
                                                     begleitendesFahren,
                                                     halterAbweichendVonVersicherungsnehmerHalter,
                                                     jüngsterNutzer,
                                                     aeltesterNutzer,
                                                     fahrleistung, null);

            //Übergabe des Gegenstandes an Antragszugriff für Tarifierung
            prodZugriff.VerkaufsproduktZugriff.TaaZugriff.GetGegenstand().Add(pkwZugriff.Pkw);

            //den PKW in neue Schnittstelle überführen
            return new BiPROZugriffPKW(pkwZugriff.Pkw, prodZugriff.VerkaufsproduktZugriff.TaaZugriff);
        }
    }
}
