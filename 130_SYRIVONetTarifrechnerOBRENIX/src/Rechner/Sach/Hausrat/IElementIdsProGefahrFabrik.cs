/*
 * Gives a hazard's element IDs for its deductible and its base premium.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat
{
    using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;

    internal interface IElementIdsProGefahrFabrik
    {
        int ErmittleSelbstbehaltElementId();

        int ErmittleGrundbeitragElementId();
    }
}
