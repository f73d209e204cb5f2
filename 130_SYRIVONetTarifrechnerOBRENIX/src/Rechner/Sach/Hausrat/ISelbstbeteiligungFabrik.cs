/*
 * Single-method contract that determines the deductible as an int.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat
{
    internal interface ISelbstbeteiligungFabrik
    {
        int ErmittleSelbstbeteiligung();
    }
}
