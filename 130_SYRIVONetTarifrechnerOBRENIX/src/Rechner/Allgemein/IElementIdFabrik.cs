/*
 * Single-method contract that determines an element ID as an int.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IElementIdFabrik
    {
        int BestimmeElementId();
    }
}
