/*
 * Defines the four fixed kinds of customer concern for a motor-vehicle case, each pairing a key in
 * KfzKundenanliegen with a display text for the base class. The static instances back both Liste
 * and Alle, which list them in the same order. Create looks a key up among them, and FuelleBipro
 * searches them by the base-class Schluessel.
 */
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using System.Collections.Generic;
using System.Linq;

namespace OBRENIX_OF.Auswahllisten.Kfz
{
    public class KfzKundenanliegenInfo : BT_InfoBasis
    {
        public string KfzKundenanliegen { get; set; }

        //
        //KfzKundenanliegen
        //
        public static readonly KfzKundenanliegenInfo Neuzugang = new KfzKundenanliegenInfo("Neuzugang", "Neuzugang");
        public static readonly KfzKundenanliegenInfo Fahrzeugwechsel = new KfzKundenanliegenInfo("Fahrzeugwechsel", "Fahrzeugwechsel");
        public static readonly KfzKundenanliegenInfo Konzernwechsel = new KfzKundenanliegenInfo("Konzernwechsel", "Konzernwechsel");
        /// <summary>
        /// Static fields are initialised in textual order, so these instances must stay above
        /// Liste, or AuswahlEintrag would run on a still-null field.
        /// </summary>
        public static readonly KfzKundenanliegenInfo Tarifumstellung = new KfzKundenanliegenInfo("Tarifumstellung", "Tarifumstellung");

        //Standard
        public static readonly List<BT_AuswahlEintrag<string>> Liste = new List<BT_AuswahlEintrag<string>>
        {
            Neuzugang.AuswahlEintrag(),
            Fahrzeugwechsel.AuswahlEintrag(),
            Konzernwechsel.AuswahlEintrag(),
            Tarifumstellung.AuswahlEintrag()
        };

        private KfzKundenanliegenInfo(
                string schlüssel,
                string text)
                : base(text)
        {
            KfzKundenanliegen = schlüssel;
        }

        public static IEnumerable<KfzKundenanliegenInfo> Alle()
        {
            yield return Neuzugang;
            yield return Fahrzeugwechsel;
            yield return Konzernwechsel;
            yield return Tarifumstellung;
        }

        public static KfzKundenanliegenInfo Create(string kfzKundenanliegen)
        {
            // A null key returns null at once, and an unknown key also yields null through
            // FirstOrDefault; the comparison is case-sensitive, so "neuzugang" finds nothing.
            if (kfzKundenanliegen == null) return null;
            KfzKundenanliegenInfo ergebnis = Alle().FirstOrDefault(item => item.KfzKundenanliegen == kfzKundenanliegen);
            return ergebnis;
        }

        /// <summary>
        /// Ermittelt den zum Schlüssel gehörenden Wert für das Partnerfeld.
        /// </summary>
        /// <param name="schluessel">Sender Wert (Schlüssel - muss SCHLUESSEL heißen)</param>
        /// <param name="kfzKundenanliegen">Empfänger Wert (Daten in der Auswahltabelle heißen gleich)</param>
        public static void FuelleBipro(string schluessel, string kfzKundenanliegen)
        {
            KfzKundenanliegenInfo info = null;
            // A null, empty or whitespace-only schluessel skips the search, leaving info null.
            if (!string.IsNullOrWhiteSpace(schluessel))
            {
                info = Alle().FirstOrDefault(item => item.Schluessel == schluessel);
            }

            if (info != null && kfzKundenanliegen == null)
            {
                // Reached only when a matching entry was found but the receiving value
                // kfzKundenanliegen is null.
                throw new System.NullReferenceException();
            }
            else if (kfzKundenanliegen != null && info == null)
            {
                kfzKundenanliegen = null;
            }
            else if (kfzKundenanliegen != null)
            {
                kfzKundenanliegen = info.KfzKundenanliegen;
            }
        }
    }
}
