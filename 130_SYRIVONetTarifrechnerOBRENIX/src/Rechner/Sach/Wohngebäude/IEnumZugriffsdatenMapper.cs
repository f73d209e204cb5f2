/*
 * Adds a GetBezeichnung text to the element ID lookup of IElementIdFabrik.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude
{
    internal interface IEnumZugriffsdatenMapper : IElementIdFabrik
    {
        string GetBezeichnung();
    }
}
