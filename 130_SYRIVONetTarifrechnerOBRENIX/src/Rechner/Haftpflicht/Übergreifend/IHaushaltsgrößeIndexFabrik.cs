/*
 * Determines the household-size index as an int for liability rating.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend
{
    internal interface IHaushaltsgrößeIndexFabrik
    {
        int BestimmeHaushaltsgrößeIndex();
    }
}
