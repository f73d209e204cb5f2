/*
 * Offers two ways to specify early retirement: by retirement age or by a percentage of gross
 * income. Create(string) finds an entry by key. Create(BT_Wertkonto) infers the entry from the
 * account's planned early-retirement withdrawal, and FuelleBipro writes the chosen kind back into
 * that withdrawal.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    /// <summary>
    /// Auswahl der Art der Vorgabe für den vorzeitigen Ruhestand
    /// </summary>
    public class BT_VorzeitigerRuhestandArtInfo : BT_InfoMitSchluessel
    {
        private BT_VorzeitigerRuhestandArtInfo(string schluessel, string text) : base(text, schluessel)
        {

        }

        /// <summary>
        /// Vorgabe über das Alter des Ruhestands
        /// </summary>
        public static BT_VorzeitigerRuhestandArtInfo Alter
        {
            // Every access builds a new instance, so entries must be compared by Schluessel, as
            // FuelleBipro does, and never by reference.
            get { return new BT_VorzeitigerRuhestandArtInfo("Alter", "Alter des Ruhestands"); }
        }

        /// <summary>
        /// Vorgabe in Prozent des Bruttoeinkommens
        /// </summary>
        public static BT_VorzeitigerRuhestandArtInfo Prozent
        {
            get { return new BT_VorzeitigerRuhestandArtInfo("Prozent", "Prozent des Bruttoeinkommens"); }
        }

        /// <summary>
        /// Auflistung aller möglichen Einträge
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_VorzeitigerRuhestandArtInfo> Alle()
        {
            yield return Alter;
            yield return Prozent;
        }

        /// <summary>
        /// Liste der möglichen <see cref="BT_VorzeitigerRuhestandArtInfo"/>
        /// </summary>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            return new List<BT_AuswahlEintrag<string>>()
            {
                Alter.AuswahlEintrag(),
                Prozent.AuswahlEintrag()
            };
        }

        /// <summary>
        /// Ermittlung des Eintrags aus dem Schlüssel
        /// </summary>
        public static BT_VorzeitigerRuhestandArtInfo Create(string text)
        {
            // An unknown or null key returns null.
            return Alle().FirstOrDefault(info => info.Schluessel == text);
        }

        /// <summary>
        /// Erstellung der Auswahl-Text aus BiPro-Infoklasse 
        /// </summary>
        /// 
        public static BT_VorzeitigerRuhestandArtInfo Create(BT_Wertkonto wertkonto)
        {
            if (wertkonto == null)
            {
                return null;
            }

            var info = wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);

            if (info == null)
            {
                return null;
            }

            // Zeitraum takes precedence: a withdrawal with both Zeitraum and Prozent gives Alter.
            // One with neither gives null.
            if (info.Zeitraum != null)
            {
                return Alter;
            }

            if (info.Prozent.HasValue)
            {
                return Prozent;
            }

            return null;
        }

        /// <summary>
        /// Füllen der BiPro-Infoklasse <see cref="BT_Wertkonto"/> aus dem AuswahlName
        /// </summary>
        public static void FuelleBipro(string auswahl, BT_Wertkonto wertkonto)
        {
            // This default is written whenever Prozent is chosen and overwrites any earlier
            // percentage. For example, choosing "Prozent" sets Prozent to 70 and clears Zeitraum.
            const int standardProzentantwort = 70;

            // wertkonto must be non-null. If it has no early-retirement withdrawal, nothing is
            // created, and an unrecognised choice leaves the withdrawal unchanged.
            var info = wertkonto.GeplanteEntnahme.FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);

            if (info != null)
            {
                if (auswahl == Alter.Schluessel)
                {
                    // An empty Zeitraum is enough for Create to report Alter. Clearing Prozent
                    // keeps the two modes exclusive.
                    info.Zeitraum = new BT_Zeitraum()
                    {
                    };
                    info.Prozent = null;
                }
                else if (auswahl == Prozent.Schluessel)
                {
                    info.Zeitraum = null;
                    info.Prozent = standardProzentantwort;
                }
            }
        }
    }
}
