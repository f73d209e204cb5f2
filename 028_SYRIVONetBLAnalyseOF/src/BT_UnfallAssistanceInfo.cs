/*
 * Converts between the nullable assistance-benefit flag on an accident contract and a two-entry
 * selection keyed by text. Each fixed entry carries a key, a display text and a flag value. Liste
 * offers both entries. Create reads the contract's flag and looks up the matching entry.
 * FuelleBipro resolves a selected key and writes that entry's flag back onto the contract. An
 * unset flag and an unknown key both map to null.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public class BT_UnfallAssistanceInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Value written to the contract's AssistanceLeistung: true for the present entry, false
        /// for the absent entry.
        /// </summary>
        private bool Assistance { get; set; }

        private BT_UnfallAssistanceInfo(string schluessel, string text, bool assistance) :
            base(text, schluessel)
        {
            Assistance = assistance;
        }

        /// <summary>
        /// Every access builds a new instance, so lookups compare flag or key values, never
        /// references.
        /// </summary>
        private static BT_UnfallAssistanceInfo Vorhanden
        {
            get
            {
                return new BT_UnfallAssistanceInfo("Vorhanden", "Vorhanden", true);
            }
        }

        private static BT_UnfallAssistanceInfo NichtVorhanden
        {
            get
            {
                return new BT_UnfallAssistanceInfo("NichtVorhanden", "Nicht vorhanden", false);
            }
        }

        private static IEnumerable<BT_UnfallAssistanceInfo> Alle()
        {
            yield return Vorhanden;
            yield return NichtVorhanden;
        }

        /// <summary>
        /// Builds the same two entries, in the same order as Alle, without going through the
        /// sequence.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            return new List<BT_AuswahlEintrag<string>>() { Vorhanden.AuswahlEintrag(), NichtVorhanden.AuswahlEintrag() };
        }

        /// <summary>
        /// Null yields null. Otherwise the first entry with an equal flag is returned, so true
        /// gives the present entry and false gives the absent one.
        /// </summary>
        private static BT_UnfallAssistanceInfo Create(bool? assistance)
        {
            if (assistance == null)
            {
                return null;
            }

            return Alle().FirstOrDefault(x => x.Assistance == assistance);
        }

        /// <summary>
        /// Returns null for null or empty text and for text that matches no entry's key.
        /// </summary>
        private static BT_UnfallAssistanceInfo Create(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            return Alle().FirstOrDefault(x => x.Schluessel == text);
        }

        /// <summary>
        /// A null contract yields null. Otherwise the result follows the contract's flag, including
        /// null when the flag is unset.
        /// </summary>
        public static BT_UnfallAssistanceInfo Create(BT_UnfallVertrag unfallVertrag)
        {
            if (unfallVertrag != null)
            {
                return Create(unfallVertrag.AssistanceLeistung);
            }

            return null;
        }

        /// <summary>
        /// A null contract is left alone. Empty or unrecognised text resets AssistanceLeistung to
        /// null instead of keeping its previous value.
        /// </summary>
        public static void FuelleBipro(string assistanceTxt, BT_UnfallVertrag unfallVertrag)
        {
            if (unfallVertrag == null)
            {
                return;
            }

            BT_UnfallAssistanceInfo info = Create(assistanceTxt);

            if (info == null)
            {
                unfallVertrag.AssistanceLeistung = null;
                return;
            }
            unfallVertrag.AssistanceLeistung = info.Assistance;
        }

    }
}
