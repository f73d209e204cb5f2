/*
 * Derives a subgroup number for the liability tariff as a bit sum of four product options. The
 * constructor reads duration, deductible, the active flag and the flag for premium waiver on
 * unemployment once, and checks that the duration is 1, 2 or 3. BestimmeUntergruppe then adds 1,
 * 2, 4 and 8 for each option that applies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Haftpflicht.Übergreifend.TarifVersion201501
{
    class UntergruppeFabrik : IUntergruppeFabrik
    {
        private static ReadOnlyCollection<int> zulässigeDauer =
            new ReadOnlyCollection<int>(new List<int>() { 1, 2, 3 });

        private bool bba;
        private int dauer;
        private bool aktiv;
        private decimal? selbstbehalt;

        public UntergruppeFabrik(BiPROZugriffProduktHaftpflicht produktdaten)
        {
            if (produktdaten == null)
            { throw new ArgumentNullException("produktdaten"); }
            
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetDauer(), AllgemeineMeldungstexte.Dauer);
            selbstbehalt = produktdaten.GetSelbstbehalt();
            // The existence check above runs before this cast, because GetDauer is converted to
            // int here.
            dauer = (int)produktdaten.GetDauer();
            aktiv = produktdaten.GetAktivUndErfahren();
            bba = produktdaten.GetBeitragsbefreiungBeiArbeitslosigkeit();
            
            AllgemeinesPrüfungsModul.PrüfeObElementInListe(dauer,
                zulässigeDauer, AllgemeineMeldungstexte.FAKeineUntergruppeFürDauer);
        }
        public int BestimmeUntergruppe()

        {
            // Example: waiver set, duration 3, not active and a deductible of 150 give 1 + 2 + 8 =
            // 11. Each option has its own bit, so the result lies between 0 and 15.
            int untergruppe = 0;
            if (bba)  //   1
            {
                untergruppe += 1;
            }

            if (dauer == 3) // 2
            {
                untergruppe += 2;
            }
            if (aktiv)
            {
                untergruppe += 4; //4
            }
            // A null deductible or a deductible of zero adds nothing.
            if (selbstbehalt != null && selbstbehalt > 0)
            {
                untergruppe += 8;
            }
            return untergruppe;


        }
    }
}
