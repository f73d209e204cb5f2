/*
 * Builds motorcycle, trike and quad risk objects for motor insurance. The short overload makes a
 * bare object with empty usage and plate data and registers its wrapper with the given TAA access.
 * The detailed overload turns raw inputs into ages, usage, plate and confirmation parts and
 * returns the plain object. The product overload applies an oldest-user fallback and resolves the
 * owner's partner id, calls the detailed overload, appends the result to the TAA data's Gegenstand
 * list and wraps it. A private helper fills the usage block according to the user circle.
 */
namespace BiPROModellFabrik.Fabrik.Fahrzeug
{
    using System;
    using BiPROEnumModell.Allgemein;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Fahrzeug;
    using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
    using OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug;

    public static class BiPROKradTrikeQuadFabrik
    {
        public static IBiPROZugriffKradTrikeQuad ErzeugeKradTrikeQuad(
            IBiPROZugriffTAA taaZugriff,
            string gegenstandId)
        {
            BT_KradTrikeQuad gegenstand = new BT_KradTrikeQuad
            {
                GegenstandID = gegenstandId,
                KradTrikeQuadNutzung = new BT_KradTrikeQuadNutzung(),
                Kennzeichen = BiPROKennzeichenFabrik.ErzeugeKennzeichen(),
            };

            IBiPROZugriffKradTrikeQuad result = new BiPROZugriffKradTrikeQuad(
                gegenstand,
                taaZugriff);

            // Registration goes through the access object rather than the raw data list, unlike
            // the product-based overload below.
            taaZugriff.AddGegenstand(result);

            return result;
        }

        public static BT_KradTrikeQuad ErzeugeKradTrikeQuad(
            string gegenstandId,
            string partnerID,
            string hsn,
            string tsn,
            DateTime? versicherungsBeginn,
            DateTime? erstzulassung,
            DateTime? zulassungAufHalter,
            int? betriebszeitraumVon,
            int? betriebszeitraumBis,
            BT_ST_Kennzeichenart? kennzeichenart,
            BT_ST_Nutzerkreis? nutzerkreis,
            bool? halterAbweichendVonVersicherungsnehmerHalter,
            DateTime? jüngsterNutzer,
            DateTime? aeltesterNutzer,
            int? fahrleistung)
        {
            // Both birth dates are passed with versicherungsBeginn as the reference date.
            int? alterJüngsterNutzer = BiPROAllgemeinFabrik.AlterVonGeburtsdatum(jüngsterNutzer, versicherungsBeginn);
            int? alterAeltesterNutzer = BiPROAllgemeinFabrik.AlterVonGeburtsdatum(aeltesterNutzer, versicherungsBeginn);

            BT_KradTrikeQuadNutzung nutzung = ErzeugeKradTrikeQuadNutzung(alterJüngsterNutzer, alterAeltesterNutzer, nutzerkreis, fahrleistung);
            BT_Kennzeichen kennzeichen = BiPROKennzeichenFabrik.ErzeugeKennzeichen(kennzeichenart, betriebszeitraumVon, betriebszeitraumBis);
            BT_VersicherungsbestaetigungKfz vbKfz = BiPROVersicherungsbestaetigungKfzFabrik.ErzeugeVersicherungsbestaetigungKfz(halterAbweichendVonVersicherungsnehmerHalter);

            BT_KradTrikeQuad gegenstand = new BT_KradTrikeQuad
            {
                GegenstandID = gegenstandId,
                KradTrikeQuadNutzung = nutzung,
                Wagniskennziffer = "3", // Muss ein Krad/Trike/Quad geliefert werden //
                WeitereFahrzeugart = BT_ST_WeitereFahrzeugart.Kraftrad_KRAD,
                Herstellerschluessel = hsn,
                Typschluessel = tsn,
                Erstzulassung = erstzulassung?.ToString("yyyy-MM-ddTHH:mm"),
                ErsteZulassungAufDenVNOderHalter = zulassungAufHalter?.ToString("yyyy-MM-ddTHH:mm"),
                Kennzeichen = kennzeichen,
                VersicherungsbestaetigungKfz = vbKfz
            };

            // A Halter is attached only when a partner id is given; with null the object has no
            // owner entry.
            if (partnerID != null)
            {
                gegenstand.Halter = new BT_Halter { PartnerID = partnerID };
            }

            return gegenstand;
        }

        public static IBiPROZugriffKradTrikeQuad ErzeugeKradTrikeQuad(
            IBiPROZugriffProduktKFZ prodZugriff,
            string gegenstandId,
            IBiPROZugriffPerson zugriffHalter,
            string hsn,
            string tsn,
            DateTime? versicherungsBeginn,
            DateTime? erstzulassung,
            DateTime? zulassungAufHalter,
            int? betriebszeitraumVon,
            int? betriebszeitraumBis,
            BT_ST_Kennzeichenart? kennzeichenart,
            BT_ST_Nutzerkreis? nutzerkreis,
            bool? halterAbweichendVonVersicherungsnehmerHalter,
            DateTime? jüngsterNutzer,
            DateTime? aeltesterNutzer,
            int? fahrleistung)
        {
            // With no oldest user given, the youngest user's birth date stands in, so both ages
            // are computed from the same date.
            DateTime? aelNutzer = (aeltesterNutzer.HasValue) ? aeltesterNutzer : jüngsterNutzer;

            BT_KradTrikeQuad gegenstand = ErzeugeKradTrikeQuad(
                gegenstandId,
                zugriffHalter?.GetPartnerId(),
                hsn,
                tsn,
                versicherungsBeginn,
                erstzulassung,
                zulassungAufHalter,
                betriebszeitraumVon,
                betriebszeitraumBis,
                kennzeichenart,
                nutzerkreis,
                halterAbweichendVonVersicherungsnehmerHalter,
                jüngsterNutzer,
                aelNutzer,
                fahrleistung);

            // The raw object is appended straight to the TAA data list, and the wrapper below
            // refers to the same instance.
            prodZugriff.VerkaufsproduktZugriff.TaaZugriff.TaaDaten.Gegenstand.Add(gegenstand);

            return new BiPROZugriffKradTrikeQuad(gegenstand, prodZugriff.VerkaufsproduktZugriff.TaaZugriff);
        }

        private static BT_KradTrikeQuadNutzung ErzeugeKradTrikeQuadNutzung(
            int? alterJüngsterNutzer,
            int? alterAeltesterNutzer,
            BT_ST_Nutzerkreis? nutzerkreis,
            int? fahrleistung)
        {
            // The youngest age fills both the male and the female field, and is marked as known
            // even when alterJüngsterNutzer is null.
            BT_KradTrikeQuadNutzung result = new BT_KradTrikeQuadNutzung
            {
                JahresfahrleistungKlasse = FahrleistungKlasseHelper.GetFahrleistungKlasse(fahrleistung),
                AlterJuengsterMaennlicherNutzer = alterJüngsterNutzer,
                AlterJuengsterWeiblicherNutzer = alterJüngsterNutzer,
                AlterJuengsterNutzerUnbekannt = false,
            };

            // A null user circle adds nothing, and because the comparisons below are then false,
            // the oldest-user fields keep their defaults.
            if (nutzerkreis != null)
            {
                result.Nutzerkreis.Add(nutzerkreis.Value);
            }

            // Own use, employee-only or with inheritance, takes the real oldest age and marks it
            // known; a company fleet reuses the youngest age as the oldest and leaves the unknown
            // flag alone; any other circle sets neither.
            if (BT_ST_Nutzerkreis.EigenernutzungNurAngestellter == nutzerkreis
                || BT_ST_Nutzerkreis.EigenernutzungMitVererbung == nutzerkreis)
            {
                result.AlterAeltesterNutzer = alterAeltesterNutzer;
                result.AlterAeltesterNutzerUnbekannt = false;
            }
            else if (BT_ST_Nutzerkreis.FirmenflotteNurAngestellter == nutzerkreis)
            {
                result.AlterAeltesterNutzer = alterJüngsterNutzer;
            }

            return result;
        }
    }
}
