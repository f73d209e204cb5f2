/*
 * Single-method contract that determines a group number as an int.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IGruppeFabrik
    {
        int BestimmeGruppe();
    }
}
