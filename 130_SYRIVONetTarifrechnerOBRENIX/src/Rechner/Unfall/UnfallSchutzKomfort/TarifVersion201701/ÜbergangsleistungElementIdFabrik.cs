/*
 * Returns the fixed element ID 5002000 for the transitional benefit, whatever the input.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzKomfort.TarifVersion201701
{
    class ÜbergangsleistungElementIdFabrik : IElementIdFabrik
    {
        public int BestimmeElementId()
        {
            return 5002000;
        }
    }
}
