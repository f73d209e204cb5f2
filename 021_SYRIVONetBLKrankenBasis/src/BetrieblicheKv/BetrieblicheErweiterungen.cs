/*
 * Extension methods that compute premiums for a BT_TAA: the gross premium per payment mode, the AG
 * share and the AN share, each either in total or for one financing ID. Product-level methods
 * multiply each tariff's Get_BruttobeitragGemaessZahlweise by the head count from AnzahlPersonen
 * and sum over Elementarprodukt, and the BT_Verkaufsprodukt overloads sum their products. The AG
 * share per tariff comes from the static GetAgAnteil, which looks the financing up in
 * taa.Finanzierung, and the AN share is gross minus AG share. LoescheFinanzierungenOhneTarife uses
 * these sums to remove financings without premium from the TAA itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.KrankenBasis.BetrieblicheKv
{
    public static class BetrieblicheErweiterungen
    {
        /// <summary>
        /// Returns null rather than an empty list when the product list is null or empty; otherwise
        /// the products are not read. Every member of every person group in taa is resolved to the
        /// partner with the same PartnerID, and only BT_Person instances are kept; unmatched
        /// members give null and are dropped by OfType, while a person in two groups appears twice.
        /// </summary>
        public static List<BT_Person> GetBkvVersichertePersonen(this List<BT_Verkaufsprodukt> verkaufsproduktlist, BT_List<BT_Partner> partnerListe, BT_TAA taa)
        {
            if (verkaufsproduktlist == null || !verkaufsproduktlist.Any())
                return null;

            return
                taa.Personengruppen.SelectMany(
                    gruppe => gruppe.Mitglieder,
                    (gruppe, mitglied) => partnerListe.FirstOrDefault(p => p.PartnerID == mitglied.PartnerID))
                    .OfType<BT_Person>()
                    .ToList();
        }

        /// <summary>
        /// The checks run in this order and stop at the first that holds; a null product or one
        /// that is not a BT_KrankenProdukt yields false.
        /// </summary>
        public static bool HatSonstigeTarife(this BT_Produkt produkt)
        {
            var krankenProdukt = produkt as BT_KrankenProdukt;

            if (krankenProdukt == null)
                return false;

            if (krankenProdukt.HatPTF())
                return true;

            if (krankenProdukt.HatPTS())
                return true;

            if (krankenProdukt.HatKHT())
                return true;

            if (krankenProdukt.HatTA6())
                return true;

            if (krankenProdukt.HatZEP80())
                return true;

            return false;
        }

        public static bool HatPersonengruppe(this BT_Produkt produkt)
        {
            var krankenProdukt = produkt as BT_KrankenProdukt;

            return krankenProdukt != null && krankenProdukt.VersichertePersonenGruppe != null;
        }

        /// <summary>
        /// Head count used as the premium multiplier. It falls back to 1 when there is no person
        /// group, when its ID is not found in taa.Personengruppen or when that group has no
        /// AnzahlPersonen; a group with AnzahlPersonen 5 gives 5.
        /// </summary>
        public static int AnzahlPersonen(this BT_Produkt produkt, BT_TAA taa)
        {
            if (!produkt.HatPersonengruppe())
                return 1;

            var krankenProdukt = produkt as BT_KrankenProdukt;

            if (krankenProdukt == null || krankenProdukt.VersichertePersonenGruppe == null)
                return 1;

            string pgId = krankenProdukt.VersichertePersonenGruppe.PersonengruppenID;

            BT_Personengruppe pg = taa.Personengruppen.FirstOrDefault(item => item.PersonengruppenID == pgId);

            if (pg != null)
                if (pg.AnzahlPersonen.HasValue)
                    return pg.AnzahlPersonen.Value;

            return 1;
        }

        public static decimal GetBruttobeitragGemaessZahlweise(this BT_Produkt produkt, BT_TAA taa)
        {
            int anzahl = produkt.AnzahlPersonen(taa);

            // For tariffs of 30.00 and 12.50 and 4 persons the result is 4*30.00 + 4*12.50 =
            // 170.00. Cast throws if an Elementarprodukt entry is not a BT_Tarif.
            return produkt.Elementarprodukt.Cast<BT_Tarif>().Select(tarif => anzahl * tarif.Get_BruttobeitragGemaessZahlweise()).Sum();
        }

        public static decimal GetBruttobeitragGemaessZahlweise4Finanzierung(this BT_Produkt produkt, string finanzierungId, BT_TAA taa)
        {
            int anzahl = produkt.AnzahlPersonen(taa);

            // Only tariffs whose FinanzierungID equals finanzierungId count; if none match, the
            // sum is 0.
            return produkt.Elementarprodukt.Cast<BT_Tarif>().Where(tarif => tarif.FinanzierungID == finanzierungId).Select(tarif => anzahl * tarif.Get_BruttobeitragGemaessZahlweise()).Sum();
        }

        /// <summary>
        /// Bestimmung des AG-Anteils gemäß Vorgabe der Finanzierung.
        /// Rückgabe die Höhe des AG-Anteils.
        /// </summary>
        /// <param name="betrag">Betrag zur Errechung der AG-Zulage</param>
        public static decimal GetAgAnteil(decimal betrag, string finanzId, BT_ST_Zahlungsweise zahlweise, BT_TAA taa)
        {
            // The checks run in order: missing or unknown financing, then pure AG, then pure AN,
            // then the mixed rule, where a percentage wins over a fixed amount if both are set.
            if (finanzId == null)
                return 0.0M;

            BT_Finanzierung finanzierung = taa.Finanzierung.FirstOrDefault(item => item.FinanzierungID == finanzId);

            if (finanzierung == null)
                return 0.0M;

            if (finanzierung.FinanzierungArt == BT_ST_Finanzierungsform.AG)
                return betrag;

            if (finanzierung.FinanzierungArt == BT_ST_Finanzierungsform.AN)
                return 0.0M;

            if (finanzierung.VorgabeMischfinanzierung == null)
                return 0.0M;

            // Example: 40 percent of 87.35 gives 40 * 87.35 * 0.01 = 34.94, rounded to two
            // decimals with midpoints away from zero.
            if (finanzierung.VorgabeMischfinanzierung.Prozentsatz.HasValue)
                return Math.Round(finanzierung.VorgabeMischfinanzierung.Prozentsatz.Value * betrag * 0.01M, 2, MidpointRounding.AwayFromZero);

            if (finanzierung.VorgabeMischfinanzierung.Betrag.HasValue)
            {
                // The fixed amount is scaled by the months in one payment period (quarterly 3,
                // half-yearly 6, yearly 12); any other mode keeps factor 1. The result is capped
                // at betrag, so 25.00 quarterly against a premium of 60.00 gives min(75.00, 60.00)
                // = 60.00.
                decimal zulageBasis = 1.0M;

                switch (zahlweise)
                {
                    case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                        zulageBasis = 3.0M;
                        break;
                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                        zulageBasis = 6.0M;
                        break;
                    case BT_ST_Zahlungsweise.Jaehrlich_1:
                        zulageBasis = 12.0M;
                        break;
                }

                return Math.Min(zulageBasis * finanzierung.VorgabeMischfinanzierung.Betrag.Value, betrag);
            }

            return 0.0M;
        }

        /// <summary>
        /// Bestimmung des AG-Anteils gemäß Finanzierung
        /// </summary>
        public static decimal GetAgAnteil(this BT_Produkt produkt, string finanzierungId, BT_TAA taa)
        {
            int anzahl = produkt.AnzahlPersonen(taa);
            // A product without a desired payment mode is treated as monthly, which keeps factor 1
            // for fixed amounts.
            BT_ST_Zahlungsweise zahlweise = produkt.GewuenschteZahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8;

            // The AG share is computed per tariff and only then multiplied by the head count, so
            // the fixed-amount cap applies per tariff premium: cap 60.00 on a premium of 100.00
            // for 3 persons gives 180.00.
            return produkt.Elementarprodukt.Cast<BT_Tarif>().Where(tarif => tarif.FinanzierungID == finanzierungId).Select(tarif => anzahl * GetAgAnteil(tarif.Get_BruttobeitragGemaessZahlweise(), finanzierungId, zahlweise, taa)).Sum();
        }

        /// <summary>
        /// Bestimmung des AG-Anteils gemäß Finanzierung.
        /// </summary>
        public static decimal GetAgAnteil(this BT_Produkt produkt, BT_TAA taa)
        {
            int anzahl = produkt.AnzahlPersonen(taa);
            BT_ST_Zahlungsweise zahlweise = produkt.GewuenschteZahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8;

            // Each tariff uses its own FinanzierungID, so tariffs with a null or unknown ID add 0.
            return produkt.Elementarprodukt.Cast<BT_Tarif>().Select(tarif => anzahl * GetAgAnteil(tarif.Get_BruttobeitragGemaessZahlweise(), tarif.FinanzierungID, zahlweise, taa)).Sum();
        }

        public static decimal GetAnAnteil(this BT_Produkt produkt, string finanzierungId, BT_TAA taa)
        {
            decimal gesamtBeitrag = produkt.GetBruttobeitragGemaessZahlweise4Finanzierung(finanzierungId, taa);

            decimal agAnteil = produkt.GetAgAnteil(finanzierungId, taa);

            // The AN share is the remainder, which relies on both calls using the same head count
            // and the same tariff filter.
            return gesamtBeitrag - agAnteil;
        }

        public static decimal GetAnAnteil(this BT_Produkt produkt, BT_TAA taa)
        {
            decimal gesamtBeitrag = produkt.GetBruttobeitragGemaessZahlweise(taa);

            decimal agAnteil = produkt.GetAgAnteil(taa);

            return gesamtBeitrag - agAnteil;
        }

        public static decimal GetBruttobeitragGemaessZahlweise(this BT_Verkaufsprodukt verkaufsprodukt, BT_TAA taa)
        {
            // Cast throws if an entry of Produkt is not a BT_Produkt.
            return verkaufsprodukt.Produkt.Cast<BT_Produkt>().Select(produkt => produkt.GetBruttobeitragGemaessZahlweise(taa)).Sum();
        }

        public static decimal GetBruttobeitragGemaessZahlweise4Finanzierung(this BT_Verkaufsprodukt verkaufsprodukt, string finanzierungId, BT_TAA taa)
        {
            return verkaufsprodukt.Produkt.Cast<BT_Produkt>().Select(produkt => produkt.GetBruttobeitragGemaessZahlweise4Finanzierung(finanzierungId, taa)).Sum();
        }

        public static decimal GetAgAnteil(this BT_Verkaufsprodukt verkaufsprodukt, string finanzierungId, BT_TAA taa)
        {
            return verkaufsprodukt.Produkt.Cast<BT_Produkt>().Select(produkt => produkt.GetAgAnteil(finanzierungId, taa)).Sum();
        }

        /// <summary>
        /// Bestimmung des AG-Anteils gemäß Finanzierung.
        /// </summary>
        /// <param name="verkaufsprodukt">Verkaufsprodukt</param>
        /// <param name="taa">TAA</param>
        public static decimal GetAgAnteil(this BT_Verkaufsprodukt verkaufsprodukt, BT_TAA taa)
        {
            return verkaufsprodukt.Produkt.Cast<BT_Produkt>().Select(produkt => produkt.GetAgAnteil(taa)).Sum();
        }

        public static decimal GetAnAnteil(this BT_Verkaufsprodukt verkaufsprodukt, string finanzierungId, BT_TAA taa)
        {
            return verkaufsprodukt.Produkt.Cast<BT_Produkt>().Select(produkt => produkt.GetAnAnteil(finanzierungId, taa)).Sum();
        }

        public static decimal GetAnAnteil(this BT_Verkaufsprodukt verkaufsprodukt, BT_TAA taa)
        {
            return verkaufsprodukt.Produkt.Cast<BT_Produkt>().Select(produkt => produkt.GetAnAnteil(taa)).Sum();
        }

        /// <summary>
        /// Löschen der dem Verkaufsprodukt nicht mehr zugeordneten Finanzierungen
        /// </summary>
        public static void LoescheFinanzierungenOhneTarife(this BT_Verkaufsprodukt verkaufsprodukt, BT_TAA taa)
        {
            // Every financing whose summed premium over all products is below 0.01, including
            // negative sums, is selected; the list is built with ToList first so taa.Finanzierung
            // is not changed while this query still enumerates it.
            var finanzierungsvariationenMitZeroBeitrag = taa.Finanzierung.Select(item => item.FinanzierungID)
                .Select(
                    finanzierungId =>
                        new
                        {
                            finanzierungId,
                            gesamtBeitrag = verkaufsprodukt.GetBruttobeitragGemaessZahlweise4Finanzierung(finanzierungId, taa)
                        })
                .Where(i => i.gesamtBeitrag < 0.01M)
                .Select(i => i.finanzierungId)
                .ToList();

            foreach (var id1 in finanzierungsvariationenMitZeroBeitrag)
            {
                // Removal goes by ID again and takes the first match; an ID held by two financings
                // is listed twice, so each pass removes one of them.
                BT_Finanzierung finanzierung = taa.Finanzierung.FirstOrDefault(item => item.FinanzierungID == id1);

                if (finanzierung != null)
                    taa.Finanzierung.Remove(finanzierung);
            }
        }
    }
}
