using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat.TarifVersion201701
{
    /// <summary>
    /// Stellt das ermittelte Ergebnis des auszugwählenden Selbstbehaltes dar.
    /// </summary>
    internal class SelbstbeteiligungFabrik : ISelbstbeteiligungFabrik
    {
        /// <summary>
        /// Die zulässigen Werte des Selbstbehaltes.
        /// </summary>
        private static readonly IList<int> zulässigeWerte = new ReadOnlyCollection<int>(new List<int> { 0, 150, 250, 500, 750, 20 });

        /// <summary>
        /// Der Selbstbehalt.
        /// </summary>
        private decimal selbstbehalt;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse <see cref="SelbstbeteiligungFabrik"/>.
        /// </summary>
        /// <param name="produktZugriff">Der Zugriff auf die BiPro-Daten.</param>
        public SelbstbeteiligungFabrik(BiPROZugriffProduktHausrat produktZugriff)
        {
            if (produktZugriff == null)
                throw new ArgumentNullException("produktZugriff");

            // The deductible value must be present, or construction fails with its own message
            // text.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetSelbstbeteiligungWert(), SachSpezifischeMeldungsTexte.SelbstbehaltWert);

            this.selbstbehalt = produktZugriff.GetSelbstbeteiligungWert().Value;
        }

        /// <summary>
        /// Ermittelt den auszuwählenden Selbstbehalt.
        /// </summary>
        /// <returns>Der Selbstbehalt.</returns>
        public int ErmittleSelbstbeteiligung()
        {
            // The decimal deductible is rounded to the nearest integer before the lookup, so 150.4
            // still counts as 150.
            int selbstbehalt = Convert.ToInt32(this.selbstbehalt, AllgemeinesPrüfungsModul.Kultur);

            // Each allowed amount maps to a subgroup that callers add to their base id: 0 gives 0
            // (no deductible), 150 gives 1, 250 gives 2, 500 gives 3, 750 gives 4 and 20 gives 5.
            switch (selbstbehalt)
            {
                case 0:
                    return 0;

                case 150:
                    return 1;

                case 250:
                    return 2;

                case 500:
                    return 3;

                case 750:
                    return 4;

                case 20:
                    return 5;

                default:
                    // Any other amount throws, and the message lists the allowed values.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(SachSpezifischeMeldungsTexte.ZulässigeWerteSelbstbehalt, selbstbehalt, string.Join(", ", zulässigeWerte));
            }
        }
    }
}
