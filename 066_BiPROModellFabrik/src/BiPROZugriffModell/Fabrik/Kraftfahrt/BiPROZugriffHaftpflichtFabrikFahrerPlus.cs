/*
 * Creates the liability product for Fahrer-Plus tariffs. Package, tariff generation and product
 * name come from the caller, and the group company is always forced to WEBPV. The product is added
 * to the sales product and returned wrapped with its KfzVersicherung, the TAA access and the
 * sales-product data.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using System;

namespace BiPROZugriffModell.Fabrik.Kraftfahrt
{
    /// <summary>
    /// Produkt-API für die Haftpflicht bei Fahrer-Plus-Tarifen.
    /// </summary>
    public class BiPROZugriffHaftpflichtFabrikFahrerPlus
    {
        /// <summary>
        /// Welcome bonus, payment mode, coverage and no-claims values are not set here and keep
        /// their ProduktHaftpflicht defaults;
        /// BiPROZugriffHaftpflichtFabrik.ErstelleProduktKFZHaftpflicht takes them as arguments.
        /// </summary>
        public static IBiPROZugriffProduktKFZ ErstelleProdukt(IBiPROZugriffVerkaufsprodukt vpZugriff,
                                                            BT_EnumPaketErweitert paket,
                                                            DateTime? tarifgeneration,
                                                            string bezeichnung)
        {
            IBiPROZugriffKfzVersicherung kfzZugriff
                       = new ProduktModell.Privat.Kraftfahrt.ProduktHaftpflicht
                       {
                           Paket = paket,
                           Tarifgeneration = tarifgeneration,
                           //ueberschreibe bei Fahrer-Plus-Tarifen mit einem fixen webpv
                           Konzerngesellschaft = BT_ST_Konzerngesellschaft.WEBPV,
                           BezeichnungProdukt = bezeichnung
                       }.ErstelleProdukt(vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);

            //Produkt dem Verkaufsprodukt hinzufügen
            vpZugriff.AddProdukt(kfzZugriff);
            //hole das Kfz-Produkt aus dem Antrag
            return new BiPROZugriffProduktKFZ(kfzZugriff.KfzVersicherung, vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);
        }
    }
}
