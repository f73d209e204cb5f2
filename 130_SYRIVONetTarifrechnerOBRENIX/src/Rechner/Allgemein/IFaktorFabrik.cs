/*
 * Single-method contract that determines one decimal factor for calculation.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IFaktorFabrik
    {
        decimal BestimmeFaktor();
    }
}
