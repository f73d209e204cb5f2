/*
 * Creates the Teilkasko product for Fahrer-Plus tariffs, taking package, tariff generation and
 * product name from the caller and always setting the group company to WEBPV. It then adds the
 * product to the sales product and wraps it.
 */
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using System;

namespace BiPROZugriffModell.Fabrik.Kraftfahrt
{
    /// <summary>
    /// Produkt-API für die Teilkasko bei Fahrer-Plus-Tarifen.
    /// </summary>
    public class BiPROZugriffTeilkaskoFabrikFahrerPlus
    {
        /// <summary>
        /// Payment mode, coverage type, add-ons and welcome bonus are not set and keep their
        /// ProduktTeilkasko defaults. The wrapper receives the access object and the sales-product
        /// data, without a separate TAA access.
        /// </summary>
        public static IBiPROZugriffProduktKFZ ErstelleProdukt(IBiPROZugriffVerkaufsprodukt vpZugriff,
                                                              BT_EnumPaketErweitert paket,
                                                              DateTime? tarifgeneration,
                                                              string produktBezeichnung)
        {
            IBiPROZugriffKfzVersicherung kfzZugriff
                      = new ProduktModell.Privat.Kraftfahrt.ProduktTeilkasko
                      {
                          Paket = paket,
                          Tarifgeneration = tarifgeneration,
                          BezeichnungProdukt = produktBezeichnung,
                          //ueberschreibe bei Fahrer-Plus-Tarifen mit einem fixen webpv
                          Konzerngesellschaft = BT_ST_Konzerngesellschaft.WEBPV
                      }.ErstelleProdukt(vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);

            //Produkt dem Verkaufsprodukt hinzufügen
            vpZugriff.AddProdukt(kfzZugriff);

            //hole das Kfz-Produkt aus dem Antrag
            return new BiPROZugriffProduktKFZ(kfzZugriff, vpZugriff.VerkaufsproduktDaten);
        }
    }
}
