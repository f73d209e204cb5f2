/*
 * Maps a two-entry selection, Anzeigen or Beratungsverzicht, to and from the nullable
 * Beratungsverzicht flag of a BT_Beratung. GetAuswahlliste builds the entries, FuelleBipro writes
 * the flag from a chosen key, and Create reads the flag back to its entry. Each static property
 * builds a new instance, so entries match by key or flag, never by reference.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_AnVorhandenInfo : BT_InfoBasis
    {
        private BT_AnVorhandenInfo(string text, bool istBeratungsverzicht)
            : base(text)
        {
            IstBeratungsverzicht = istBeratungsverzicht;
        }

        /// <summary>
        /// The value written to and matched against BT_Beratung.Beratungsverzicht: false for
        /// Anzeigen, true for Beratungsverzicht.
        /// </summary>
        private bool IstBeratungsverzicht { get; set; }

        #region statische Verwaltung

        public static BT_AnVorhandenInfo Anzeigen
        {
            get { return new BT_AnVorhandenInfo("AN-Bogen anzeigen", false); }
        }

        public static BT_AnVorhandenInfo Beratungsverzicht
        {
            get { return new BT_AnVorhandenInfo("Beratungsverzicht AN", true); }
        }

        /// <summary>
        /// Anzeigen comes first, and both lookups below take the first match.
        /// </summary>
        public static IEnumerable<BT_AnVorhandenInfo> Alle()
        {
            yield return Anzeigen;
            yield return Beratungsverzicht;
        }

        public static List<BT_AuswahlEintrag<string>> GetAuswahlliste()
        {
            var result = new List<BT_AuswahlEintrag<string>>();
            foreach (var info in Alle())
            {
                result.Add(info.AuswahlEintrag());
            }
            return result;
        }

        /// <summary>
        /// A null or unknown key clears the flag to null instead of keeping the old value, so
        /// Create then returns null.
        /// </summary>
        public static void FuelleBipro(string auswahl, BT_Beratung beratung)
        {
            if (beratung == null) return;
            var info = Alle().FirstOrDefault(x => x.Schluessel == auswahl);
            if (info == null)
            {
                beratung.Beratungsverzicht = null;
                return;
            }
            beratung.Beratungsverzicht = info.IstBeratungsverzicht;
        }

        /// <summary>
        /// An unset flag gives null. True maps to Beratungsverzicht and false to Anzeigen.
        /// </summary>
        public static BT_AnVorhandenInfo Create(BT_Beratung beratung)
        {
            if (beratung == null || !beratung.Beratungsverzicht.HasValue) return null;
            return Alle().FirstOrDefault(x => x.IstBeratungsverzicht == beratung.Beratungsverzicht.Value);
        }

        #endregion
    }
}
