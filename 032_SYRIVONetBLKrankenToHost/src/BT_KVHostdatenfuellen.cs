using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenToHost
{
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
        /// <summary>
        /// Für die Fakturierung zu verwendende TarifIDs
        /// </summary>
        List<string> m_tarifIDs;
        /// <summary>
        /// Die Meldungen, die in den Host-Fakturierungsdaten an den Host übermittelt werden sollen
        /// </summary>
        public List<IBT_Meldung> Meldungen;
        /// <summary>
        /// Für die Identifikation eines Partners im Einr., Vsnr. mehrfach auftaucht
        /// </summary>
        List<Tuple<string, string>> m_partnerIDListe;
    }
}
