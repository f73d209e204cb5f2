using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    /// <summary>
    /// Stellt die Element Ids der Elementargefahren bereit.
    /// </summary>
    internal class ElementarElementIdsFabrik : IElementIdsProGefahrFabrik
    {
        /// <summary>
        /// Die Erdbebenzone.
        /// </summary>
        private int erdbebenzone;

        /// <summary>
        /// Die Überschwemmungszone.
        /// </summary>
        private int zürszone;

        /// <summary>
        /// Die zulässigen Züerszonen.
        /// </summary>
        private static ReadOnlyCollection<int> zulässigeZürszonen = new ReadOnlyCollection<int>(new List<int> { 1, 2, 3, 4 });

        /// <summary>
        /// Die zulässigen Erdbebenzonen.
        /// </summary>
        private static ReadOnlyCollection<int> zulässigeErdbebenzonen = new ReadOnlyCollection<int>(new List<int> { 1, 2, 3 });

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="ElementarElementIdsFabrik"/>.
        /// </summary>
        /// <param name="produktzugriff">Der Zugriff auf die BiPRO-Daten.</param>
        public ElementarElementIdsFabrik(BiPROZugriffProduktHausrat produktzugriff)
        {
            if (produktzugriff == null)
                throw new ArgumentNullException("produktzugriff");

            // Both zones must be present; their allowed ranges are checked only when the base
            // premium id is requested.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktzugriff.GetErdbebenzone(), SachSpezifischeMeldungsTexte.Erdbebenzone);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktzugriff.GetÜberschwemmungszone(), SachSpezifischeMeldungsTexte.ZürsÜberschwemmungszone);

            this.erdbebenzone = produktzugriff.GetErdbebenzone().Value;
            this.zürszone = produktzugriff.GetÜberschwemmungszone().Value;
        }

        /// <summary>
        /// Ermittelt die Element Id für den Grundbeitrag.
        /// </summary>
        /// <returns>Die Element Id.</returns>
        public int ErmittleGrundbeitragElementId()
        {
            // Allowed values are earthquake zones 1 to 3 and flood zones 1 to 4, which keeps the
            // two digits below from overlapping.
            AllgemeinesPrüfungsModul.PrüfeObElementInListe(this.erdbebenzone, zulässigeErdbebenzonen, SachSpezifischeMeldungsTexte.ZulässigeWerteErdbebenzone);
            AllgemeinesPrüfungsModul.PrüfeObElementInListe(this.zürszone, zulässigeZürszonen, SachSpezifischeMeldungsTexte.ZulässigeWerteZürsÜberschwemmungszone);

            // The tens digit is the flood zone and the units digit is the earthquake zone, so
            // flood zone 2 with earthquake zone 3 gives 1006023.
            return 1006000 + (10 * this.zürszone) + this.erdbebenzone;
        }

        /// <summary>
        /// Ermittelt die Element Id für den Selbstbehalt.
        /// </summary>
        /// <returns>Die Element Id.</returns>
        public int ErmittleSelbstbehaltElementId()
        {
            // The natural hazards have no separate deductible row, so the id is always 0.
            return 0;
        }
    }
}
