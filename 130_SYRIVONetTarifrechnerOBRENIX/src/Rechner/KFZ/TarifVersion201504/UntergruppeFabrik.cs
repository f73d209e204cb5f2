/*
 * Finds the tariff subgroup (Untergruppe) number for a vehicle from its Sparte, its
 * Wagniskennziffer and, in one case, its vehicle type. For Sparte AH, a fixed table maps known
 * keys to subgroups 0, 6, 7 or 8. For BA, BH and FA, the key itself is returned as the subgroup.
 * The constructor checks and stores all three inputs up front, and BestimmeUntergruppe only reads
 * these fields.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504 {
    // ReSharper disable once InconsistentNaming
    internal class UntergruppeFabrik: IUntergruppeFabrik {
        /// <summary>
        /// Consulted only for Sparte AH with Wagniskennziffer 715.
        /// </summary>
        private readonly BT_ST_WeitereFahrzeugart fahrzeugart;

        private readonly BT_ST_Sparte sparte;
        private readonly int wagniskennzifferAlsInteger;

        /// <summary>
        /// All three inputs are checked here for every Sparte, even though the vehicle type is read
        /// in only one branch.
        /// </summary>
        public UntergruppeFabrik(BiPROZugriffProduktKFZ produktDatenKFZ) {
            if(produktDatenKFZ == null) {
                throw new ArgumentNullException("produktDatenKFZ");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenKFZ.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produktDatenKFZ.GetWagniskennzifferAlsInteger(), KFZSpezifischeMeldungsTexte.Wagniskennziffer
            );
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produktDatenKFZ.GetFahrzeugart(), KFZSpezifischeMeldungsTexte.Fahrzeugart
            );

            sparte = produktDatenKFZ.GetSparte().Value;
            fahrzeugart = produktDatenKFZ.GetFahrzeugart().Value;
            wagniskennzifferAlsInteger = produktDatenKFZ.GetWagniskennzifferAlsInteger();
        }

        /// <summary>
        /// Suppresses the code-analysis complexity warning that the long key table below would
        /// raise.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public int BestimmeUntergruppe() {
            switch(sparte) {
                case BT_ST_Sparte.AH:
                    // Subgroup 6 covers keys 112, 127, 140, 150, 162 and 172. Subgroup 7 covers 3,
                    // 14, 24, 30, 31 and 72. Most keys from 227 upward map to 8, and a block of
                    // keys from 527 to 661, plus 702, maps to 0.
                    switch(wagniskennzifferAlsInteger) {
                        case 112:
                            return 6;

                        case 150:
                            return 6;

                        case 162:
                            return 6;

                        case 172:
                            return 6;

                        case 3:
                            return 7;

                        case 14:
                            return 7;

                        case 24:
                            return 7;

                        case 30:
                            return 7;

                        case 31:
                            return 7;

                        case 72:
                            return 7;

                        case 127:
                            return 6;

                        case 140:
                            return 6;

                        case 227:
                            return 8;

                        case 228:
                            return 8;

                        case 229:
                            return 8;

                        case 251:
                            return 8;

                        case 261:
                            return 8;

                        case 272:
                            return 8;

                        case 351:
                            return 8;

                        case 359:
                            return 8;

                        case 361:
                            return 8;

                        case 372:
                            return 8;

                        case 382:
                            return 8;

                        case 401:
                            return 8;

                        case 411:
                            return 8;

                        case 451:
                            return 8;

                        // Zero here is a real subgroup number that is returned to the caller. It
                        // does not mean "not found"; a missing key throws instead.
                        case 527:
                            return 0;

                        case 532:
                            return 0;

                        case 541:
                            return 0;

                        case 542:
                            return 0;

                        case 551:
                            return 0;

                        case 561:
                            return 0;

                        case 572:
                            return 0;

                        case 581:
                            return 0;

                        case 591:
                            return 0;

                        case 621:
                            return 0;

                        case 651:
                            return 0;

                        case 661:
                            return 0;

                        // The keys in the 700 range all map to 8, with one exception: 702 maps to
                        // 0.
                        case 701:
                            return 8;

                        case 702:
                            return 0;

                        case 703:
                            return 8;

                        case 705:
                            return 8;

                        case 707:
                            return 8;

                        case 708:
                            return 8;

                        case 709:
                            return 8;

                        case 712:
                            return 8;

                        case 713:
                            return 8;

                        // Key 715 is the only entry that also depends on the vehicle type. Only
                        // T330_Standardkurzrohrlader yields 8; any other vehicle type throws.
                        case 715:
                            switch(fahrzeugart) {
                                case BT_ST_WeitereFahrzeugart.T330_Standardkurzrohrlader:
                                    return 8;

                                default:
                                    // The message names the Sparte, not the vehicle type that
                                    // caused the failure.
                                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                                        AllgemeineMeldungstexte.UntergruppeNichtErmittelt, sparte
                                    );
                            }

                        case 719:
                            return 8;

                        case 749:
                            return 8;
                    }

                    // Every case in the inner switch returns or throws, so control reaches this
                    // line only for an AH key missing from the table. For example, key 113 in AH
                    // throws here.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.UntergruppeNichtErmittelt, sparte);

                case BT_ST_Sparte.BA:
                case BT_ST_Sparte.BH:
                case BT_ST_Sparte.FA:
                    // For these Sparten the Wagniskennziffer is passed through unchanged and
                    // without a range check, so key 112 in FA returns subgroup 112.
                    return wagniskennzifferAlsInteger;

                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.UntergruppeNichtErmittelt, sparte);
            }
        }
    }
}
