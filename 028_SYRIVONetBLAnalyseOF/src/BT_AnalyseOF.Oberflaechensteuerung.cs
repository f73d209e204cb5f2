/*
 * Fulfils the screen-control interface's download-folder cleanup and reply, CC and BCC address
 * lookups by handing each call unchanged to the inherited base-class methods. These members are
 * explicit implementations, so callers reach them only through an IBT_Oberflaechensteuerung
 * reference.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Versorgungsanalyse;

using SYRIVO.Net.DM.Schnittstelle;


using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Druck;



namespace SYRIVO.Net.BL.AnalyseOF
    {
    public partial class BT_AnalyseOF : SYRIVO.Net.BL.Versorgungsanalyse.BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
        {

        # region IBT_Oberflaechensteuerung-Methoden

        void IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD)
            {
            // The cutoff date goes to the base method without any checks.
            base.ClearDownloadFolder(maxD);
            }

        List<string> IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id)
            {
            // The base result is returned as is, without copying or filtering.
            return  base.GetMailReplyAdresse(_typ, _id);
            }

        List<string> IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id)
            {
            return base.GetMailCCAdresse(_typ, _id);
            }
        /// <summary>
        /// The nullable type and id are forwarded exactly as received.
        /// </summary>
        List<string> IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id)
            {
            return base.GetMailBCCAdresse(_typ, _id);
            }

        # endregion
        }

}
