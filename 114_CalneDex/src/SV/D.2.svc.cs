/*
 * Reads a BiPRO header attribute ("bipro_ohne", "bipro_mit" or "bipro_druck"), has the dynamic
 * object fetch the matching result into its download folder, and stores the fetched file's bytes
 * under a print GUID. That GUID comes from the session store's printData, or else from a
 * "tec_print" data pair in the request. The file is then deleted, and any waiter on printData is
 * signalled.
 */
using System;
using System.Linq;
using System.IO;
using CalneDex.SV.h;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D : ID
    {
        #region Bipro

        /// Falls der User das Header-Attribut "bipro_ohne", "bipro_mit" oder "bipro_druck" gesetzt hat,
        /// dann setzen wir eine Bipro-Kommunikation auf.
        private void a_BiproButton(h.EiM dt, dynamic bl, Guid sid, h.EiM ret)
        {
            int biproTyp = -1; // 0:ohne Ergebnisse, 1:mit Ergebnissen, 2:druck

            // Only the first matching attribute in this order is handled, and it is removed from
            // both the request and the response headers.
            if (dt.j.Contains("bipro_ohne"))
            {
                biproTyp = 0;
                dt._j.Remove("bipro_ohne");
                ret._j.Remove("bipro_ohne");
            }
            else if (dt.j.Contains("bipro_mit"))
            {
                biproTyp = 1;
                dt._j.Remove("bipro_mit");
                ret._j.Remove("bipro_mit");
            }
            else if (dt.j.Contains("bipro_druck"))
            {
                biproTyp = 2;
                dt._j.Remove("bipro_druck");
                ret._j.Remove("bipro_druck");
            }
            else
            {
                return;
            }

            String destDir = "";
            switch (biproTyp)
            {
                case 0:
                    destDir = bl.HoleBiPROohneErgebnisse(bl.DownloadFolder());
                    break;
                case 1:
                    destDir = bl.HoleBiPROMitErgebnissen(bl.DownloadFolder());
                    break;
                case 2:
                    destDir = bl.HoleBiPROFuerDruck(bl.DownloadFolder());
                    break;
            }

            // The value returned by the fetch call is joined to the download folder by plain
            // string concatenation, so it must be a relative name.
            var biproDatei = bl.DownloadFolder() + destDir;

            Store s = CalneDex.SV.h.StoreContainer.get(sid);
            if (File.Exists(biproDatei))
            {
                var r = File.ReadAllBytes(biproDatei);
                if (s.printData != null)
                {
                    CalneDex.SV.h.helper.insertFO(s.printData.DBid, new TimeSpan(0, 30, 0), bl.ZielPdfDateiname, r);
                    s.printData.waiter.Set();
                }
                else if (hlp.getFlatListOfShit(dt.Shit).Any(sing => sing.DatenPaare.Any(x => x.Schluessel == "tec_print")))
                {
                    // This uses the same predicate as the Any check above, so First cannot throw
                    // here.
                    var l_tecPrint = hlp.getFlatListOfShit(dt.Shit).First(sing => sing.DatenPaare.Any(x => x.Schluessel == "tec_print"));
                    var l_print_guid = new Guid();
                    // If the "tec_print" value is not a valid GUID, the bytes are not stored
                    // anywhere.
                    if (Guid.TryParse(l_tecPrint
                            .DatenPaare.First(x => x.Schluessel == "tec_print").Wert, out l_print_guid))
                    {
                        CalneDex.SV.h.helper.insertFO(l_print_guid, new TimeSpan(0, 30, 0), bl.ZielPdfDateiname, r);
                    }
                }
                // The file is deleted after reading, whether or not its bytes were stored.
                File.Delete(biproDatei);
            }

            // This also signals when no file was found, so a waiting thread is released either
            // way.
            if (s.printData != null)
            {
                s.printData.waiter.Set();
            }
        }
        #endregion
    }
}
