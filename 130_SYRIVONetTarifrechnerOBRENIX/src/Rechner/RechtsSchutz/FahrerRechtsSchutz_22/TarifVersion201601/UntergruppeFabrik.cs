/*
 * Turns the product's Selbstbeteiligung amount into a table subgroup number. The constructor
 * requires the value to exist and caches it as an int. BestimmeUntergruppe accepts only three
 * fixed amounts.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.FahrerRechtsSchutz_22.TarifVersion201601
{
    internal class UntergruppeFabrik : IUntergruppeFabrik
    {
        private int? selbstbehalt;

        public UntergruppeFabrik(BiPROZugriffProduktRechtsSchutz produktDatenRechtsSchutz)
        {
            if (produktDatenRechtsSchutz == null)
            {
                throw new ArgumentNullException("produktDatenRechtsSchutz");
            }

            // Checking existence first keeps the following .Value from being read on a missing
            // deductible.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetWertSelbstbeteiligung(), RechtsSchutzSpezifischeMeldungsTexte.KeineUntergruppeSBFürProdukt);
            this.selbstbehalt = (int)produktDatenRechtsSchutz.GetWertSelbstbeteiligung().Value;
        }

        public int BestimmeUntergruppe()
        {
            // The mapping is 0 to 0, 150 to 1 and 250 to 2. Any other amount, for example 300,
            // leaves the switch and reaches the throw, which carries the amount in its message.
            switch (this.selbstbehalt)
            {
                case 0:
                    return 0;
                case 150:
                    return 1;
                case 250:
                    return 2;
                default:
                    break;
            }

            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.KeineUntergruppeSBFürProdukt, this.selbstbehalt);
        }
    }
}
