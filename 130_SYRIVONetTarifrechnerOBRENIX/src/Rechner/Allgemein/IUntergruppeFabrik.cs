/*
 * Single-method contract that determines a subgroup number as an int.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IUntergruppeFabrik
    {
        int BestimmeUntergruppe();
    }
}
