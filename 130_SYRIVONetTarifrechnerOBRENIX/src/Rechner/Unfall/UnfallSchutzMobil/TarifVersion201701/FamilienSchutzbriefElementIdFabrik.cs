/*
 * Returns the fixed element ID 5013000 for the family protection letter.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzMobil.TarifVersion201701
{
    class FamilienSchutzbriefElementIdFabrik : IElementIdFabrik
    {
        public int BestimmeElementId()
        {
            return 5013000;
        }
    }
}
