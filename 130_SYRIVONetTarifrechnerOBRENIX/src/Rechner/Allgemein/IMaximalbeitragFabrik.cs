/*
 * Single-method contract that determines a maximum premium as a decimal.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IMaximalbeitragFabrik
    {
        decimal BestimmeMaximalbeitrag();
    }
}
