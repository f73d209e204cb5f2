/*
 * Single-method contract that determines the motor coverage type as an int.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    internal interface IDeckungsartFabrik
    {
        int BestimmeDeckungsart();
    }
}
