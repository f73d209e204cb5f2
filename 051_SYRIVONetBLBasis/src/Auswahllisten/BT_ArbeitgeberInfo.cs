/*
 * Provides six fixed employer entries, each pairing a short key with a display name, and maps them
 * to selection lists and to a Bipro partner's long name. Every property returns a new instance,
 * and Alle yields them in a fixed order that Liste, both Create overloads and FuelleBipro reuse.
 * Create(string) looks an entry up by key and Create(BT_Partner) by the partner's long name.
 * FuelleBipro writes the chosen entry's text as that long name, so the stored display name is what
 * links the two directions.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis.Auswahllisten
{
    /// <summary>
    /// Arbeitgeber-Infos
    /// </summary>
    public class BT_ArbeitgeberInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_schluessel"></param>
        /// <param name="_text"></param>
        private BT_ArbeitgeberInfo(string _schluessel, string _text) : base(_text, _schluessel)
        {

        }
        /// <summary>
        /// Arbeitgeber Nlv
        /// </summary>
        public static BT_ArbeitgeberInfo Nlv
        {
            // Each getter builds a new object on every call, so entries have to be compared by
            // Schluessel or Text, not by reference.
            get { return new BT_ArbeitgeberInfo("Nlv", "MGL"); }
        }
        /// <summary>
        /// Arbeitgeber Nav
        /// </summary>
        public static BT_ArbeitgeberInfo Nav
        {
            get { return new BT_ArbeitgeberInfo("Nav", "MGS"); }
        }
        /// <summary>
        /// Beteiligungsgesellschaft
        /// </summary>
        public static BT_ArbeitgeberInfo Beteiligungsgesellschaft
        {
            get { return new BT_ArbeitgeberInfo("Beteiligungsgesellschaft", "MUSTERGRUPPE Holding AG"); }
        }
        /// <summary>
        /// Arbeitgeber Ncc
        /// </summary>
        public static BT_ArbeitgeberInfo Ncc
        {
            get { return new BT_ArbeitgeberInfo("Ncc", "MUSTERGRUPPE Kundenservice GmbH"); }
        }
        /// <summary>
        /// Arbeitgeber Dah
        /// </summary>
        public static BT_ArbeitgeberInfo Dah
        {
            get { return new BT_ArbeitgeberInfo("Dah", "Beispiel Fahrzeugbeteiligungen GmbH"); }
        }
        /// <summary>
        /// Arbeitgeber Nss
        /// </summary>
        public static BT_ArbeitgeberInfo Nss
        {
            get { return new BT_ArbeitgeberInfo("Nss", "MUSTERGRUPPE Schnellhilfe AG"); }
        }
        /// <summary>
        /// Alle
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_ArbeitgeberInfo> Alle()
        {
            // This yield order is the order of entries in Liste and decides which entry
            // FirstOrDefault finds first in both Create overloads.
            yield return Nlv;
            yield return Nav;
            yield return Beteiligungsgesellschaft;
            yield return Ncc;
            yield return Dah;
            yield return Nss;
        }
        /// <summary>
        /// Liste
        /// </summary>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            var liste = new List<BT_AuswahlEintrag<string>>();
            foreach (var info in Alle())
            {
                liste.Add(info.AuswahlEintrag());
            }
            return liste;
        }
        /// <summary>
        /// Create
        /// </summary>
        /// <param name="auswahl"></param>
        /// <returns></returns>
        public static BT_ArbeitgeberInfo Create(string auswahl)
        {
            // Returns null when no key matches exactly; string equality here is case-sensitive, so
            // "nlv" finds nothing.
            return Alle().FirstOrDefault(x => x.Schluessel == auswahl);
        }
        /// <summary>
        /// Create
        /// </summary>
        /// <param name="partner"></param>
        /// <returns></returns>
        public static BT_ArbeitgeberInfo Create(BT_Partner partner)
        {
            // Matches the partner's long name against the display texts, so a long name "MGS"
            // yields Nav and any name not in the list yields null.
            return Alle().FirstOrDefault(x => x.Text == partner.GetNameLang());
        }
        /// <summary>
        /// Fuelle BiPro
        /// </summary>
        /// <param name="auswahl"></param>
        /// <param name="partner"></param>
        public static void FuelleBipro(string auswahl, BT_Partner partner)
        {
            // auswahl is expected to be one of the keys from Alle, because info is used without a
            // null check.
            var info = Create(auswahl);
            partner.SetNameLang(info.Text);
        }
    }
}
