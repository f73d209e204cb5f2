/*
 * Derives the element ID for the surcharge or discount tied to tariff levels K1, K2, K11 and K12.
 * The Wagniskennziffer picks a base ID, and the level's number is added to it. The constructor
 * checks and captures both values for BestimmeElementId.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504 {
    // ReSharper disable once InconsistentNaming
    internal class ZuAbschlagTarifK1K2K11K12ElementIdFabrik: IElementIdFabrik {
        private readonly BT_ST_Tarifstufe tarifStufe;
        private readonly int wagnisKennZiffer;

        public ZuAbschlagTarifK1K2K11K12ElementIdFabrik(BiPROZugriffProduktKFZ produktdaten) {
            if(produktdaten == null) {
                throw new ArgumentNullException("produktdaten");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifStufe(), KFZSpezifischeMeldungsTexte.Tarifstufe);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetWagniskennziffer(), KFZSpezifischeMeldungsTexte.Wagniskennziffer);

            tarifStufe = produktdaten.GetTarifStufe().Value;
            wagnisKennZiffer = produktdaten.GetWagniskennzifferAlsInteger();
        }

        public int BestimmeElementId() {
            int id;
            // Key 112 uses base 5042000. Every other key uses 5055999, so adding the level number
            // moves the result past 5056000.
            switch(wagnisKennZiffer) {
                case 112:
                    id = 5042000;
                    break;

                default:
                    id = 5055999;
                    break;
            }

            // The offset is the level's number. For example, key 112 with K2 gives 5042002. Any
            // other key with K1 gives 5056000, and with K12 gives 5056011.
            switch(tarifStufe) {
                case BT_ST_Tarifstufe.K1:
                    id++;
                    break;

                case BT_ST_Tarifstufe.K2:
                    id += 2;
                    break;

                case BT_ST_Tarifstufe.K11:
                    id += 11;
                    break;

                case BT_ST_Tarifstufe.K12:
                    id += 12;
                    break;

                default:
                    // Every level other than K1, K2, K11 or K12 throws. Unlike the other lookups
                    // here, the message has no parameter.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.TarifStufenZuAbschlagNichtZulässig);
            }

            return id;
        }
    }
}
