/*
 * Creates the partial cover (Teilkasko) product by filling a ProduktTeilkasko and letting it build
 * the insurance against the application's TAA access and sales-product data. ErstelleProdukt adds
 * the result to the sales product and wraps it. ErstelleProduktKFZTeilkasko only builds it from
 * the full option set and leaves adding and wrapping to the caller. Partial cover takes no
 * no-claims class; its options are coverage type and add-ons such as Schutzbrief, Unfallhilfe,
 * WerkstattPlus and Unfallhelfer.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using System;

namespace BiPROZugriffModell.Fabrik.Kraftfahrt
{
    /// <summary>
    /// Produkt-API für die Teilkasko.
    /// </summary>
    public class BiPROZugriffTeilkaskoFabrik
    {
        /// <summary>
        /// Requires the Torrania variant of the sales-product access. It always sets no welcome
        /// bonus and WEBPV.
        /// </summary>
        public static IBiPROZugriffProduktKFZ ErstelleProdukt(IBiPROZugriffVerkaufsproduktTorrania vpZugriff,
                                                              BT_EnumPaketErweitert paket)
        {
            //Hole ProduktTeilkasko
            IBiPROZugriffKfzVersicherung kfzZugriff
                      = new ProduktModell.Privat.Kraftfahrt.ProduktTeilkasko
                      {
                          Paket = paket,
                          //Ohne Bonus
                          WillkommensBonus = false,
                          Konzerngesellschaft = BT_ST_Konzerngesellschaft.WEBPV
                      }.ErstelleProdukt(vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);

            //Produkt dem Verkaufsprodukt hinzufügen
            vpZugriff.AddProdukt(kfzZugriff);

            //hole das Kfz-Produkt aus dem Antrag
            return new BiPROZugriffProduktKFZ(kfzZugriff, vpZugriff.VerkaufsproduktDaten);
        }

        /// <summary>
        /// Passes every value straight into ProduktTeilkasko without checks; deckungsartKT, kg and
        /// zahlweise may be null and are set as null.
        /// </summary>
        public static IBiPROZugriffKfzVersicherung ErstelleProduktKFZTeilkasko(IBiPROZugriffTAA antragsZugriff,
                                                                        BT_Verkaufsprodukt verkaufsprodukt,
                                                                        DateTime? tarifgeneration,
                                                                        BT_EnumPaketErweitert paket,
                                                                        BT_ST_Konzerngesellschaft? kg,
                                                                        BT_ST_Zahlungsweise? zahlweise,
                                                                        BT_ST_DeckungsartKT? deckungsartKT,
                                                                        bool wohneigentum,
                                                                        bool schutzBrief,
                                                                        bool unfallHilfe,
                                                                        bool werkstattPlus,
                                                                        bool unfallHelfer,
                                                                        bool willkommensBonus,
                                                                        string produktBezeichnung)
        {
            // The returned access is not yet part of the sales product. The caller must call
            // AddProdukt on its sales-product access and then wrap the result, as ErstelleProdukt
            // does.
            return new ProduktModell.Privat.Kraftfahrt.ProduktTeilkasko
            {
                Paket = paket,
                Tarifgeneration = tarifgeneration,
                Konzerngesellschaft = kg,
                Zahlweise = zahlweise,
                Deckungsart = deckungsartKT,
                VNHatWohneigentum = wohneigentum,
                SchutzBriefAbschließen = schutzBrief,
                UnfallHilfeWirdAbgeschlossen = unfallHilfe,
                WerkstattPlusWirdAbgeschlossen = werkstattPlus,
                UnfallHelferWirdAbgeschlossen = unfallHelfer,
                WillkommensBonus = willkommensBonus,
                BezeichnungProdukt = produktBezeichnung
            }.ErstelleProdukt(antragsZugriff, verkaufsprodukt);
        }
    }
}
