/*
 * Turns a message id into a finished message object. The id selects a template and a kind, the
 * template is filled with the caller's values, and the result gets a source path and an
 * identification number.
 */
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;

namespace OBRENIX.Businesslogik.Plausi.Allgemein
{
    static class PlausiMeldungen
    {
        internal static IBT_Meldung ErzeugeMeldung(PlausiMeldungsID id, string quelle, params object[] werte)
        {
            var helfer = MeldungsLager.MeldungsHelferVonId(id);
            // A placeholder index beyond the supplied values makes string.Format throw a
            // FormatException.
            var fehlertext = string.Format(helfer.FehlerText, werte);
            var meldungsState = BT_Singleton<BT_MeldungsFactory>.Instance;
            var identifikationsNummer = ErzeugeIdentifikationsNummer(id, helfer);
            var meldung = meldungsState.GetBT_Meldung(helfer.MeldungsArt, BT_ST_Meldung.DatenUnvollstaendigOderFehlerhaft, fehlertext);

            meldung.Quelle = quelle;
            meldung.Identifikationsnummer = identifikationsNummer;

            return meldung;
        }

        private static String ErzeugeIdentifikationsNummer(PlausiMeldungsID id, MeldungsHelfer helfer)
        {
            // The prefix shows the kind and the numeric id follows; for example, an error with id
            // value 7 gives F7, and any other kind gets null.
            switch (helfer.MeldungsArt)
            {
                case BT_ST_Meldungsart.Fehler:
                    return "F" + (int)id;

                case BT_ST_Meldungsart.Hinweis:
                    return "H" + (int)id;

                case BT_ST_Meldungsart.Warnung:
                    return "W" + (int)id;

                default:
                    return null;
            }
        }
    }
}
