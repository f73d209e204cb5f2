/*
 * Returns the fixed element ID 5008000 for the death benefit, whatever the input.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class TodesfallleistungElementIdFabrik : IElementIdFabrik
    {
        public int BestimmeElementId()
        {
            return 5008000;
        }
    }
}
