/*
 * Derives two tariff element IDs for bicycle theft cover from the household product data: a base
 * premium ID from the insured sum and the theft zone, and a deductible ID. The constructor checks
 * that both values exist and copies them into fields, so later calls work from that snapshot. The
 * product access object is kept only for building the deductible factory. Allowed sums and zones
 * are checked on each base-ID call, not in the constructor.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using System;
using System.Collections.Generic;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    class FahrradElementIdFabrik : IElementIdsProGefahrFabrik
    {
        private BiPROZugriffProduktHausrat hausratzugriff;

        /// <summary>
        /// Insured sums the tariff accepts; each maps to its own block of IDs in
        /// ErmittleGrundbeitragElementId.
        /// </summary>
        private static readonly IList<int> zulässigeWerteVersicherungssumme = new List<int>{ 500, 1000, 1500, 2000, 2500,3000,5000,7500, 10000 }.AsReadOnly();

        private static readonly IList<int> zulässigeWerteZone = new List<int> { 1,2,3,4 }.AsReadOnly();

        private decimal versicherungssumme;

        private int fahrraddiebstahlzone;

        public FahrradElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
                throw new ArgumentNullException(nameof(produktZugriff));

            Allgemein.AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetFahrraddiebstahlzone(), 
                HausratSpezifischeMeldungsTexte.Fahrraddiebstahlzone);
            Allgemein.AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetVersicherungssummeFahrraddiebstahl(),
                HausratSpezifischeMeldungsTexte.FahrraddiebstahlEntschädigungsgrenze);

            this.hausratzugriff = produktZugriff;
            this.versicherungssumme = produktZugriff.GetVersicherungssummeFahrraddiebstahl().Value;
            this.fahrraddiebstahlzone = produktZugriff.GetFahrraddiebstahlzone().Value;
        }

        public int ErmittleGrundbeitragElementId()
        {
            int elementId;
            // Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to the
            // even neighbour, so 1500.4 passes the list check as 1500.
            int convertedVersicherungssumme = Convert.ToInt32(versicherungssumme, Allgemein.AllgemeinesPrüfungsModul.Kultur);
            Allgemein.AllgemeinesPrüfungsModul.PrüfeObElementInListe(convertedVersicherungssumme, zulässigeWerteVersicherungssumme,
                HausratSpezifischeMeldungsTexte.ZulässigeWerteVersicherungssummeFahrraddiebstahl);

            Allgemein.AllgemeinesPrüfungsModul.PrüfeObElementInListe(fahrraddiebstahlzone, zulässigeWerteZone,
                HausratSpezifischeMeldungsTexte.ZulässigeWerteFahrraddiebstahlzone);

            // 10000 gets a fixed base because the general formula would give 5021000 + 1000 +
            // zone, leaving the 50210xx range; with zone 2 this branch yields 5021992.
            if (convertedVersicherungssumme == 10000)
            {
                elementId = 5021990  + fahrraddiebstahlzone;
            }
            else
            {
                // Sum divided by 10 plus zone, for example 1500 in zone 3 gives 5021000 + 150 + 3
                // = 5021153; zones 1 to 4 stay in the units digit.
                elementId = 5021000 + (convertedVersicherungssumme / 10) + fahrraddiebstahlzone;
            }

            return elementId;
        }

        public int ErmittleSelbstbehaltElementId()
        {
            ISelbstbeteiligungFabrik selbstbeteiligungsFabrik = new SelbstbeteiligungFabrik(hausratzugriff);

            // A deductible of 0 means no deductible element, signalled to the caller by returning
            // 0.
            if (selbstbeteiligungsFabrik.ErmittleSelbstbeteiligung() == 0)
                return 0;

            // The ID is the deductible amount added to 1100000.
            var elementId = 1100000 + selbstbeteiligungsFabrik.ErmittleSelbstbeteiligung(); 
            
            return elementId;
        }
    }
}
