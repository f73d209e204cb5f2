/*
 * Turns a product's deductible settings for one peril into the keys for a contribution table
 * lookup: element id, group and subgroup. The constructor checks that the deductible type and
 * value exist, and for percentage deductibles also the minimum and maximum. It then copies them
 * into fields that the later calls read. BestimmeElementId maps a fixed amount, or one specific
 * percentage combination, to an element id and throws for anything else. The group comes from
 * Gefahrenklassenfabrik for the stored peril, and the subgroup is 0.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701
{
    internal class SelbstbehaltZugriffsdatenFabrik : IBeitragstabellenZugriffsdatenFabrik, IElementIdFabrik, IUntergruppeFabrik,
        IGruppeFabrik
    {
        private BT_EnumGefahrBasis gefahr;
        private int? maximum;
        private int? minimum;
        private bool prozentualerSelbstbehalt;
        private int selbstbehalt;

        public SelbstbehaltZugriffsdatenFabrik(BiPROZugriffProduktWohngebäude produktZugriff, BT_EnumGefahrBasis gefahr)
        {
            if (produktZugriff == null)
            {
                throw new ArgumentNullException("produktZugriff");
            }
            // All existence checks run before any Value access, so a missing setting is reported
            // with a message naming it. Minimum and maximum are required only for percentage
            // deductibles.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetSelbstbeteiligungsArt(gefahr),
                SachSpezifischeMeldungsTexte.SelbstbehaltArt);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetSelbstbeteiligungWert(gefahr),
                SachSpezifischeMeldungsTexte.SelbstbehaltWert);
            if (produktZugriff.IstProzentualeSelbstbeteiligung(gefahr))
            {
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetSelbstbeteiligungMinimum(gefahr),
                    SachSpezifischeMeldungsTexte.SelbstbehaltMinimum);
                AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktZugriff.GetSelbstbeteiligungMaximum(gefahr),
                    SachSpezifischeMeldungsTexte.SelbstbehaltMaximum);
            }
            this.gefahr = gefahr;
            // The cast truncates any fraction, so a value of 250.9 is stored as 250 and then
            // matches case 250.
            selbstbehalt = (int) produktZugriff.GetSelbstbeteiligungWert(gefahr).Value;
            // Minimum and maximum stay nullable because the constructor requires them only for
            // percentage deductibles.
            minimum = (int?) produktZugriff.GetSelbstbeteiligungMinimum(gefahr);
            maximum = (int?) produktZugriff.GetSelbstbeteiligungMaximum(gefahr);
            prozentualerSelbstbehalt = produktZugriff.IstProzentualeSelbstbeteiligung(gefahr);
        }

        public int BestimmeElementId()
        {
            int elementId;
            if (prozentualerSelbstbehalt)
            {
                elementId = BestimmeElementIdProzentual();
            }
            else
            {
                // Only the fixed amounts 150, 250, 500 and 750 have element ids. Any other amount,
                // for example 1000, throws with that amount in the message.
                switch (selbstbehalt)
                {
                    case 150:
                        elementId = 5011001;
                        break;
                    case 250:
                        elementId = 5011002;
                        break;
                    case 500:
                        elementId = 5011003;
                        break;
                    case 750:
                        elementId = 5011005;
                        break;
                    default:
                        throw
                            AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                                WohngebäudeSpezifischeMeldungsTexte.KeinSelbstbehaltZugriffFürSelbstbehaltWert, selbstbehalt);
                }
            }
            return elementId;
        }

        public int BestimmeGruppe()
        {
            // A new Gefahrenklassenfabrik is built for the stored peril on each call, so the group
            // depends only on the peril and not on the deductible.
            IGruppeFabrik fabrik = new Gefahrenklassenfabrik(gefahr);
            return fabrik.BestimmeGruppe();
        }

        public int BestimmeUntergruppe()
        {
            return 0;
        }

        private int BestimmeElementIdProzentual()
        {
            // The only accepted percentage case is 20 with minimum 300 and maximum 1000. For
            // example, 20 with minimum 250 throws. A null minimum or maximum makes the comparison
            // false and also leads to the throw.
            if (selbstbehalt == 20 && prozentualerSelbstbehalt &&
                (minimum == 300 && maximum == 1000))
            {
                return 5011004;
            }

            throw
                AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    WohngebäudeSpezifischeMeldungsTexte.KeinSelbstbehaltZugriffFürSelbstbehaltWert, selbstbehalt);
        }
    }
}
