/*
 * Chooses the immediate service element ID from the insured person's age. The constructor rejects
 * null access objects, checks that the coverage names an insured person and that the product knows
 * that person's age, then stores the age. Ages below 50 give 5026000, and 50 or more give 5023000.
 */
using System;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzMobil.TarifVersion201701
{
    class SofortServiceElementIdFabrik : IElementIdFabrik
    {
        private int alter;

        public SofortServiceElementIdFabrik(BiPROZugriffProduktUnfall produktzugriff, BiPROZugriffDeckungUnfall deckungszugriff)
        {
            if (produktzugriff == null)
                throw new ArgumentNullException("produktzugriff");
            if (deckungszugriff == null)
                throw new ArgumentNullException("deckungszugriff");

            // The person ID is checked before the age lookup because the age is looked up by that
            // ID. The message includes the coverage's name.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungszugriff.GetIdDerVersichertenPerson(),
                String.Format(AllgemeinesPrüfungsModul.Kultur, UnfallspezifischeMeldungstexte.EindeutigeIdDesVersichertenObjektes, deckungszugriff.GetBezeichnung()));
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktzugriff.GetAlterEinerVersichertenPerson(deckungszugriff.GetIdDerVersichertenPerson()), UnfallspezifischeMeldungstexte.AlterVersichertePerson);
            // The age lookup runs a second time after the check, and its Value is taken only once
            // presence has been checked.
            this.alter = produktzugriff.GetAlterEinerVersichertenPerson(deckungszugriff.GetIdDerVersichertenPerson()).Value;
        }

        public int BestimmeElementId()
        {
            // The boundary is strict, so age 49 gives 5026000 and age 50 gives 5023000.
            if (this.alter < 50) return 5026000;
            else return 5023000;
        }
    }
}
