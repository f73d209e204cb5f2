/*
 * Declares a calculator class whose only member is an empty parameterless constructor, with no
 * base class.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.VermögensschadenHaftpflicht.TarifVersion201701
{
    class Produktrechner
    {
        public Produktrechner()
        { }
    }
}
