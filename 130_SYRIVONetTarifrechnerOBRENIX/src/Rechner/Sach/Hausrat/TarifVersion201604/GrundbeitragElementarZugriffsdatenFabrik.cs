/*
 * Derives the lookup keys for a base-premium table from a product's earthquake and flood zones.
 * The constructor first runs the existence checks on both zones, then stores them as integers. The
 * element id is fixed, the group is derived from the earthquake zone and the subgroup from the
 * flood zone, each checked against the same allowed values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201604
{
    internal class GrundbeitragElementarZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik, IElementIdFabrik, IUntergruppeFabrik, IGruppeFabrik
    {
        private readonly int erdbebenZone;
        private readonly int überschwemmungsZone;
        /// <summary>
        /// Both BestimmeGruppe and BestimmeUntergruppe check against this one static list of 1, 2
        /// and 3, wrapped read-only so no caller can change it.
        /// </summary>
        private static readonly IList<int> zulässigeWerte = new ReadOnlyCollection<int>(new List<int> { 1, 2, 3 });

        public GrundbeitragElementarZugriffsdatenFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            
            // Die Elementarversicherung gibt es nur noch wenn Erdbeben und Überschwemmung existieren. Im Gegensatz zu 2007, wo nur Überschwemmung die Voraussetzung war.
            Allgemein.AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetErdbebenzone(), SachSpezifischeMeldungsTexte.Erdbebenzone);
            Allgemein.AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetÜberschwemmungszone(), HausratSpezifischeMeldungsTexte.Überschwemmungszone);

            // Reading the zones only after both existence checks means the casts run only once
            // both checks have passed.
            überschwemmungsZone = (int) produktZugriff.GetÜberschwemmungszone();
            erdbebenZone = (int) produktZugriff.GetErdbebenzone();
        }

        // Im Element sind Zusatzversicherungen angedockt. Der Beitrag wird aber über untergruppe festgestellt. 
        public int BestimmeElementId()
        {
            return 5007000;
        }

        public int BestimmeGruppe()
        {
            // The group depends on the earthquake zone alone; a zone outside 1 to 3 is reported
            // with the missing-group message.
            return AllgemeinesPrüfungsModul.PrüfeObElementInListe(erdbebenZone, zulässigeWerte,
               HausratSpezifischeMeldungsTexte.KeineGruppeFürErdbebenzone);
        }

        public int BestimmeUntergruppe()
        {
            // Mirrors BestimmeGruppe, but uses the flood zone and the missing-subgroup message.
            return AllgemeinesPrüfungsModul.PrüfeObElementInListe(überschwemmungsZone, zulässigeWerte,
                HausratSpezifischeMeldungsTexte.KeineUntergruppeFürÜberschwemmungszone);
        }
    }
}
