/*
 * Maps the product type to a premium-set number. The IstFAProdukt checks are tested first, so an
 * FA private-liability product gets 65 instead of 1 and an FA dog-liability product gets 66
 * instead of 6. A horse-liability product only ever gets 7, whatever its FA status. Any other
 * product throws an error that names its line and package, and a missing package is passed as null
 * through the ?. operator.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701
{
    internal class Beitragssetfabrik : IBeitragssetFabrik
    {
        BiPROZugriffProduktHaftpflicht produktZugriff;
        public Beitragssetfabrik(BiPROZugriffProduktHaftpflicht produktDaten)
        {
            if (produktDaten == null)
                throw new ArgumentNullException("produktDaten");

            produktZugriff = produktDaten;
        }
        public byte BestimmeBeitragsSet()
        {
            if (produktZugriff.IstFAProdukt() && produktZugriff.IstPrivatHaftpflicht())
            {
                return 65;
            }
            else if (produktZugriff.IstFAProdukt() && produktZugriff.IstHundeHaftpflicht())
            {
                return 66;
            }
            else if (produktZugriff.IstPrivatHaftpflicht())
            {
                return 1;
            }
            else if (produktZugriff.IstHundeHaftpflicht())
            {
                return 6;
            }
            else if (produktZugriff.IstPferdeHaftpflicht())
            {
                return 7;
            }
            else throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinBeitragssetFürSparteUndPaketGefunden, produktZugriff.GetSparte(), produktZugriff.GetPaket()?.Wert);
        }
    }
}
