using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sachen;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein
{
    /// <summary>
    /// Versteckt den Zugriff auf die reinen BiPRO-Akw-Daten (<see cref="BT_TAA"/>) hinter einem Facade.
    /// </summary>
    /// <remarks>
    /// Kann von plusProdukt geerbt und dort um produktspezifische Methoden ergänzt werden.
    /// </remarks>
    internal class BiPROZugriffAngebot
    {
        #region construct

        /// <summary>
        /// Every lookup in this facade reads from the offer passed here, so a missing offer is
        /// rejected at once rather than failing later in a search.
        /// </summary>
        public BiPROZugriffAngebot(BT_TAA angebotsdaten)
        {
            if (angebotsdaten == null) { throw new ArgumentNullException("angebotsdaten"); }

            Angebotsdaten = angebotsdaten;
        }

        #endregion construct

        #region properties

        /// <summary>
        /// Daten des aktuellen BiPRO-Angebots
        /// </summary>
        internal BT_TAA Angebotsdaten { get; set; }

        #endregion properties

        #region public

        /// <summary>
        /// Die Daten aus NaMS5131:NaM_NvG_Nam_NVgGeschaeftsvorgang-GeschaeftsvorgangAllgemein:NaM_NvG_Geschaeftsvorgang:WeitereGeschaeftsvorgangInformationen:NaM_NvG_WeitereGeschaeftsvorgangInformationen:Abweichender Geschaeftsvorfall
        /// Falls sie vorhanden sind
        /// </summary>
        /// <returns>
        /// <c>null</c> ohne Daten
        /// </returns>
        internal BT_ST_WeitereGeVoArt? GetAbweichenderGeschäftsvorfall()
        {
            // Passes the nullable value through unchanged; null means the offer carries no
            // differing business case.
            return this.Angebotsdaten.WeitereGeVoArt;
        }

        /// <summary>
        /// Holt eine <see cref="BT_Aktivitaet"/> aus den Angebotsdaten
        /// </summary>
        /// <param name="id">Die ID der Aktivität</param>
        /// <returns>
        /// <c>null</c> falls keine Daten vorhanden sind
        /// </returns>
        internal BT_Aktivitaet GetAktivitätMitId(string id)
        {
            // The first activity with a matching ID wins; duplicates after it are ignored, and an
            // unknown ID gives null.
            return Angebotsdaten.Aktivitaet.Where(aktivität => aktivität.AktivitaetID == id).FirstOrDefault();
        }


        /// <summary>
        /// Gets all Personen from the Partners
        /// </summary>
        /// <returns></returns>
        internal IEnumerable<BT_Person> GetAllePersonen()
        {
            // Filters by runtime type, so partners of other kinds drop out. The result is lazy and
            // is evaluated again on each enumeration.
            return Angebotsdaten.Partner.Where(partner => partner is BT_Person).Cast<BT_Person>();
        }

        /// <summary>
        /// Gets a specific kind of <see cref="BT_Tier"/>
        /// </summary>
        /// <param name="tierArt">The type of animal that should be searched</param>
        /// <returns>A List of BT_Tier meeting the criteria</returns>
        internal IEnumerable<BT_Tier> GetAlleTiereEinerArt(BT_ST_Tierart tierArt)
        {
            // Keeps only objects that are animals, then narrows them to the requested kind. An
            // offer without such animals yields an empty sequence, not null.
            return Angebotsdaten.Gegenstand.Where(tier => tier is BT_Tier).Cast<BT_Tier>().Where(tier => tier.ArtID == tierArt);
        }


        /// <summary>
        /// Holt einen <see cref="BT_Gegenstand"/> aus den Angebotsdaten
        /// </summary>
        /// <param name="id">Die ID des Gegenstands</param>
        /// <returns>
        /// <c>null</c> falls keine Daten vorhanden sind
        /// </returns>
        internal BT_Gegenstand GetGegenstandMitId(string id)
        {
            // The first object with a matching ID wins; an unknown ID gives null.
            return Angebotsdaten.Gegenstand.Where(gegenstand => gegenstand.GegenstandID == id).FirstOrDefault();
        }

        /// <summary>
        /// Liefert ein Partner Objekt mit einer bestimmten Partner ID
        /// </summary>
        /// <param name="id">Die zu suchende Partner ID</param>
        /// <returns>Das <see cref="BT_Partner"/> Objekt auf das <paramref name="id"/> zutrifft oder <c>null</c></returns>
        internal BT_Partner GetPartnerMitID(string id)
        {
            // Searches all partners regardless of their kind; the first match wins.
            return Angebotsdaten.Partner.Where(partner => partner.PartnerID == id).FirstOrDefault();
        }

        /// <summary>
        /// Liefert ein Person Objekt mit einer bestimmten Partner ID
        /// </summary>
        /// <param name="id">Die zu suchende Partner ID</param>
        /// <returns>Das <see cref="BT_Person"/> Objekt auf das <paramref name="id"/> zutrifft oder <c>null</c></returns>
        internal BT_Person GetPersonMitId(string id)
        {
            // Unlike the partner lookup, this returns null when the ID belongs to a partner that
            // is not a person.
            return GetAllePersonen().Where(partner => partner.PartnerID == id).FirstOrDefault();
        }

        /// <summary>
        /// Erstellt <see cref="BiPROZugriffProdukt"/>e für alle <see cref="BT_Verkaufsprodukt"/>e und <see cref="BT_Produkt"/>e
        /// </summary>
        /// <returns>Alle <see cref="BiPROZugriffProdukt"/>e dieser Tarifanfrage in einer Liste</returns>
        internal List<BiPROZugriffProdukt> ZugriffeAufDieEnthaltenenProdukte()
        {
            // Builds one facade per product, flattened across all sales products. For example, two
            // sales products with 2 and 3 products give 5 entries.
            List<BiPROZugriffProdukt> zugriffListe = new List<BiPROZugriffProdukt>();

            foreach (BT_Verkaufsprodukt verkaufsprodukt in this.Angebotsdaten.Verkaufsprodukt)
            {
                foreach (BT_Produkt produkt in verkaufsprodukt.Produkt)
                {
                    BiPROZugriffProdukt zugriff = new BiPROZugriffProdukt(produkt);
                    // Each product facade gets this offer facade, so it can resolve activities,
                    // objects and partners by ID.
                    zugriff.Angebotsdaten = this;
                    zugriffListe.Add(zugriff);
                }
            }

            return zugriffListe;
        }

        #endregion public

    }
}
