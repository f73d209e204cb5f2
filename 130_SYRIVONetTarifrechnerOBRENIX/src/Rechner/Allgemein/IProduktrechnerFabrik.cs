/*
 * Creates an IProduktrechner for the given BiPROZugriffProdukt product data.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
    internal interface IProduktrechnerFabrik
    {
        IProduktrechner ErstelleTarifrechner(BiPROZugriffProdukt produktdaten);
    }
}
