/*
 * Supplies the minimum premium for the no-claims-protection surcharge from the product's Sparte
 * and Wagniskennziffer. The constructor checks and captures both values once, and
 * BestimmeMindestbeitrag then looks the amount up from those fields.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504 {
    // ReSharper disable once InconsistentNaming
    internal class RabattSchutzMindestZuschlagFabrik: IMindestbeitragFabrik {
        /// <summary>
        /// Read only when the Wagniskennziffer is 112; for every other key this field does not
        /// affect the result.
        /// </summary>
        private readonly BT_ST_Sparte sparte;
        private readonly int wagniskennziffer;

        public RabattSchutzMindestZuschlagFabrik(BiPROZugriffProduktKFZ produktdaten) {
            if(produktdaten == null) {
                throw new System.ArgumentNullException("produktdaten");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetWagniskennziffer(), KFZSpezifischeMeldungsTexte.Wagniskennziffer);

            sparte = produktdaten.GetSparte().Value;
            wagniskennziffer = produktdaten.GetWagniskennzifferAlsInteger();
        }

        public decimal BestimmeMindestbeitrag() {
            // Only key 112 splits by Sparte: BA gives 0.1 and FA gives 51.0. Any other key returns
            // 0.1 whatever the Sparte, so key 200 in Sparte AH also yields 0.1.
            switch(wagniskennziffer) {
                case 112:
                    switch(sparte) {
                        case BT_ST_Sparte.BA: 
                            return 0.1m;

                        case BT_ST_Sparte.FA: 
                            return 51.0m;

                        default:
                            // Key 112 combined with any Sparte other than BA or FA has no minimum
                            // defined here, so the lookup throws, with the Sparte passed into the
                            // message.
                            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeinRabattSchutzMindestzuschlagFürSparte, sparte);
                    }

                default: 
                    return 0.1m;
            }
        }
    }
}
