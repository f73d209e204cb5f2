/*
 * Explicit IBT_Oberflaechensteuerung members forward each call unchanged to same-named methods of
 * the class, so callers holding only the interface reach them. Two static iterators turn message
 * lists into field-info entries: one through the single-message Meldung2Efi overload, one into
 * key/value pairs for the app variant. Both skip null messages and run lazily.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        #region IBT_Oberflaechensteuerung Members
        void IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink)
        {
            SetzeDirektlink(_direktlink);
        }

        void IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            SetzeCloudErgaenzung(_cloudergaenzung);
        }

        string IBT_Oberflaechensteuerung.DownloadFolder()
        {
            return DownloadFolder();
        }

        void IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD)
        {
            ClearDownloadFolder(maxD);
        }
        /// <summary>
        /// The type and id are passed on as given, null included, so any handling of a missing type
        /// belongs to the target method.
        /// </summary>
        List<string> IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id)
        {
            return GetMailReplyAdresse(_typ, _id);
        }
        List<string> IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id)
        {
            return GetMailCCAdresse(_typ, _id);
        }
        List<string> IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id)
        {
            return GetMailBCCAdresse(_typ, _id);
        }
        #endregion IBT_Oberflaechensteuerung Members

        #region Hilfsklassen
        #region Hilfsmethoden
        /// <summary>
        /// Deferred execution: a null list throws only when enumeration starts, not at the call.
        /// Messages that the single-message overload maps to null are dropped, so the result can be
        /// shorter than the input.
        /// </summary>
        public static IEnumerable<BT_ErfassungsfeldInfo> Meldung2Efi(IEnumerable<IBT_Meldung> _meldungsListe)
        {
            foreach (var meldung in _meldungsListe)
            {
                if (meldung == null)
                    continue;

                var bt_Meldung = Meldung2Efi(meldung);
                if (bt_Meldung == null)
                    continue;

                yield return bt_Meldung;
            }
        }

        public static IEnumerable<BT_ErfassungsfeldInfoApp> Meldung2Efi_App(IEnumerable<IBT_Meldung> _meldungsListe)
        {
            foreach (var meldung in _meldungsListe)
            {
                if (meldung == null)
                    continue;

                var ret = new BT_ErfassungsfeldInfoApp();

                // The error test checks the kind (ArtID) and the hint test checks the message id,
                // so a message matching both is keyed "Fehler"; any other message is dropped.
                if (meldung.ArtID == BT_ST_Meldungsart.Fehler)
                    ret.Schluessel = "Fehler";
                else if (meldung.MeldungID == BT_ST_Meldung.Hinweis)
                    ret.Schluessel = "Hinweis";
                else
                    continue;

                // Only the text is copied; the key is the sole trace of the message's kind or id.
                ret.Wert = meldung.Text;

                yield return ret;
            }
        }
        #endregion Hilfsmethoden
        #endregion Hilfsklassen
    }
}
