/*
 * Maps the contract's deductible to a premium table element id. The constructor reads the
 * deductible once from the liability access, and BestimmeElementId translates it on each call.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.HundeHaftpflicht.TarifVersion201701
{
    internal class SelbstbehaltElementIdFabrik : IElementIdFabrik
    {
        private int selbstbehalt;

        public SelbstbehaltElementIdFabrik(BiPROZugriffProduktHaftpflicht produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException(nameof(produktZugriff));
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO<decimal?>(produktZugriff.GetSelbstbehalt(),
                HaftpflichtSpezifischeMeldungsTexte.Selbstbehalt);
            // The deductible must exist; the cast to int drops any fraction before the value is
            // matched.
            selbstbehalt = (int)produktZugriff.GetSelbstbehalt().Value;
        }

        public int BestimmeElementId()
        {
            // Only deductibles 0 and 150 have an id; any other value, such as 100, throws the
            // error built from that value.
            switch (selbstbehalt)
            {
                case 0:
                    return 1003000;
                case 150:
                    return 1003002;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaftpflichtSpezifischeMeldungsTexte.KeineElementIdFürSelbstbehalt, selbstbehalt);
            }
        }
    }
}
