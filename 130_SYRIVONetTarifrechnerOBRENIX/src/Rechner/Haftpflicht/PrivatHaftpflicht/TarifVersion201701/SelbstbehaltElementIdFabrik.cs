/*
 * Derives the table element ID for the deductible lookup. With a deductible of zero the ID is the
 * base 1003000, and with any other deductible it is that base plus the household-size index. The
 * constructor rejects null product access, checks that the deductible exists, and captures both
 * the deductible and the index factory.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.PrivatHaftpflicht.TarifVersion201701
{
    internal class SelbstbehaltElementIdFabrik : IElementIdFabrik
    {
        private IHaushaltsgrößeIndexFabrik mitversicherungsartenIndexFabrik;
        private decimal selbstbehalt;
        public SelbstbehaltElementIdFabrik(BiPROZugriffProduktHaftpflicht produktZugriff)
        {
            if (produktZugriff == null)
                throw new ArgumentNullException("produktZugriff");
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetSelbstbehalt(), HaftpflichtSpezifischeMeldungsTexte.Selbstbehalt);
            mitversicherungsartenIndexFabrik = new Übergreifend.TarifVersion201701.HaushaltsgrößeIndexFabrik(produktZugriff);
            selbstbehalt = produktZugriff.GetSelbstbehalt().Value;
        }
        public int BestimmeElementId()
        {
            // With a nonzero deductible and household index 3, the result is 1003003.
            if (selbstbehalt != decimal.Zero)
            {
                return 1003000 + mitversicherungsartenIndexFabrik.BestimmeHaushaltsgrößeIndex();
            }
            else return 1003000;
        }
    }
}
