/*
 * Product calculator contract; BerechneProdukt takes no arguments and works on state such as
 * Produktdaten.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IProduktrechner
    {
        BiPROZugriffProdukt Produktdaten { get; set; }
        void BerechneProdukt();
    }
}
