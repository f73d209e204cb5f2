/*
 * Single-method contract that determines a group company number as an int.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IKonzerngesellschaftFabrik
    {
        int BestimmeKonzerngesellschaft();
    }
}
