/*
 * Offers the two ways of computing survivors' benefits, individual or collective, as a selection
 * list. It maps the choice to and from the nullable BerechnungsmethodeIndividuell flag of the
 * widow provision inside a BT_Zusage. FuelleBipro writes a selection into that flag, and Create
 * reads the flag back into a preset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_BerechnungHinterbliebenenleistungInfo : BT_InfoBasis
    {
        private BT_BerechnungHinterbliebenenleistungInfo(String _text) : base(_text) { }

        internal static BT_BerechnungHinterbliebenenleistungInfo Individuell
        {
            get { return new BT_BerechnungHinterbliebenenleistungInfo("Individuell"); }
        }

        internal static BT_BerechnungHinterbliebenenleistungInfo Kollektiv
        {
            get { return new BT_BerechnungHinterbliebenenleistungInfo("Kollektiv"); }
        }

        internal BT_AuswahlEintrag<String> Auswahleintrag
        {
            // The text serves as both the value and the caption of the entry.
            get { return new BT_AuswahlEintrag<String>(Text, Text); }
        }

        internal static List<BT_AuswahlEintrag<String>> GetAuswahlliste()
        {
            return new List<BT_AuswahlEintrag<String>>
                {
                    Individuell.Auswahleintrag,
                        Kollektiv.Auswahleintrag
                    };
        }

        internal static void FuelleBipro(String auswahl, BT_Zusage zusage)
        {
            if (zusage == null)
                return;

            // The widow provision is fetched through FirstOrNew before the selection is checked,
            // so the writes below apply to whatever provision that call returns.
            BT_WitwenVersorgung versorgung = zusage.Versorgung.FirstOrNew<BT_Versorgung, BT_WitwenVersorgung>();

            if (auswahl == Individuell.Schluessel)
            {
                versorgung.BerechnungsmethodeIndividuell = true;
            }
            else if (auswahl == Kollektiv.Schluessel)
            {
                versorgung.BerechnungsmethodeIndividuell = false;
            }
            else
            {
                // Any other selection, including null or empty, resets the flag to undetermined.
                versorgung.BerechnungsmethodeIndividuell = null;
            }
        }

        /// <summary>
        /// Returns null for a null Zusage, an empty provision list, no widow provision in that
        /// list, or an unset flag; only true or false produce a preset.
        /// </summary>
        internal static BT_BerechnungHinterbliebenenleistungInfo Create(BT_Zusage zusage)
        {
            if (zusage == null || zusage.Versorgung.Count == 0)
                return null;

            BT_WitwenVersorgung versorgung = zusage.Versorgung.OfType<BT_WitwenVersorgung>().FirstOrDefault();
            if (versorgung != null)
            {
                if (versorgung.BerechnungsmethodeIndividuell == true)
                    return Individuell;
                else if (versorgung.BerechnungsmethodeIndividuell == false)
                    return Kollektiv;
            }

            return null;
        }
    }
}
