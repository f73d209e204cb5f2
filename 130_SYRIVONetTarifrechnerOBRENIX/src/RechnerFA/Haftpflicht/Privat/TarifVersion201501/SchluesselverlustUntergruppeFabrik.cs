/*
 * Derives the key-loss subgroup from two features: bba adds 1 and a duration of 3 adds 2, giving
 * values from 0 to 3. For example, bba with duration 3 gives 3, and duration 2 without bba gives
 * 0.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Privat.TarifVersion201501
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using BiPROZugriff.Haftpflicht;
    using Rechner.Allgemein;
    using Rechner.Haftpflicht;

    internal class SchlüsselverlustUntergruppeFabrik : IUntergruppeFabrik
    {
        public SchlüsselverlustUntergruppeFabrik(BiPROZugriffProduktHaftpflicht produktdaten)
        {
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            // The duration must be present before .Value is read, and is then checked against the
            // allowed values 1, 2 and 3; bba is taken as read, without a check.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetDauer(), AllgemeineMeldungstexte.Dauer);

            this.dauer = produktdaten.GetDauer().Value;
            this.bba = produktdaten.GetBeitragsbefreiungBeiArbeitslosigkeit();

            AllgemeinesPrüfungsModul.PrüfeObElementInListe(this.dauer, zulässigeDauer, AllgemeineMeldungstexte.FAKeineUntergruppeFürDauer);
        }

        private bool bba;
        private int dauer;

        private static ReadOnlyCollection<int> zulässigeDauer = new ReadOnlyCollection<int>(new List<int>() { 1, 2, 3 });

        public int BestimmeUntergruppe()
        {
            int anzahlMerkmale = 0;

            if (this.bba == true)
            {
                anzahlMerkmale++;
            }
            if (this.dauer == 3)
            {
                anzahlMerkmale = anzahlMerkmale + 2;
            }

            return anzahlMerkmale;
        }
    }
}
