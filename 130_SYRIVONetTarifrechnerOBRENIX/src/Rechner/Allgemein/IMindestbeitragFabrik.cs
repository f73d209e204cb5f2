/*
 * Single-method contract that determines a minimum premium as a decimal.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein {
    internal interface IMindestbeitragFabrik {
        decimal BestimmeMindestbeitrag();
    }
}
