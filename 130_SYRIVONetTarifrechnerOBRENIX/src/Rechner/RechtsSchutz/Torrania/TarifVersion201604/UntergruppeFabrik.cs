/*
 * Maps the number of motorcycles to the Torrania subgroup key: a count of 1 gives 0 and counts 2
 * to 5 give 1. The constructor checks and stores the count, and BestimmeUntergruppe throws for any
 * other value.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Torrania.TarifVersion201604
{
    internal class UntergruppeFabrik : IUntergruppeFabrik
    {
        int? anzahlMotorrad;

        public UntergruppeFabrik(BiPROZugriffProduktRechtsSchutz zugriffRechtsschutzDaten)
        {
            if (zugriffRechtsschutzDaten == null)
                throw new ArgumentNullException("zugriffRechtsschutzDaten");
            // The count is checked for existence before it is stored.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffRechtsschutzDaten.GetAnzahlMotorräder(), RechtsSchutzSpezifischeMeldungsTexte.AnzahlMotorräder);

            anzahlMotorrad = zugriffRechtsschutzDaten.GetAnzahlMotorräder();
        }

        public int BestimmeUntergruppe()
        {
            switch (anzahlMotorrad)
            {
                case 1: return 0;
                case 2:
                case 3:
                case 4:
                case 5: return 1;
            }
            // Any unmapped count, such as 0, 6 or null, reaches this point; the error names the
            // count.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.KeineUntergruppeFürAnzahlMotorräder, anzahlMotorrad);
        }
    }
}
