/*
 * Translates between display texts and stored key values for two kinds of contribution relief, and
 * keeps the key in a tariff's Kurzbeschreibung. The static properties feed Alle and Liste. Both
 * Create overloads search Alle, one by display text and one by the tariff's Kurzbeschreibung.
 * FuelleBipro chains the text lookup into writing the key onto the tariff.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_BeitragsentlastungArtInfo : BT_InfoBasis
    {
        public BT_BeitragsentlastungArtInfo(string text, string schluesselWert)
            : base(text)
        {
            SchluesselWert = schluesselWert;
        }

        public string SchluesselWert { get; set; }

        /// <summary>
        /// Each access builds a new instance, so compare entries by Text or SchluesselWert rather
        /// than by reference.
        /// </summary>
        public static BT_BeitragsentlastungArtInfo BeitragsentlastungImAlter { get { return new BT_BeitragsentlastungArtInfo("Mtl. Beitragsentlastung im Alter", "MonatlicheEntlastung"); } }
        public static BT_BeitragsentlastungArtInfo GewuenschterBeitrag { get { return new BT_BeitragsentlastungArtInfo("monatlicher Beitrag", "BeitragGewuenscht"); } }

        public static IEnumerable<BT_BeitragsentlastungArtInfo> Alle()
        {
            yield return BeitragsentlastungImAlter;
            yield return GewuenschterBeitrag;
        }

        public static BT_BeitragsentlastungArtInfo Create(string text)
        {
            // The match is exact and case-sensitive; any other text, including null, yields null.
            return Alle().FirstOrDefault(info => info.Text == text);
        }

        public static BT_BeitragsentlastungArtInfo Create(BT_Tarif tarif)
        {
            if (tarif == null)
                return null;
            // For example, Kurzbeschreibung "BeitragGewuenscht" yields GewuenschterBeitrag, and
            // any unlisted value yields null.
            return Alle().FirstOrDefault(info => info.SchluesselWert == tarif.Kurzbeschreibung);
        }

        public static void FuelleBipro(BT_Tarif tarif, string text)
        {
            if (tarif == null)
                return;
            var info = Create(text);
            // An unknown text leaves the existing Kurzbeschreibung unchanged instead of clearing
            // it.
            if (info != null)
                tarif.Kurzbeschreibung = info.SchluesselWert;
        }

        /// <summary>
        /// Yields the entries in the same order as Alle.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return BeitragsentlastungImAlter.AuswahlEintrag();
            yield return GewuenschterBeitrag.AuswahlEintrag();
        }
    }
}
