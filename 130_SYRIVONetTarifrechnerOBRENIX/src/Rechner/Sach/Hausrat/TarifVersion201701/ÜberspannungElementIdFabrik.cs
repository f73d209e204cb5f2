using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    /// <summary>
    /// Stellt die Element Ids der Gefahr Überspannung bereit.
    /// </summary>
    internal class ÜberspannungElementIdFabrik : IElementIdsProGefahrFabrik
    {
        /// <summary>
        /// Die Faktorenzugriff.
        /// </summary>
        private BiPROZugriffProduktHausrat hausratzugriff;

        /// <summary>
        /// Die Zone.
        /// </summary>
        private int zone;

        /// <summary>
        /// Die zulässigen Zonen.
        /// </summary>
        private static readonly IList<int> zulässigeWerteZone = new ReadOnlyCollection<int>(new List<int> { 1, 2, 3, 4 });

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="ÜberspannungElementIdFabrik"/>.
        /// </summary>
        /// <param name="produktZugriff">Der Zugriff auf die BiPRO-Daten.</param>
        public ÜberspannungElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
                throw new ArgumentNullException("produktZugriff");

            // Both the zone and the package must be present, or the constructor throws before the
            // zone is read.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetÜberspannungszone(), HausratSpezifischeMeldungsTexte.TarifzoneÜberspannung);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetPaket(), AllgemeineMeldungstexte.Paket);

            hausratzugriff = produktZugriff;
            zone = produktZugriff.GetÜberspannungszone().Value;
        }

        /// <summary>
        /// Ermittelt die Element Id für den Grundbeitrag.
        /// </summary>
        /// <returns>Die Element Id.</returns>
        public int ErmittleGrundbeitragElementId()
        {
            int elementId = 0;

            // Zones 1 to 4 are allowed; the message text passed here is the one for the bicycle
            // theft zone.
            AllgemeinesPrüfungsModul.PrüfeObElementInListe(zone, zulässigeWerteZone, HausratSpezifischeMeldungsTexte.ZulässigeWerteFahrraddiebstahlzone);

            // Komfort with zone 3 gives 5020103, and Kompakt with zone 3 gives 5024003. Any other
            // package leaves the id at 0.
            if (hausratzugriff.GetPaket() == BT_EnumPaketErweitert.Komfort)
                elementId = 5020100 + zone;

            if (hausratzugriff.GetPaket() == BT_EnumPaketErweitert.Kompakt)
                elementId = 5024000 + zone;

            return elementId;
        }

        /// <summary>
        /// Ermittelt die Element Id für den Selbstbehalt.
        /// </summary>
        /// <returns>Die Element Id.</returns>
        public int ErmittleSelbstbehaltElementId()
        {
            // A deductible subgroup of 0 means no deductible and gives id 0; otherwise, for
            // example, a deductible of 500 maps to subgroup 3 and gives 1200003.
            ISelbstbeteiligungFabrik element = new SelbstbeteiligungFabrik(hausratzugriff);

            if (element.ErmittleSelbstbeteiligung() == 0)
                return 0;
            else
                return 1200000 + element.ErmittleSelbstbeteiligung();
        }
    }
}
