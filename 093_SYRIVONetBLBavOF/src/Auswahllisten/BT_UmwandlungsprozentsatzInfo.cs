/*
 * Provides a fixed set of three conversion percentages (0.5, 1.0 and 1.5) as a select list and
 * maps the choice onto the product's employee contribution. Alle is the single source for the
 * list, for lookup by key in FuelleBipro and for lookup by value in Create, so a new percentage
 * needs only a property and a yield line there. Each access builds new instances, so matching is
 * done by key or by value.
 */
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_UmwandlungsprozentsatzInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Decimal value written to and compared with the contribution's Prozentsatz; decimal
        /// equality ignores scale, so 1.0M matches a stored 1M.
        /// </summary>
        public decimal Prozentwert;

        private BT_UmwandlungsprozentsatzInfo(string schluessel, string text, decimal wert)
            : base(text, schluessel)
        {
            Prozentwert = wert;
        }

        private static BT_UmwandlungsprozentsatzInfo Prozentsatz05
        {
            get { return new BT_UmwandlungsprozentsatzInfo("Prozentsatz05", "0,5 %", 0.5M); }
        }
        private static BT_UmwandlungsprozentsatzInfo Prozentsatz10
        {
            get { return new BT_UmwandlungsprozentsatzInfo("Prozentsatz10", "1,0 %", 1.0M); }
        }
        private static BT_UmwandlungsprozentsatzInfo Prozentsatz15
        {
            get { return new BT_UmwandlungsprozentsatzInfo("Prozentsatz15", "1,5 %", 1.5M); }
        }

        private static IEnumerable<BT_UmwandlungsprozentsatzInfo> Alle()
        {
            yield return Prozentsatz05;
            yield return Prozentsatz10;
            yield return Prozentsatz15;
        }

        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            var result = new List<BT_AuswahlEintrag<string>>();
            foreach (var prozentsatzInfo in Alle())
            {
                result.Add(prozentsatzInfo.AuswahlEintrag());
            }
            return result;
        }

        public static BT_UmwandlungsprozentsatzInfo Create(BT_Produkt produkt)
        {
            BT_UmwandlungsprozentsatzInfo result = null;
            var beitrag = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
            if (beitrag != null)
            {
                // A stored percentage outside the three offered values, e.g. 2.0, yields null, as
                // does a product without an employee contribution.
                result = Alle().FirstOrDefault(x => x.Prozentwert == beitrag.Prozentsatz);
            }
            return result;
        }

        /// <summary>
        /// Matches on the key such as "Prozentsatz10", not on the display text "1,0 %".
        /// </summary>
        private static BT_UmwandlungsprozentsatzInfo Create(string text)
        {
            return Alle().FirstOrDefault(x => x.Schluessel == text);
        }

        public static void FuelleBipro(string auswahl, BT_Produkt produkt)
        {
            var ausgewaehlt = Create(auswahl);
            BT_Beitrag beitrag = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
            if (beitrag == null)
            {
                // The first employee contribution is reused, and one is created and added only
                // when none exists, so repeated calls never add a second.
                beitrag = new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag };
                produkt.Beitrag.Add(beitrag);
            }
            beitrag.Prozentsatz = ausgewaehlt.Prozentwert;
        }
    }
}
