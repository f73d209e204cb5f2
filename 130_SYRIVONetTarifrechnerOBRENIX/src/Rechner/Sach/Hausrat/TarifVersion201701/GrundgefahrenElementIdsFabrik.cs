using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    /// <summary>
    /// Stellt die Element Ids der Grundgefahren Feuer, Leitungswasser, Sturm und Einbruch- Diebstahl bereit.
    /// </summary>
    internal class GrundgefahrenElementIdsFabrik : IElementIdsProGefahrFabrik
    {
        /// <summary>
        /// Die Faktorenzugriff.
        /// </summary>
        private BiPROZugriffProduktHausrat hausratzugriff;

        /// <summary>
        /// Die zulässigen Tarifonen.
        /// </summary>
        private static ReadOnlyCollection<int> zulässigeTarifzonen = new ReadOnlyCollection<int>(new List<int> { 1, 2, 3, 4, 5, 6 });

        /// <summary>
        /// Die Tarifzone.
        /// </summary>
        private int tarifzone;

        /// <summary>
        /// Die Element Id für den Grundbeitrag zu der jeweiligen Gefahr.
        /// </summary>
        private int elementIdGrundbeitrag;

        /// <summary>
        /// Die Element ID für den Selbstbehalt zur jeweiligen Gefahr.
        /// </summary>
        private int elementIdSelbstbehalt;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="GrundgefahrenElementIdsFabrik"/>.
        /// </summary>
        /// <param name="produktzugriff">Der Zugriff auf die BiPRO-Daten.</param>
        /// <param name="gefahr">Die ermittelnde Gefahr.</param>
        public GrundgefahrenElementIdsFabrik(BiPROZugriffProduktHausrat produktzugriff, int gefahr)
        {
            if (produktzugriff == null)
                throw new ArgumentNullException("produktzugriff");

            // The tariff zone must be present; its range 1 to 6 is checked only later, when the
            // base premium id is requested.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktzugriff.GetTarifzone(), SachSpezifischeMeldungsTexte.Tarifzone);
            this.tarifzone = produktzugriff.GetTarifzone().Value;
            hausratzugriff = produktzugriff;

            // Each hazard id is read from the resource texts and parsed with the shared culture. A
            // gefahr that matches none of them leaves both ids at 0, so only the zone or subgroup
            // offset is returned.
            if (gefahr == Convert.ToInt16(HausratSpezifischeMeldungsTexte.FeuerId, AllgemeinesPrüfungsModul.Kultur))
            {
                // The base premium id is this value plus the zone, and the deductible id is the
                // other value plus the subgroup.
                this.elementIdGrundbeitrag = 1001000;
                this.elementIdSelbstbehalt = 1011000;
            }

            if (gefahr == Convert.ToInt16(HausratSpezifischeMeldungsTexte.LeitungswasserId, AllgemeinesPrüfungsModul.Kultur))
            {
                this.elementIdGrundbeitrag = 1003000;
                this.elementIdSelbstbehalt = 1031000;
            }

            if (gefahr == Convert.ToInt16(HausratSpezifischeMeldungsTexte.EinbruchDiebstahlId, AllgemeinesPrüfungsModul.Kultur))
            {
                this.elementIdGrundbeitrag = 1004000;
                this.elementIdSelbstbehalt = 1041000;
            }

            if (gefahr == Convert.ToInt16(HausratSpezifischeMeldungsTexte.SturmId, AllgemeinesPrüfungsModul.Kultur))
            {
                this.elementIdGrundbeitrag = 1008000;
                this.elementIdSelbstbehalt = 1081000;
            }
        }

        /// <summary>
        /// Ermittelt die Element Id für den Grundbeitrag.
        /// </summary>
        /// <returns>Die Element Id.</returns>
        public int ErmittleGrundbeitragElementId()
        {
            AllgemeinesPrüfungsModul.PrüfeObElementInListe(this.tarifzone, zulässigeTarifzonen, SachSpezifischeMeldungsTexte.ZulässigeWerteTarifzone);
            // For example, fire in zone 4 gives 1001000 + 4 = 1001004.
            return elementIdGrundbeitrag + this.tarifzone;
        }

        /// <summary>
        /// Ermittelt die Element Id für den Selbstbehalt.
        /// </summary>
        /// <returns>Die Element Id.</returns>
        public int ErmittleSelbstbehaltElementId()
        {
            ISelbstbeteiligungFabrik element = new SelbstbeteiligungFabrik(hausratzugriff);

            if (element.ErmittleSelbstbeteiligung() == 0)
                return 0;
            else
                return elementIdSelbstbehalt + element.ErmittleSelbstbeteiligung();
        }
    }
}
