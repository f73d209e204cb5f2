/*
 * Handles a document button flagged in the request. It finds the first document-type element in
 * the response and passes that element's call parameter to the dynamic business object. Documents
 * the object returns are added to the response. Otherwise a file written to the download folder is
 * read, stored under a key chosen from the session's print state, and then deleted.
 */
using DM = SYRIVO.Net.DM.Schnittstelle;
using System;
using System.IO;
using System.Linq;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D :
        ID
    {

        #region Buttons

        #region static void a_ButtonDokumentHandling(EiM dt, dynamic bl, Guid sid, EiM ret)

        private static void a_ButtonDokumentHandling(CalneDex.SV.h.EiM dt, dynamic bl, Guid sid, CalneDex.SV.h.EiM ret)
        {
            if (dt.j.Contains("bDokument"))
            {
                dt._j.Remove("bDokument");
                var c = hlp.getFlatListOfShit(ret.Shit).FirstOrDefault
                    (x => x.Typ.HasValue && x.Typ.Value == DM.BT_Typ.Dokument);
                if (c != null)
                {
                    // A missing CallPara pair gives an empty parameter rather than null.
                    var cPara = c.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "CallPara");
                    var cParaS = cPara != null ? cPara.Wert : string.Empty;
                    var folder = bl.DownloadFolder();
                    var zielName = bl.ZielDateiname(cParaS);
                    // The path is joined by plain concatenation, so any separator has to come from
                    // the folder value.
                    var docs = bl.ButtonDokument(cParaS, folder + zielName);
                    // A null or empty result falls through to the file written to disk.
                    if (docs != null && docs.Count > 0)
                    {
                        foreach (var doc in docs)
                        {
                            ret.R.Add(new CalneDex.SV.h.Ei(doc, null));
                        }
                    }
                    else
                    {
                        // The store is looked up by the session id.
                        CalneDex.SV.h.Store store = CalneDex.SV.h.StoreContainer.get(sid); //BT08216
                        if (File.Exists(folder + zielName))
                        {
                            var content = File.ReadAllBytes(folder + zielName);
                            // There are three places the content can go: the pending print job's
                            // id, a Guid carried in a tec_print pair of the request, or a fresh
                            // Guid sent back to the client.
                            if (store.printData != null)
                            {
                                // The content is stored with a 30-minute timespan.
                                CalneDex.SV.h.helper.insertFO(store.printData.DBid, new TimeSpan(0, 30, 0),
                                    zielName, content);
                                store.printData.waiter.Set();
                            }
                            else if (hlp.getFlatListOfShit(dt.Shit).Any(sing => sing.DatenPaare != null && sing.DatenPaare.Any(x => x.Schluessel == "tec_print")))
                            {
                                Guid liteStoreId = Guid.Empty;
                                // If the tec_print value is not a valid Guid, nothing is stored,
                                // but the file is still deleted below.
                                if (Guid.TryParse(hlp.getFlatListOfShit(dt.Shit).First(sing => sing.DatenPaare != null && sing.DatenPaare.Any(x => x.Schluessel == "tec_print")).DatenPaare.First(x => x.Schluessel == "tec_print").Wert, out liteStoreId))
                                {
                                    CalneDex.SV.h.helper.insertFO(liteStoreId, new TimeSpan(0, 30, 0),
                                        zielName, content);
                                }
                            }
                            else
                            {
                                Guid otherFile = Guid.NewGuid();
                                CalneDex.SV.h.helper.insertFO(otherFile, new TimeSpan(0, 30, 0),
                                    zielName, content);
                                // The pP and pPN entries give the client the new key and the file
                                // name.
                                ret._j.Add("pP:" + otherFile.ToString());
                                ret._j.Add("pPN:" + zielName);
                            }
                            File.Delete(folder + zielName);
                        }
                        // The waiter is also signalled when no file exists, so anything waiting on
                        // the print job is released in that case too.
                        if (store.printData != null)
                        {
                            store.printData.waiter.Set();
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
