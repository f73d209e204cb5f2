/*
 * Supplies one fixed element id, identical on every call, through IElementIdFabrik for the
 * AktivSchadenhilfe tariff element.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System.Diagnostics.CodeAnalysis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Unfallschutz.TarifVersion201707 {

    [ExcludeFromCodeCoverage]
    internal class AktivSchadenhilfeElementIdFabrik : IElementIdFabrik {

        public int BestimmeElementId() {
            return 5018000;
        }
    }
}
