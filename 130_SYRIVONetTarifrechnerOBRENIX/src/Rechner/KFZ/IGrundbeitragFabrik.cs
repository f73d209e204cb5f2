/*
 * Computes the base premium for motor liability and hull as a Zwischenergebnis.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

    internal interface IGrundbeitragFabrik
    {
        Zwischenergebnis BerechneGrundbeitragKfzHaftpflichtKasko();
    }
}
