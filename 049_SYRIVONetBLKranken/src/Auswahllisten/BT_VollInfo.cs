/*
 * Lists the comfort and general-practitioner tariff choices, each made up of exactly one tariff
 * with its deductible shown in the text. Alle returns all five entries, while AlleNetto leaves out
 * the two BRE variants, TOP3PLUS and TOP6PLUS.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    /// <summary>
    /// Declares no constructor, so it does not name a BiProFeld, and FuelleBipro then sets no
    /// product property for these entries.
    /// </summary>
    public class BT_VollInfo : BT_InfoTarifBasis<BT_VollInfo>
    {
        public static BT_VollInfo Optionsrecht300
        {
            get
            {
                // The identifier of a single-tariff entry is just the enum name, here "TOP3".
                return new BT_VollInfo { Tarife = new List<BT_Tarif.KV_TARIFE>() { BT_Tarif.KV_TARIFE.TOP3 }, Text = "Komforttarif (300 EUR/150 EUR Selbstbehalt - TOP3)" };
            }
        }

        public static BT_VollInfo Optionsrecht300BRE
        {
            get
            {
                return new BT_VollInfo { Tarife = new List<BT_Tarif.KV_TARIFE>() { BT_Tarif.KV_TARIFE.TOP3PLUS }, Text = "Komforttarif BRE (300 EUR/150 EUR Selbstbehalt - TOP3+)" };
            }
        }

        public static BT_VollInfo Optionsrecht600
        {
            get
            {
                return new BT_VollInfo { Tarife = new List<BT_Tarif.KV_TARIFE>() { BT_Tarif.KV_TARIFE.TOP6 }, Text = "Komforttarif (600 EUR/300 EUR Selbstbehalt - TOP6)" };
            }
        }

        public static BT_VollInfo Optionsrecht600BRE
        {
            get
            {
                return new BT_VollInfo { Tarife = new List<BT_Tarif.KV_TARIFE>() { BT_Tarif.KV_TARIFE.TOP6PLUS }, Text = "Komforttarif BRE (600 EUR/300 EUR Selbstbehalt - TOP6+)" };
            }
        }

        public static BT_VollInfo Haustarzttarif
        {
            get
            {
                return new BT_VollInfo { Tarife = new List<BT_Tarif.KV_TARIFE>() { BT_Tarif.KV_TARIFE.HAT6 }, Text = "Hausarzttarif (600 EUR/300 EUR Selbstbehalt - HAT6)" };
            }
        }

        /// <summary>
        /// No entry here is empty, so FuelleBipro with "Kein" removes the tariffs of all listed
        /// entries and adds nothing back.
        /// </summary>
        public static IEnumerable<BT_InfoTarifBasis<BT_VollInfo>> Alle()
        {
            yield return Optionsrecht300;
            yield return Optionsrecht300BRE;
            yield return Optionsrecht600;
            yield return Optionsrecht600BRE;
            yield return Haustarzttarif;
        }

        /// <summary>
        /// Also used with FuelleBipro, a reset over this list removes only TOP3, TOP6 and HAT6,
        /// leaving any TOP3PLUS or TOP6PLUS on the product.
        /// </summary>
        public static IEnumerable<BT_InfoTarifBasis<BT_VollInfo>> AlleNetto()
        {
            yield return Optionsrecht300;
            yield return Optionsrecht600;
            yield return Haustarzttarif;
        }
    }
}
