/*
 * Pairs a message text template with the kind of message it produces.
 */
using SYRIVO.Net.Global.Meldung;

namespace OBRENIX.Businesslogik.Plausi.Allgemein
{
    class MeldungsHelfer
    {
        public string FehlerText { get; set; }

        public BT_ST_Meldungsart MeldungsArt { get; set; }

    }
}
