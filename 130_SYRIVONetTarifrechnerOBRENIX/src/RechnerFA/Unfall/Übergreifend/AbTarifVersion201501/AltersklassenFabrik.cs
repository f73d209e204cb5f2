/*
 * Maps the insured person's age to a group number. The ranges depend only on the age, plus, for
 * the oldest band, on whether GetRenteVersicherungssumme returns a value. The constructor reads
 * both once, so BestimmeGruppe works on that snapshot.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Übergreifend.AbTarifVersion201501
{
    internal class AltersklassenFabrik : IGruppeFabrik
    {
        int alterDerVersichertenPerson;
        bool istUnfallRente;

        public AltersklassenFabrik(BiPROZugriffProduktUnfall produktzugriff)
        {
            if (produktzugriff == null)
            {
                throw new ArgumentNullException("produktzugriff");
            }
            // Lets the existence check handle a missing age before .Value is read.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktzugriff.GetAlterDerVersichertenPersonFürFA(), UnfallspezifischeMeldungstexte.AlterVersichertePerson);
            alterDerVersichertenPerson = produktzugriff.GetAlterDerVersichertenPersonFürFA().Value;
            istUnfallRente = (produktzugriff.GetRenteVersicherungssumme() != null);
        }

        /// <summary>
        /// Ages 0 to 15 give 25, 16 to 64 give 26, and 65 to 79 give 8. Ages 80 to 87 give 9, but
        /// only with a pension sum present. Negative ages, 88 and above, and 80 to 87 without a
        /// pension sum throw; 85 without one, for example, throws.
        /// </summary>
        public int BestimmeGruppe()
        {
            if (alterDerVersichertenPerson < 0)
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alterDerVersichertenPerson);
            }
            else if (alterDerVersichertenPerson < 16)
            {
                return 25;
            }
            else if (alterDerVersichertenPerson < 65)
            {
                return 26;
            }
            else if (alterDerVersichertenPerson < 80)
            {
                return 8;
            }
            else if (alterDerVersichertenPerson < 88 && istUnfallRente)
            {
                return 9;
            }
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alterDerVersichertenPerson);
        }
    }
}
