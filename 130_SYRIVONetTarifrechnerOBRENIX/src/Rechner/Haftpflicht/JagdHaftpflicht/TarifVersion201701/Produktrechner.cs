/*
 * Declares an empty calculator class whose constructor does nothing.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.JagdHaftpflicht.TarifVersion201701
{
    class Produktrechner
    {
        public Produktrechner()
        {

        }
    }
}
