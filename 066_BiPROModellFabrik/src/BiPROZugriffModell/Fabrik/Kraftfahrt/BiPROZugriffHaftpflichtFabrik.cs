/*
 * Creates the car liability (Kfz-Haftpflicht) product for a sales product. It fills a
 * ProduktHaftpflicht and lets it build the insurance against the application's TAA access and the
 * sales-product data. The simple entry point fixes no welcome bonus and WEBPV, while the full
 * entry point passes every tariff option through a builder that turns no-claims class strings into
 * enum values. Both entry points add the product to the sales product before wrapping it in a
 * BiPROZugriffProduktKFZ. The builder that returns IBiPROZugriffKfzVersicherung adds nothing, so
 * its callers must call AddProdukt themselves.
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
    /// Produkt-API für die Kfz-Haftpflicht.
    /// </summary>
    public class BiPROZugriffHaftpflichtFabrik
    {
        /// <summary>
        /// Only package, bonus and group company are set; Tarifgeneration, payment mode, coverage
        /// and no-claims values keep their ProduktHaftpflicht defaults. The result wraps the access
        /// object itself, while ErstelleProduktKFZHaftpflicht wraps its KfzVersicherung together
        /// with the TAA access.
        /// </summary>
        public static IBiPROZugriffProduktKFZ ErstelleProdukt(IBiPROZugriffVerkaufsprodukt vpZugriff,
                                                            BT_EnumPaketErweitert paket)
        {
            IBiPROZugriffKfzVersicherung kfzZugriff
                       = new ProduktModell.Privat.Kraftfahrt.ProduktHaftpflicht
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
        /// Marker for SFKlasseFuerEinstufung: this value is treated like an empty string and yields
        /// no classification class (null). SFKlasse is not compared with it.
        /// </summary>
        const string KEINE_SFK_VORHANDEN = "KEINE_SFK_VORHANDEN";

        /// <summary>
        /// Same steps as ErstelleProdukt, but every option is supplied by the caller and the
        /// product is built by the overload below.
        /// </summary>
        public static IBiPROZugriffProduktKFZ ErstelleProduktKFZHaftpflicht(IBiPROZugriffVerkaufsprodukt vpZugriff,
                                                                    BT_EnumPaketErweitert paket,
                                                                    DateTime? tarifgeneration,
                                                                    BT_ST_Konzerngesellschaft? kg,
                                                                    BT_ST_Zahlungsweise? zahlweise,
                                                                    BT_EnumDeckungsartKHBasis deckungsartKH,
                                                                    string SFKlasse,
                                                                    BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund,
                                                                    string SFKlasseFuerEinstufung,
                                                                    bool wohneigentum,
                                                                    bool fahrerSchutz,
                                                                    bool rabattSchutzHaftpflicht,
                                                                    bool werkstattPlus,
                                                                    bool willkommensBonus,
                                                                    string bezeichnung)
        {
            // The builder takes tarifgeneration before paket, while this method takes paket first;
            // bezeichnung becomes the product name.
            IBiPROZugriffKfzVersicherung kfzZugriff
                   = ErstelleProduktKFZHaftpflicht(vpZugriff.TaaZugriff,
                                             vpZugriff.VerkaufsproduktDaten,
                                             tarifgeneration,
                                             paket,
                                             kg,
                                             zahlweise,
                                             deckungsartKH,
                                             SFKlasse,
                                             SFEinstufungsgrund,
                                             SFKlasseFuerEinstufung,
                                             wohneigentum,
                                             fahrerSchutz,
                                             rabattSchutzHaftpflicht,
                                             werkstattPlus,
                                             willkommensBonus,
                                             bezeichnung);

            // Adding has to happen here because the builder does not attach the product to the
            // sales product.
            vpZugriff.AddProdukt(kfzZugriff);

            return new BiPROZugriffProduktKFZ(kfzZugriff.KfzVersicherung, vpZugriff.TaaZugriff, vpZugriff.VerkaufsproduktDaten);
        }

        /// <summary>
        /// Only builds the product: it neither adds it to the sales product nor wraps it, so a
        /// direct caller has to call AddProdukt itself.
        /// </summary>
        public static IBiPROZugriffKfzVersicherung ErstelleProduktKFZHaftpflicht(IBiPROZugriffTAA antragsZugriff,
                                                                        BT_Verkaufsprodukt verkaufsprodukt,
                                                                        DateTime? tarifgeneration,
                                                                        BT_EnumPaketErweitert paket,
                                                                        BT_ST_Konzerngesellschaft? kg,
                                                                        BT_ST_Zahlungsweise? zahlweise,
                                                                        BT_EnumDeckungsartKHBasis deckungsartKH,
                                                                        string SFKlasse,
                                                                        BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund,
                                                                        string SFKlasseFuerEinstufung,
                                                                        bool wohneigentum,
                                                                        bool fahrerSchutz,
                                                                        bool rabattSchutzHaftpflicht,
                                                                        bool werkstattPlus,
                                                                        bool willkommensBonus,
                                                                        string produktBezeichnung)
        {
            // An SFKlasse that is null or "" maps to Klasse0_0. Any other string goes through
            // BT_EnumSFKlasseKHErweitert.GetEnumItem and an unboxing cast via object, which fails
            // at runtime if the returned value does not unbox to BT_EnumSFKlasseKHBasis.
            // SFKlasseFuerEinstufung that is null, "" or the marker becomes null. For example, ""
            // for SFKlasse gives class 0_0, while "KEINE_SFK_VORHANDEN" for the einstufung gives
            // no class at all.
            return new ProduktModell.Privat.Kraftfahrt.ProduktHaftpflicht
            {
                Paket = paket,
                Tarifgeneration = tarifgeneration,
                Konzerngesellschaft = kg,
                Zahlweise = zahlweise,
                Deckungsart = deckungsartKH,
                SFKlasse = string.IsNullOrEmpty(SFKlasse)
                             ? BT_EnumSFKlasseKHBasis.Klasse0_0
                             : (BT_EnumSFKlasseKHBasis)(object)BT_EnumSFKlasseKHErweitert.GetEnumItem(SFKlasse),

                SFEinstufungsgrund = SFEinstufungsgrund,
                SFKlasseFuerEinstufung = string.IsNullOrEmpty(SFKlasseFuerEinstufung) || SFKlasseFuerEinstufung == KEINE_SFK_VORHANDEN
                                        ? null
                                        : (BT_EnumSFKlasseKHBasis)(object)BT_EnumSFKlasseKHErweitert.GetEnumItem(SFKlasseFuerEinstufung),
                VNHatWohneigentum = wohneigentum,
                FahrerSchutzAbschließen = fahrerSchutz,
                RabattSchutzWirdAbgeschlossen = rabattSchutzHaftpflicht,
                WerkstattPlusWirdAbgeschlossen = werkstattPlus,
                WillkommensBonus = willkommensBonus,
                BezeichnungProdukt = produktBezeichnung
            }.ErstelleProdukt(antragsZugriff, verkaufsprodukt);
        }
    }
}
