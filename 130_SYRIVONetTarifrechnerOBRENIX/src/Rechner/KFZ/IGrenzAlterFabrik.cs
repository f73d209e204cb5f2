/*
 * Single-method contract that determines the age limit as an int.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    internal interface IGrenzAlterFabrik
    {
        int ErmittleGrenzalter();
    }
}
