/*
 * Single-method contract that determines the tariff variant as a byte.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein
{
    internal interface ITarifvarianteFabrik
    {
        byte BestimmeTarifvariante();
    }
}
