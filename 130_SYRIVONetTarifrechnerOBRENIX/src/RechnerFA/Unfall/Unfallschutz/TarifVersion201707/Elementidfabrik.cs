/*
 * Collects small table-key factories for this product version. They supply a constant element ID
 * for the rehabilitation protection letter and group and subgroup keys for piece commission. They
 * also supply the daily allowance's permitted waiting periods and a subgroup key built from two
 * premium options. The piece-commission and subgroup factories read what they need from the
 * product access once, in their constructors. They later return plain integers, so changes to the
 * product data after construction are not seen.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Übergreifend.AbTarifVersion201501;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Unfallschutz.TarifVersion201707
{
    /// <summary>
    /// Implementiert die produktspezifischen Belange der Ermittlung der Element-ID für den Rehaschutzbrief.
    /// </summary>
    internal class RehaSchutzbriefElementIdFabrik : IElementIdFabrik
    {
        #region Methoden

        /// <summary>
        /// Bestimmt die ElementID für einen Rehaschutzbrief.
        /// </summary>
        /// <returns>Die ElementID für einen Rehaschutzbrief.</returns>
        public int BestimmeElementId()
        {
            // The element ID does not depend on any product data.
            return 5030000;
        }
        #endregion
    }
    /// <summary>
    /// Derives group and subgroup of the piece-commission table from the age class, the presence of
    /// an invalidity sum and the monthly net premium. Only age class 5 with an invalidity sum
    /// yields non-zero keys.
    /// </summary>
    internal class StückprovisionZugriffsdatenFabrik: IGruppeFabrik, IUntergruppeFabrik
    {
        #region Felder
        /// <summary>
        /// Age class as determined by this version's Altersklassenfabrik at construction time.
        /// </summary>
        private int altersklasse;
        /// <summary>
        /// True whenever the invalidity sum insured has a value, including 0.
        /// </summary>
        private bool istInvaliditätsleistung;
        /// <summary>
        /// Monthly net premium passed in by the caller. It is compared against fixed thresholds in
        /// BestimmeUntergruppe.
        /// </summary>
        private decimal monatsnettobeitrag;
        #endregion
        #region Konstruktoren
        public StückprovisionZugriffsdatenFabrik(BiPROZugriffProduktUnfall produktzugriff, decimal monatsnettobeitrag)
        {
            if (produktzugriff == null)
                throw new ArgumentNullException("produktzugriff");

            this.altersklasse = new RechnerFA.Unfall.Unfallschutz.TarifVersion201707.Altersklassenfabrik(produktzugriff).BestimmeGruppe();
            this.istInvaliditätsleistung = produktzugriff.GetInvaliditätsleistungVersicherungssumme().HasValue;
            this.monatsnettobeitrag = monatsnettobeitrag;
        }
        #endregion
        #region Methoden
        public int BestimmeGruppe()
        {
            // Age class 5 with an invalidity sum maps to group 5. Every other combination maps to
            // group 0.
            switch (this.altersklasse)
            {
                case 5:
                    return this.istInvaliditätsleistung ? 5 : 0;
                default:
                    return 0;
            }
        }

        public int BestimmeUntergruppe()
        {
            if (this.altersklasse == 5 && istInvaliditätsleistung)
            {
                // Premium bands: below 1.54 gives 1, from 1.54 up to below 3.59 gives 2, and 3.59
                // or more gives 3. For example, 2.00 falls in band 2, while exactly 3.59 already
                // gives 3.
                if (monatsnettobeitrag < 1.54m)
                    return 1;
                else if (monatsnettobeitrag < 3.59m)
                    return 2;
                else
                    return 3;
            }
            else
            {
                // Matches the group rule: outside age class 5 with an invalidity sum, the subgroup
                // is 0.
                return 0;
            }
        }
        #endregion
    }

    /// <summary>
    /// Implementiert die produktspezifischen Belange der Ermittlung der Element-ID für das Tagegeld.
    /// </summary>
    internal class TagegeldElementIdFabrik : AllgemeineTagegeldElementIdFabrik
    {
        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TagegeldElementIdFabrik"/>-Klasse.
        /// </summary>
        /// <param name="deckungsZugriff">Der Zugriff auf die Daten der Deckung.</param>
        public TagegeldElementIdFabrik(BiPROZugriffDeckungUnfall deckungsZugriff) :
            base(deckungsZugriff)
        {
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Liefert die produktspezifischen zulässigen Karenzzeiten für das Tagegeld.
        /// </summary>
        /// <returns>Die zulässigen Karenzzeiten.</returns>
        protected override IReadOnlyCollection<int> GetZulässigeKarenzzeiten()
        {
            // A new read-only list is built on each call, and 8 is the only waiting period
            // accepted here.
            return
                new ReadOnlyCollection<int>(
                new List<int>
                {
                    8,
                });
        }
        #endregion
    }

    /// <summary>
    /// Encodes two product options as additive flags in the subgroup key.
    /// </summary>
    internal class Untergruppenfabrik : IUntergruppeFabrik
    {
        #region Felder
        private bool beitragsbefreiungBeiArbeitslosigkeit;

        private bool dauernachlass;
        #endregion
        #region Konstruktoren
        public Untergruppenfabrik(BiPROZugriffProduktUnfall produktzugriff)
        {
            if (produktzugriff == null)
                throw new ArgumentNullException("produktzugriff");

            this.dauernachlass = produktzugriff.GetDauernachlass();
            this.beitragsbefreiungBeiArbeitslosigkeit = produktzugriff.GetBeitragsbefreiungBeiArbeitslosigkeit();
        }
        #endregion
        #region Methoden

        public int BestimmeUntergruppe()
        {
            // The subgroup starts at 0, the value when neither option is chosen.
            int untergruppe = 0;

            if (this.beitragsbefreiungBeiArbeitslosigkeit)
            {
                // Exemption on unemployment adds 1 and the permanent discount adds 2, so the four
                // combinations map to 0, 1, 2 and 3.
                untergruppe += 1;
            }

            if (this.dauernachlass)
            {
                // With both options set the result is 1 + 2 = 3.
                untergruppe += 2;
            }

            return untergruppe;
        }
        #endregion
    }
}
