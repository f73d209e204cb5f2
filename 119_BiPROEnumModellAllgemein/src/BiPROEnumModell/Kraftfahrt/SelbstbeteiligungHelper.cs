/*
 * Derives the vehicle deductible from a full-cover (KV) or partial-cover (KT) cover type, and
 * tests whether a deductible is at least 300. The two GetSelbstbeteiligung overloads accept the
 * cover types that the Deckungsart helpers return and turn them into deductible values.
 * IstSebstbeteiligungMind300 then checks such a value by its Wert string against a fixed list of
 * the deductibles below 300.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace BiPROEnumModell.Kraftfahrt
{
    public static class SelbstbeteiligungHelper
    {
        /// <summary>
        /// Several cover types share one deductible: for example, the SB_300 full cover, the
        /// liability-plus-full-cover and the 24-month special cover all yield
        /// EuroSelbstbeteiligung300_300. Haftpflicht_Vollkasko yields ohne, and any unlisted type
        /// yields null.
        /// </summary>
        public static BT_EnumSelbstbeteiligungKfzBasis GetSelbstbeteiligung(BT_ST_DeckungsartKV deckungsArt)
        {
            switch (deckungsArt)
            {
                case BT_ST_DeckungsartKV.Haftpflicht_Vollkasko_mit_SB_150:
                case BT_ST_DeckungsartKV.Vollkasko_mit_SB_150:
                    return BT_EnumSelbstbeteiligungKfzBasis.EuroSelbstbeteiligung150_150;
                case BT_ST_DeckungsartKV.Haftpflicht_Vollkasko_mit_SB_300:
                case BT_ST_DeckungsartKV.Vollkasko_mit_SB_300:
                case BT_ST_DeckungsartKV.Euro_Sonderschutz_24M_bei_Vollkasko_SB300:
                    return BT_EnumSelbstbeteiligungKfzBasis.EuroSelbstbeteiligung300_300;
                case BT_ST_DeckungsartKV.Haftpflicht_Vollkasko_mit_SB_500:
                case BT_ST_DeckungsartKV.Vollkasko_mit_SB_500:
                case BT_ST_DeckungsartKV.Euro_Sonderschutz_24M_bei_Vollkasko_SB500:
                    return BT_EnumSelbstbeteiligungKfzBasis.EuroSelbstbeteiligung500_500;
                case BT_ST_DeckungsartKV.Haftpflicht_Vollkasko_mit_SB_1000:
                case BT_ST_DeckungsartKV.Vollkasko_mit_SB_1000:
                case BT_ST_DeckungsartKV.Euro_Sonderschutz_24M_bei_Vollkasko_SB1000:
                    return BT_EnumSelbstbeteiligungKfzBasis.Selbstbeteiligung1000_1000;
                case BT_ST_DeckungsartKV.Haftpflicht_Vollkasko:
                    return BT_EnumSelbstbeteiligungKfzBasis.ohne;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The three partial-cover types map to 150, to 300 or to no deductible; any other type
        /// yields null.
        /// </summary>
        public static BT_EnumSelbstbeteiligungKfzBasis GetSelbstbeteiligung(BT_ST_DeckungsartKT deckungsArt)
        {
            switch (deckungsArt)
            {
                case BT_ST_DeckungsartKT.TK150SB_72:
                    return BT_EnumSelbstbeteiligungKfzBasis.EuroSelbstbeteiligung150_150;
                case BT_ST_DeckungsartKT.TK300SB_73:
                    return BT_EnumSelbstbeteiligungKfzBasis.EuroSelbstbeteiligung300_300;
                case BT_ST_DeckungsartKT.TKOhneSB_71:
                    return BT_EnumSelbstbeteiligungKfzBasis.ohne;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Selbstbeteiligung mindestens 300,- €
        /// </summary>
        /// <param name="selbstbeteiligung">Der zu prüfende Wert.</param>
        /// <returns>True falls die Selbstbeteiligung nicht kleiner 300,-€ ist.</returns>
        public static bool IstSebstbeteiligungMind300(BT_EnumSelbstbeteiligungKfzBasis selbstbeteiligung)
        {
            // Callers must not pass the null that GetSelbstbeteiligung returns for unmapped types,
            // because .Wert would then throw. Only 150 and ohne count as below 300; 300, 500, 1000
            // and any value missing from the list return true.
            return !SelbstbeteiligungKleinerAls300.Contains(selbstbeteiligung.Wert.ToString());
        }

        /// <summary>
        /// Holds the Wert strings of the deductibles below 300, built once when the class is first
        /// used.
        /// </summary>
        private static readonly List<string> SelbstbeteiligungKleinerAls300 = new List<string>
        {
            BT_EnumSelbstbeteiligungKfzBasis.EuroSelbstbeteiligung150_150.Wert.ToString(),
            BT_EnumSelbstbeteiligungKfzBasis.ohne.Wert.ToString()
        };
    }
}
