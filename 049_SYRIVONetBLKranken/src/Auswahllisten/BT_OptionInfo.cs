/*
 * Offers two option choices: tariff OPT, made up of the single tariff GEWINNABSCHLAGSVERZICHT, and
 * an empty entry for not insuring the option. The constructor names the product property
 * "OptionAusVoreinstellungen", which FuelleBipro sets to false when "Kein" is chosen.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_OptionInfo : BT_InfoTarifBasis<BT_OptionInfo>
    {
        public BT_OptionInfo()
        {
            // Writes the static field shared by all BT_OptionInfo entries, so it holds once any
            // entry has been built, for example by enumerating Alle.
            BiProFeld = "OptionAusVoreinstellungen";
        }

        public static BT_OptionInfo TarifOpt
        {
            get
            {
                return new BT_OptionInfo
                {
                    Tarife = new List<BT_Tarif.KV_TARIFE>()
                                     {
                                         BT_Tarif.KV_TARIFE.GEWINNABSCHLAGSVERZICHT
                                     },
                    Text = "Tarif OPT"
                };
            }
        }

        /// <summary>
        /// With no tariffs its identifier is "Kein", and current never returns it.
        /// </summary>
        public static BT_OptionInfo Kein
        {
            get
            {
                return new BT_OptionInfo
                {
                    Tarife = new List<BT_Tarif.KV_TARIFE>(),
                    Text = "<nicht absichern>",
                    IstNulleintrag = true
                };
            }
        }

        /// <summary>
        /// Each enumeration builds new instances, so changes to one entry do not carry over to the
        /// next call.
        /// </summary>
        public static IEnumerable<BT_InfoTarifBasis<BT_OptionInfo>> Alle()
        {
                yield return TarifOpt;
                yield return Kein;
        }
    }
}
