/*
 * Converts between the nullable follow-up-analysis flag on analysis data and a two-entry text
 * selection. Each fixed entry pairs a display text with a flag value. Liste offers the entries for
 * selection. Create reads the flag from the analysis data to pick an entry, and FuelleBipro maps
 * the chosen text back onto that flag, so an unset flag stays null in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public class BT_ErstOderFolgeAnalyseInfo : BT_InfoBasis
    {
        /// <summary>
        /// Value written into the analysis data's FolgeAnalyse: false for the first-analysis entry,
        /// true for the follow-up entry.
        /// </summary>
        private bool IstFolgeanalyse { get; set; }

        private BT_ErstOderFolgeAnalyseInfo(string text, bool istFolgeanalyse)
            : base(text)
        {
            IstFolgeanalyse = istFolgeanalyse;
        }

        /// <summary>
        /// Every access builds a new instance, so entries can only be matched by key or flag, not
        /// by reference.
        /// </summary>
        private static BT_ErstOderFolgeAnalyseInfo Erstanalyse
        {
            get
            {
                return new BT_ErstOderFolgeAnalyseInfo("Erstanalyse", false);
            }
        }

        private static BT_ErstOderFolgeAnalyseInfo Folgeanalyse
        {
            get
            {
                return new BT_ErstOderFolgeAnalyseInfo("Folgeanalyse", true);
            }
        }

        /// <summary>
        /// Fixed order of the entries: first analysis, then follow-up. Both Liste and the text
        /// lookup walk this sequence.
        /// </summary>
        private static IEnumerable<BT_ErstOderFolgeAnalyseInfo> Alle()
        {
            yield return Erstanalyse;
            yield return Folgeanalyse;
        }

        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            List<BT_AuswahlEintrag<string>> liste = new List<BT_AuswahlEintrag<string>>();

            foreach (BT_ErstOderFolgeAnalyseInfo info in Alle())
            {
                liste.Add(info.AuswahlEintrag());
            }

            return liste;
        }

        /// <summary>
        /// Returns null for null or empty text and for text that matches no entry's key.
        /// </summary>
        private static BT_ErstOderFolgeAnalyseInfo Create(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            return Alle().FirstOrDefault(x => x.Schluessel == text);
        }

        /// <summary>
        /// Null analysis data or an unset flag yields null, so no entry is chosen. True picks the
        /// follow-up entry, false the first-analysis entry.
        /// </summary>
        public static BT_ErstOderFolgeAnalyseInfo Create(BT_AnalyseDaten analyseDaten)
        {
            if (analyseDaten?.FolgeAnalyse == null)
            {
                return null;
            }

            if ((analyseDaten.FolgeAnalyse ?? false) == true)
            {
                return Folgeanalyse;
            }

            return Erstanalyse;
        }

        /// <summary>
        /// Missing analysis data leaves everything untouched. Text that matches no entry clears the
        /// flag to null rather than keeping the old value.
        /// </summary>
        public static void FuelleBipro(string erstOderFolgeText, BT_AnalyseDaten analyse)
        {
            if (analyse == null)
            {
                return;
            }

            BT_ErstOderFolgeAnalyseInfo info = Create(erstOderFolgeText);

            bool? erstOderFolgeBool = null;
            if (info != null)
            {
                erstOderFolgeBool = info.IstFolgeanalyse;
            }

            analyse.FolgeAnalyse = erstOderFolgeBool;
        }
    }
}
