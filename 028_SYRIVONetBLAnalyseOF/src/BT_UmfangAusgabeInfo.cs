/*
 * Offers two output-scope choices, a complete output for sending and an individual output, as
 * selection-list entries, each built from a fresh instance.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public class BT_UmfangAusgabeInfo : BT_InfoBasis
    {
        BT_UmfangAusgabeInfo(string text)
            : base(text)
        {
        }
        
        public static BT_UmfangAusgabeInfo VollstaendigVersenden
        {
            get { return new BT_UmfangAusgabeInfo("vollständige Ausgabe zum Versenden"); }
        }

        public static BT_UmfangAusgabeInfo Individuell
        {
            get { return new BT_UmfangAusgabeInfo("individuelle Ausgabe"); }
        }

        /// <summary>
        /// A new list is built on each access, so changing the returned list does not affect later
        /// reads.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste
        {
            get
            {
                return new List<BT_AuswahlEintrag<string>>
                    {
                        VollstaendigVersenden.AuswahlEintrag(), Individuell.AuswahlEintrag()
                    };
            }
        }
    }

}
