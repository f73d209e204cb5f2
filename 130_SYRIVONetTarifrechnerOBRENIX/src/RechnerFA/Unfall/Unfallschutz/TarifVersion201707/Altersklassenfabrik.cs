/*
 * Maps the insured person's age, read once from the accident product data, to a tariff group
 * number through IGruppeFabrik. The static helper goes the other way and returns a representative
 * age for a group. Each age it returns falls inside that group's age band, so BestimmeGruppe
 * applied to it gives back the same group.
 */
using SYRIVO.Net.DM.Csharp.Attribute;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Altersgruppenumstellung;
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Unfall.Unfallschutz.TarifVersion201707 {
    [UnitTest("SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Abstaffelung.Unfall.TarifVersion201707", "AltersklassenfabrikTest")]
    internal class Altersklassenfabrik : IGruppeFabrik {

        #region private Felder

        private int alterDerVersichertenPerson;

        #endregion private Felder

        #region public Konstruktoren

        /// <summary>
        /// The age is validated and captured once here, so later changes to the product data do not
        /// affect BestimmeGruppe.
        /// </summary>
        public Altersklassenfabrik(BiPROZugriffProduktUnfall produktzugriff) {
            if (produktzugriff == null) {
                throw new ArgumentNullException("produktzugriff");
            }

            // The existence check runs before .Value is read on the same nullable age.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktzugriff.GetAlterDerVersichertenPersonFürFA(), UnfallspezifischeMeldungstexte.AlterVersichertePerson);

            alterDerVersichertenPerson = produktzugriff.GetAlterDerVersichertenPersonFürFA().Value;
        }

        /// <summary>
        /// Age bands: under 16 gives 5, 16 to 49 gives 11, 50 to 64 gives 12, 65 to 79 gives 6, 80
        /// and above gives 7. The group numbers do not rise with age, so age 30 gives 11 but age 70
        /// gives 6. A negative age raises the KeineGruppeFürAlter error with the age as argument.
        /// </summary>
        public int BestimmeGruppe() {
            if (alterDerVersichertenPerson < 0) {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, new object[] { alterDerVersichertenPerson });
            } else if (alterDerVersichertenPerson < 16) {
                return 5;
            } else if (alterDerVersichertenPerson < 50) {
                return 11;
            } else if (alterDerVersichertenPerson < 65) {
                return 12;
            } else if (alterDerVersichertenPerson < 80) {
                return 6;
            } else {
                return 7;
            }
        }

        #endregion public Konstruktoren

        /// <summary>
        /// Returns one age per group, for example group 12 gives 60, which lies in the 50 to 64
        /// band. Any number other than 5, 11, 12, 6 or 7 raises KeinAlterZuAltersgruppeGefunden.
        /// </summary>
        internal static int GetAlterZuAltersgruppe(int gruppe) {
            switch (gruppe) {
                case 5:
                    return 6;
                case 11:
                    return 40;
                case 12:
                    return 60;
                case 6:
                    return 66;
                case 7:
                    return 83;
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AltersgruppenumstellungsspezifischeMeldungstexte.KeinAlterZuAltersgruppeGefunden, gruppe);
            }
        }

    }
}
