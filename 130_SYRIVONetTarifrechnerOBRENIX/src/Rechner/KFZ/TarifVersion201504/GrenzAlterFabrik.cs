/*
 * Turns a driver's age into the upper bound of the age band that contains it. The constructor
 * checks the product data and copies the age, the risk code (Wagniskennziffer), the Sparte and the
 * accompanied-driving flag into fields. ErmittleGrenzalter then picks a ladder of age thresholds
 * by risk code. For code 112 it starts from the helper's senior ladder and refines it with a
 * ladder for the Sparte. Unhandled codes or Sparten throw an exception instead of returning a
 * value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504
{
    /// <summary>
    /// Ermittelt das Grenzalter eines Fahrers.
    /// </summary>
    internal class GrenzAlterFabrik : IGrenzAlterFabrik
    {
        private int alter;
        private bool begleitetesFahren;
        private BT_ST_Sparte sparte;
        /// <summary>
        /// Selects the ladder in ErmittleGrenzalter; only 3, 14, 24, 30, 31 and 112 give a result.
        /// </summary>
        private int wagniskennziffer;

        /// <summary>
        /// Erstellt eine Instanz von der <see cref="GrenzAlterFabrik"/>.
        /// </summary>
        /// <param name="alter">Das Alter des zu untersuchenden Fahrers.</param>
        /// <param name="produktdaten">Die Produktdaten des aktuellen <see cref="BiPROZugriffProduktKFZ"/>s.</param>
        /// <exception cref="System.ArgumentNullException">Falls die <paramref name="produktdaten"/> <c>null</c> sind.</exception>
        /// <exception cref="RechnerException">Falls in den <paramref name="produktdaten"/> die Sparte oder die Eigenschaft begleitetes Fahren nicht erfasst ist.</exception>
        public GrenzAlterFabrik(int alter, BiPROZugriffProduktKFZ produktdaten)
        {
            // Rejects null before any getter is called, so a missing object gives
            // ArgumentNullException rather than a NullReferenceException.
            if (produktdaten == null)
            {
                throw new ArgumentNullException("produktdaten");
            }

            // The Sparte is checked for every risk code because the constructor reads its .Value
            // further down even when the ladder ignores it.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetSparte(), AllgemeineMeldungstexte.ProduktSparte);
            // The accompanied-driving flag is required only for code 112, since only the 112
            // ladders read it.
            if (produktdaten.GetWagniskennzifferAlsInteger() == 112)
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetBegleitetesFahren(), KFZSpezifischeMeldungsTexte.BegleitetesFahren);
            }

            this.alter = alter;
            this.wagniskennziffer = produktdaten.GetWagniskennzifferAlsInteger();
            this.sparte = produktdaten.GetSparte().Value; // Ist durch vorherige Prüfung sichergestellt.
            this.begleitetesFahren = produktdaten.GetBegleitetesFahren(); // Kann false sein, ist kein Fehler.
        }

        /// <summary>
        /// Ermittelt das Grenzalter.
        /// </summary>
        /// <returns>Das Grenzalter.</returns>
        /// <exception cref="RechnerException">Falls für die Wagniskennziffer oder die Sparte kein Grenzalter bestimmt werden kann.</exception>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public int ErmittleGrenzalter()
        {
            // 99 remains the result for ages above every threshold, e.g. 64 or older for this
            // group.
            int grenzalter = 99;

            switch (wagniskennziffer)
            {
                case 3:
                case 14:
                case 24:
                case 30:
                case 31:

                    // Each step tests "alter < N" and sets N - 1, with thresholds descending, so
                    // the lowest matching threshold is written last and wins. Example for age 25:
                    // 63, 51, 43, 30, 26; the test against 23 fails, so the result is 26. Putting
                    // the thresholds in a different order would let a higher bound overwrite a
                    // lower one.
                    if (alter < 64)
                    {
                        grenzalter = 63;
                    }

                    if (alter < 52)
                    {
                        grenzalter = 51;
                    }

                    if (alter < 44)
                    {
                        grenzalter = 43;
                    }

                    if (alter < 31)
                    {
                        grenzalter = 30;
                    }

                    if (alter < 27)
                    {
                        grenzalter = 26;
                    }

                    if (alter < 23)
                    {
                        grenzalter = 22;
                    }

                    if (alter < 21)
                    {
                        grenzalter = 20;
                    }

                    if (alter < 20)
                    {
                        grenzalter = 19;
                    }

                    if (alter < 19)
                    {
                        grenzalter = 18;
                    }

                    if (alter < 18)
                    {
                        grenzalter = 17;
                    }

                    // There is no lower limit, so any age below 17, including 0 or negative
                    // values, gives 16.
                    if (alter < 17)
                    {
                        grenzalter = 16;
                    }

                    break;

                case 112:

                    // The helper gives 62 for any age below 63, and bounds from 67 to 81 or 99 for
                    // older drivers. The Sparte ladders below only overwrite this for younger
                    // ages. Example for auto at age 30: 62, then 41, and the test against 27
                    // fails, so the result is 41.
                    grenzalter = this.ErmittleGrenzalterWKZ112Bis62Jahre();

                    switch (this.sparte)
                    {
                        case BT_ST_Sparte.auto:
                        case BT_ST_Sparte.motorrad:
                            if (this.alter < 42)
                            {
                                grenzalter = 41;
                            }

                            if (this.alter < 27)
                            {
                                grenzalter = 26;
                            }

                            if (this.alter < 25)
                            {
                                grenzalter = 24;
                            }

                            if (this.alter < 23)
                            {
                                grenzalter = 22;
                            }

                            if (this.alter < 21)
                            {
                                grenzalter = 20;
                            }

                            if (this.alter < 20)
                            {
                                grenzalter = 19;
                            }

                            if (this.alter < 19)
                            {
                                grenzalter = 18;
                            }

                            // Under 18 the result drops to 17 only with accompanied driving.
                            // Without it, age 17 stays at 18.
                            if (this.alter < 18 && this.begleitetesFahren)
                            {
                                grenzalter = 17;
                            }

                            break;

                        case BT_ST_Sparte.lkw:

                            // For lkw the bands start at 60, so ages 53 to 59 get 59 instead of
                            // the helper's 62.
                            if (this.alter < 60)
                            {
                                grenzalter = 59;
                            }

                            if (this.alter < 53)
                            {
                                grenzalter = 52;
                            }

                            if (this.alter < 42)
                            {
                                grenzalter = 41;
                            }

                            if (this.alter < 36)
                            {
                                grenzalter = 35;
                            }

                            if (this.alter < 30)
                            {
                                grenzalter = 29;
                            }

                            if (this.alter < 27)
                            {
                                grenzalter = 26;
                            }

                            // The 22 and 17 bands need accompanied driving. Without it, every age
                            // below 27 ends at 26. Example for age 20: with the flag the result is
                            // 22, without it 26.
                            if (this.alter < 23 && this.begleitetesFahren)
                            {
                                grenzalter = 22;
                            }

                            if (this.alter < 18 && this.begleitetesFahren)
                            {
                                grenzalter = 17;
                            }

                            break;

                        default:

                            // The helper builds the exception and this line throws it, naming the
                            // Sparte. Sparten other than auto, motorrad and lkw therefore never
                            // return a value.
                            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeinGrenzAlterFürSparte, sparte);
                    }

                    break;

                default:
                    // Risk codes not listed above end here, and the code appears in the message.
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(KFZSpezifischeMeldungsTexte.KeinGrenzAlterFürWagniskennziffer, wagniskennziffer);
            }

            return grenzalter;
        }

        /// <summary>
        /// Ermittelt das Grenzalter für die Wagniskennziffer 112.
        /// </summary>
        /// <returns>Das Grenzalter.</returns>        
        private int ErmittleGrenzalterWKZ112Bis62Jahre()
        {
            // Ages of 82 and over keep 99.
            int grenzalter = 99;
            
            // Uses the same last-match-wins ladder. Example for age 65: 81, 78, 76, 74, 72, 70,
            // 67; the test against 63 fails, so the result is 67. For age 80 only the first test
            // holds, giving 81.
            if (this.alter < 82)
            {
                grenzalter = 81;
            }
            if (this.alter < 79)
            {
                grenzalter = 78;
            }
            if (this.alter < 77)
            {
                grenzalter = 76;
            }
            if (this.alter < 75)
            {
                grenzalter = 74;
            }
            if (this.alter < 73)
            {
                grenzalter = 72;
            }
            if (this.alter < 71)
            {
                grenzalter = 70;
            }
            if (this.alter < 68)
            {
                grenzalter = 67;
            }
            if (this.alter < 63)
            {
                grenzalter = 62;
            }

            return grenzalter;
        }
    }
}
