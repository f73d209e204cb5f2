/*
 * Computes the element ID for the body-type surcharge or discount. A base ID is raised by a
 * hundreds step chosen by the body type. For four trailer keys, a further step for the weight
 * class is added. The constructor decides whether the weight class applies and captures the weight
 * only in that case.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504 {
    // ReSharper disable once InconsistentNaming
    internal class ZuAbschlagAufbauartElementIdFabrik: IElementIdFabrik {
        private readonly BT_EnumAufbautenBasis aufbauart;

        /// <summary>
        /// True only for Wagniskennziffer 581, 591, 532 or 572. For other keys it stays false, and
        /// the weight is left null and never read.
        /// </summary>
        private readonly bool anhängerMitGewichtsklasse;
        private readonly decimal? zulässigesGesamtgewichtInTonnen;

        public ZuAbschlagAufbauartElementIdFabrik(BiPROZugriffProduktKFZ produktdaten) {
            if(produktdaten == null) {
                throw new ArgumentNullException("produktdaten");
            }
            // The key is fetched again for each comparison; the four keys listed are the only ones
            // that require the total weight.
            if(produktdaten.GetWagniskennzifferAlsInteger() == 581 ||
                produktdaten.GetWagniskennzifferAlsInteger() == 591 ||
                produktdaten.GetWagniskennzifferAlsInteger() == 532 || 
                produktdaten.GetWagniskennzifferAlsInteger() == 572) {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                    produktdaten.GetZulässigesGesamtgewichtInTonnen(), KFZSpezifischeMeldungsTexte.ZulässigesGesamtgewichtInTonnen
                );
                zulässigesGesamtgewichtInTonnen = produktdaten.GetZulässigesGesamtgewichtInTonnen();
                anhängerMitGewichtsklasse = true;
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetAufbauArt(), KFZSpezifischeMeldungsTexte.Aufbauart);
            aufbauart = produktdaten.GetAufbauArt();
        }

        public int BestimmeElementId() {
            int id = 3004000;
            // Each body type has its own hundreds step, from Kipper (+100) to Sonstige (+500). Any
            // other body type throws.
            if(aufbauart == BT_EnumAufbautenBasis.Kipper_20) {
                id += 100;
            } else if(aufbauart == BT_EnumAufbautenBasis.OffenerKasten_45) {
                id += 200;
            } else if(aufbauart == BT_EnumAufbautenBasis.PlaneUndSpriegel_10) {
                id += 300;
            } else if(aufbauart == BT_EnumAufbautenBasis.GeschlossenerKasten_35) {
                id += 400;
            } else if(aufbauart == BT_EnumAufbautenBasis.Sonstige_90) {
                id += 500;
            } else {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.FalscheAufbauart, aufbauart);
            }

            if(anhängerMitGewichtsklasse) {
                // The upper bounds are inclusive. For example, an OffenerKasten trailer with key
                // 581 and 5 t gives 3004000 + 200 + 3 = 3004203. Exactly 0.8 t adds 1 and exactly
                // 3.5 t adds 2. If the weight were null, each lifted comparison would be false,
                // and the last branch would add 5.
                if(zulässigesGesamtgewichtInTonnen <= 0.8m) {
                    id++;
                } else if(zulässigesGesamtgewichtInTonnen <= 3.5m) {
                    id += 2;
                } else if(zulässigesGesamtgewichtInTonnen <= 10m) {
                    id += 3;
                } else if(zulässigesGesamtgewichtInTonnen <= 24m) {
                    id += 4;
                } else {
                    id += 5;
                }
            }
            return id;
        }
    }
}
