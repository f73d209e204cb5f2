/*
 * Tests whether a no-claims class counts as below class 1, separately for the KH and the KFV class
 * types, by comparing its Wert string against a fixed list.
 */
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace BiPROEnumModell.Allgemein
{
    public static class SFKlasseHelper
    {
        /// <summary>
        /// The KH list also contains SchadenklasseS_S, which the KFV list lacks; SF1_2 counts as
        /// below 1 in both lists.
        /// </summary>
        private static readonly string[] SFKlasseWenigerAls1_KH =
        {
            BT_EnumSFKlasseKHBasis.Klasse0_0.Wert.ToString(),
            BT_EnumSFKlasseKHBasis.SchadenklasseM_M.Wert.ToString(),
            BT_EnumSFKlasseKHBasis.SchadenklasseS_S.Wert.ToString(),
            BT_EnumSFKlasseKHBasis.SF1_2.Wert.ToString()
        };

        private static readonly string[] SFKlasseWenigerAls1_KFV =
        {
            BT_EnumSFKlasseKFVBasis.Klasse0_0.Wert.ToString(),
            BT_EnumSFKlasseKFVBasis.SchadenklasseM_M.Wert.ToString(),
            BT_EnumSFKlasseKFVBasis.SF1_2.Wert.ToString()
        };

        public static bool IstSFKlasseWenigerAls1(BT_EnumSFKlasseKHBasis sfKlasse)
        {
            // Values missing from the list, such as the higher SF classes, return false.
            return SFKlasseWenigerAls1_KH.Contains(sfKlasse.Wert.ToString());
        }

        public static bool IstSFKlasseWenigerAls1(BT_EnumSFKlasseKFVBasis sfKlasse)
        {
            return SFKlasseWenigerAls1_KFV.Contains(sfKlasse.Wert.ToString());
        }
    }
}
