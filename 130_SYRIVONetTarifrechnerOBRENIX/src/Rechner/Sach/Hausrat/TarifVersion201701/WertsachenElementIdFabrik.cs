/*
 * Computes the element ID for raised valuables cover in the household tariff from the valuables
 * percentage, the tariff zone and the package. The constructor checks that all three are present
 * and stores them. BestimmeElementId then checks the percentage against the list for the stored
 * package and the zone against 1 to 6, then packs both into one number.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System;
using System.Collections.Generic;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    class WertsachenElementIdFabrik : IElementIdFabrik
    {
        /// <summary>
        /// Komfort allows 30 to 95 percent in steps of 5, and Kompakt allows only 25.
        /// </summary>
        private static readonly IList<int> zulässigeWerteWertsachenKomfort = new List<int> { 30, 35, 40, 45, 50, 55,60, 65, 70, 75, 80, 85, 90, 95 }.AsReadOnly();

        private static readonly IList<int> zulässigeWerteWertsachenKompakt = new List<int> { 25 }.AsReadOnly();

        private static readonly IList<int> zulässigeWerteZone = new List<int> { 1, 2, 3, 4, 5, 6 }.AsReadOnly();

        decimal wertsachenErhöhung;
        int tarifzone;
        BT_EnumPaketBasis paket;

        public WertsachenElementIdFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
                throw new ArgumentNullException(nameof(produktZugriff));

            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetWertsachenInProzentDerVersicherungssumme(),
                HausratSpezifischeMeldungsTexte.WertsachenProzent);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetTarifzone(), HausratSpezifischeMeldungsTexte.TarifzoneHausrat);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetPaket(), AllgemeineMeldungstexte.Paket);

            this.wertsachenErhöhung = produktZugriff.GetWertsachenInProzentDerVersicherungssumme().Value;
            this.tarifzone = produktZugriff.GetTarifzone().Value;
            this.paket = produktZugriff.GetPaket();
        }

        public int BestimmeElementId()
        {
            // The percentage is rounded to an integer before both the list check and the ID
            // arithmetic.
            var convertedWertsachenProzent = Convert.ToInt32(wertsachenErhöhung, Allgemein.AllgemeinesPrüfungsModul.Kultur);

            // Only Komfort and Kompakt have a percentage list; for any other package only the zone
            // is checked.
            if (paket == BT_EnumPaketErweitert.Komfort)
            {
                AllgemeinesPrüfungsModul.PrüfeObElementInListe(convertedWertsachenProzent, zulässigeWerteWertsachenKomfort,
                    HausratSpezifischeMeldungsTexte.WertsachenProzent);
            }

            if (paket == BT_EnumPaketErweitert.Kompakt)
            {
                AllgemeinesPrüfungsModul.PrüfeObElementInListe(convertedWertsachenProzent, zulässigeWerteWertsachenKompakt,
                    HausratSpezifischeMeldungsTexte.WertsachenProzent);
            }

            AllgemeinesPrüfungsModul.PrüfeObElementInListe(tarifzone, zulässigeWerteZone, HausratSpezifischeMeldungsTexte.TarifzoneHausrat);

            // The percentage times 10 fills the tens and hundreds, and the zone fills the units
            // digit, for example 30 percent in zone 4 gives 5002000 + 300 + 4 = 5002304.
            var elementId = 5002000 + convertedWertsachenProzent * 10 + tarifzone;
            return elementId;
        }
    }
}
