/*
 * Derives a subgroup number from the duration, the beitragsbefreiungBeiArbeitslosigkeit flag and
 * the age group. The constructor captures all three, and BestimmeUntergruppe validates the
 * duration and adds up the parts.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Übergreifend.AbTarifVersion201501
{
    internal class UntergruppenFabrik : IUntergruppeFabrik
    {
        /// <summary>
        /// Only durations 1, 2 and 3 pass the check in BestimmeUntergruppe.
        /// </summary>
        private static ReadOnlyCollection<int> zulässigeLaufzeit = new ReadOnlyCollection<int>(new List<int>() { 1, 2, 3 });
        private int laufzeit;
        private bool beitragsbefreiungBeiArbeitslosigkeit;
        private bool istSenior;

        public UntergruppenFabrik(BiPROZugriffProduktUnfall produktzugriff)
        {
            if (produktzugriff == null)
            {
                throw new ArgumentNullException("produktzugriff");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktzugriff.GetDauer(), AllgemeineMeldungstexte.Dauer);
            laufzeit = produktzugriff.GetDauer().Value;
            beitragsbefreiungBeiArbeitslosigkeit = produktzugriff.GetBeitragsbefreiungBeiArbeitslosigkeit();
            // Computing the group here means ages without a group throw during construction,
            // before the duration is ever checked.
            int gruppe = new AltersklassenFabrik(produktzugriff).BestimmeGruppe();
            istSenior = (gruppe == 8 || gruppe == 9);
        }

        public int BestimmeUntergruppe()
        {
            // Checked at call time, not in the constructor, so an object with an unlisted duration
            // can still be created.
            AllgemeinesPrüfungsModul.PrüfeObElementInListe(laufzeit, zulässigeLaufzeit, AllgemeineMeldungstexte.FAKeineUntergruppeFürDauer);

            // Duration 3 adds 2, and the flag adds 1 outside groups 8 and 9. Duration 3 with the
            // flag at age 40 gives 3, the same at age 70 gives 2, and duration 1 without the flag
            // gives 0.
            int untergruppe = 0;
            if (laufzeit == 3)
            {
                untergruppe += 2;
            }
            if (beitragsbefreiungBeiArbeitslosigkeit && !istSenior)
            {
                untergruppe++;
            }
            return untergruppe;
        }
    }
}
