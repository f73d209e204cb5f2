/*
 * Selects the element ID for the user-related surcharge from the Sparte and the
 * accompanied-driving flag. Each of Sparten BA, BH and FA has a pair of IDs, and the flag chooses
 * between them. Both inputs are checked and captured in the constructor.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504 {
    // ReSharper disable once InconsistentNaming
    internal class ZuAbschlagNutzerElementIdFabrik: IElementIdFabrik {
        private readonly bool begleitetesFahren;
        private readonly BT_ST_Sparte sparte;

        public ZuAbschlagNutzerElementIdFabrik(BiPROZugriffProduktKFZ produktdaten) {
            if(produktdaten == null) {
                throw new ArgumentNullException("produktdaten");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetBegleitetesFahren(), KFZSpezifischeMeldungsTexte.BegleitetesFahren);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);

            sparte = produktdaten.GetSparte().Value;
            begleitetesFahren = produktdaten.GetBegleitetesFahren();
        }

        public int BestimmeElementId() {
            // With accompanied driving the IDs are 7017000, 7019000 and 7018000; without it they
            // are 7014000, 7016000 and 7015000. For example, BH with accompanied driving gives
            // 7019000.
            switch(sparte) {
                case BT_ST_Sparte.BA:
                    return begleitetesFahren ? 7017000 : 7014000;

                case BT_ST_Sparte.BH:
                    return begleitetesFahren ? 7019000 : 7016000;

                case BT_ST_Sparte.FA:
                    return begleitetesFahren ? 7018000 : 7015000;

                default:
                    // Any Sparte other than BA, BH or FA throws, whatever the flag is, with the
                    // Sparte named in the message.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                        KFZSpezifischeMeldungsTexte.ZuAbschlagElementIdNutzerFürSparteNichtGefunden, sparte
                    );
            }
        }
    }
}
