/*
 * Converts between "consumes nicotine" and the inverted Nichtraucher flag stored on risks. True
 * becomes Nichtraucher false and the other way round, while null stays null. Reading a list takes
 * the first risk with a value, and writing a list sets every risk.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_NikotinkonsumInfo : BT_InfoBasis
    {
        /// <summary>
        /// Holt den ersten gesetzten Wert
        /// </summary>
        public static bool? Get(List<BT_Risiko> risikos)
        {
            if (risikos == null
                || risikos.Count < 1)
            {
                return null;
            }

            // The first risk that has a flag decides. For example, [no flag, Nichtraucher false]
            // gives true.
            foreach (BT_Risiko risiko in risikos)
            {
                bool? nikotinkonsum = Get(risiko);
                if (nikotinkonsum.HasValue)
                {
                    return nikotinkonsum;
                }
            }

            return null;
        }

        public static bool? Get(BT_Risiko risiko)
        {
            if (risiko == null)
            {
                return null;
            }
            if (risiko.Nichtraucher == null)
            {
                return null;
            }
            // The value is inverted: Nichtraucher true means no nicotine consumption, so false is
            // returned.
            return risiko.Nichtraucher == null ? default(bool?) : !risiko.Nichtraucher.Value;
        }

        /// <summary>
        /// Setzt die Nikotinkonsum für alle Risiken
        /// </summary>
        public static void Set(bool? nikotinkonsum, List<BT_Risiko> risikos)
        {
            if (risikos == null
                || risikos.Count < 1)
            {
                return;
            }

            foreach (BT_Risiko risiko in risikos)
            {
                Set(nikotinkonsum, risiko);
            }
        }

        public static void Set(bool? nikotinkonsum, BT_Risiko risiko)
        {
            if (risiko == null)
            {
                return;
            }
            // Null clears the flag. Otherwise the negation is stored, so true gives Nichtraucher
            // false.
            risiko.Nichtraucher = nikotinkonsum == null ? (bool?)null : !nikotinkonsum.GetValueOrDefault();
        }

    }
}
