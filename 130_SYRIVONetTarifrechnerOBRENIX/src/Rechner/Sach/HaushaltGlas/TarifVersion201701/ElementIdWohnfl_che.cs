/*
 * Maps the insured living area of a household product to one of three consecutive tariff element
 * ids. The area is read and checked once, in the constructor. BestimmeElementId then only compares
 * that stored number against two limits, so later changes to the product data are not seen by an
 * existing instance.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.HaushaltGlas.TarifVersion201701
{
    using System;
    using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
    using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

    internal class ElementIdWohnflächeFabrik : IElementIdFabrik
    {
        /// <summary>
        /// Living area captured at construction; BestimmeElementId reads only this value.
        /// </summary>
        private int wohnfläche;

        public ElementIdWohnflächeFabrik(BiPROZugriffProduktHausrat zugriffsdaten)
        {
            if(zugriffsdaten == null)
            {
                throw new ArgumentNullException(nameof(zugriffsdaten));
            }

            // Raises the configured error when the product carries no living area. This check must
            // come before the following .Value access.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffsdaten.GetWohnfläche(), HaushaltGlasSpezifischeMeldungsTexte.Wohnfläche);
            wohnfläche = zugriffsdaten.GetWohnfläche().Value;
        }

        /// <summary>
        /// Examples: 60 gives 3001001, 61 and 199 give 3001002, and 200 gives 3001003. Zero or
        /// negative areas fall into the first band.
        /// </summary>
        public int BestimmeElementId()
        {
            const int erstmöglicheElementId = 3001000;
            if (wohnfläche <= 60)
            {
                return erstmöglicheElementId + 1;
            }

            if (wohnfläche < 200)
            {
                return erstmöglicheElementId + 2;
            }

            return erstmöglicheElementId + 3;
        }
    }
}
