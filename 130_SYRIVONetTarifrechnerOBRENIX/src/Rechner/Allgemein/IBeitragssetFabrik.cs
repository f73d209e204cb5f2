/*
 * Single-method contract that determines a premium set number as a byte.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IBeitragssetFabrik
    {
        byte BestimmeBeitragsSet();
    }
}
