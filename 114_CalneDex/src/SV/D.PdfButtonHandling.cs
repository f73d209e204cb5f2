/*
 * Two static helpers of partial class D. a_PDFbuttonHandling picks the first field in fl that
 * carries a "PDFBUTTON" data pair or has one of two output types. It has the dynamic bl render a
 * PDF into its download folder under a new GUID name. It then either passes on the entries bl
 * returns or stores the file's bytes for 30 minutes through helper.insertFO. a_GetEFI loads a
 * table as an EiM and, when its Shit entry is keyed "Allgemein", saves that entry in the session
 * store as base64 JSON. Both methods log their elapsed milliseconds with code 4371.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using CalneDex.CYVELIA;
namespace CalneDex.SV
{    
    using CalneDex.SV.h;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.DM;
    using ICSharpCode.SharpZipLib.Zip;
    using SYRIVO.Net.Global;
    public partial class D : ID
    {
        /// <summary>
        /// Does nothing unless at least one field qualifies, and only the first qualifying field is
        /// used even when several match.
        /// </summary>
        private static void a_PDFbuttonHandling(EiM dt, dynamic bl, EiM ret, List<BT_ErfassungsfeldInfo> fl, Store st)
        {
            if (fl.Any(x => (x.DatenPaare != null && x.DatenPaare.Any(y => y.Schluessel == "PDFBUTTON")) || 
                x.Typ != null && (x.Typ.Value == BT_Typ.Ausgabe_Datei_Dmo || x.Typ.Value == BT_Typ.D_Z_E)))
            {
                var fi = fl.First(x => (x.DatenPaare != null && x.DatenPaare.Any(y => y.Schluessel == "PDFBUTTON")) || 
                    x.Typ != null && (x.Typ.Value == BT_Typ.Ausgabe_Datei_Dmo || x.Typ.Value == BT_Typ.D_Z_E));
                var d1 = DateTime.Now;
                Guid fg = Guid.NewGuid();
                // The GUID fg names the temporary file and, in the default branch below, also keys
                // the stored bytes, so the reference sent to the client matches the file.
                string fn = Path.Combine((string)bl.DownloadFolder(), fg.ToString() + ".pdf");
                var pdfh = bl.ErzeugeAusgabePDFButton(fi, fn);
                // A non-null result means bl returned entries instead of a file; each one is
                // wrapped in an Ei with a null second argument and appended to ret.R.
                if (pdfh != null)
                {
                    foreach (var ef in pdfh) ret.R.Add(new Ei(ef, null));
                }
                else
                {
                    if (File.Exists(fn))
                    {
                        byte[] fc = File.ReadAllBytes(fn);
                        // Storage target in order of priority: the store's pending printData id,
                        // then a "tec_print" GUID on the field, then a new download reference
                        // returned through ret._j.
                        if (st.printData != null)
                        {
                            helper.insertFO(st.printData.DBid, new TimeSpan(0, 30, 0), bl.ZielPdfDateiname, fc);
                            st.printData.waiter.Set();
                        }
                        else if (fi.DatenPaare != null && fi.DatenPaare.Any(x => x.Schluessel == "tec_print"))
                        {
                            Guid fp = Guid.Empty;
                            // When the tec_print value does not parse as a GUID, nothing is
                            // stored, but the file is still deleted below.
                            if(Guid.TryParse(fi.DatenPaare.First(x=>x.Schluessel == "tec_print").Wert,out fp))
                                    helper.insertFO(fp, new TimeSpan(0, 30, 0), bl.ZielPdfDateiname, fc);
                        }
                        else
                        {
                            helper.insertFO(fg, new TimeSpan(0, 30, 0), bl.ZielPdfDateiname, fc);
                            // "pP:" carries the key for fetching the stored PDF, and "pPN:"
                            // carries a caption built from the field's key.
                            ret._j.Add("pP:" + fg.ToString());
                            ret._j.Add("pPN:Info zu " + fi.Schluessel);
                        }
                        // The file is deleted only after its bytes have been read; if the file is
                        // missing, only a message is added to st.msgs.
                        File.Delete(fn);
                    }
                    else
                    {
                        st.msgs.Add("Die PDF-Datei zur Infoanforderung " + fi.Schluessel + " konnte nicht gefunden werden");
                    }
                }
                // Reached from every branch, so the waiter is also signalled when bl returned
                // entries or the file was missing.
                if (st.printData != null)
                {
                    st.printData.waiter.Set();
                }
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371,
                    "D.a", "a_PDFbutton:" + (DateTime.Now - d1).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
            }
        }
        private static EiM a_GetEFI(EiM dt, dynamic bl, Guid sid)
        {
            DateTime d1 = DateTime.Now;
            Store st = StoreContainer.get(sid);
            string TN = TabFromDandP(dt.bt, st, true, dt.ta, false);
            EiM eim = new EiM(helper.GetTab(TN, bl, false));
            hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371,
                    "D.a", "GetTabErfassungsfeld[1]{" + (dt != null && dt.bt != null ? dt.bt : "<null>") + "}{" + TN + "}:" + (DateTime.Now - d1).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
            // Only a Shit entry keyed "Allgemein" is saved; any other result is returned
            // unchanged.
            if (eim.Shit != null && eim.Shit.Schluessel == "Allgemein")
            {
                if (StoreContainer.get(sid) != null)
                {
                    st.aD = eim.Shit;
                    DataContractJsonSerializer N = new DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo));
                    using (MemoryStream m = new MemoryStream())
                    {
                        N.WriteObject(m, st.aD);
                        m.Flush();
                        OptionData od = st.oD;
                        // GetBuffer can include unused capacity, so the encoding is limited to
                        // m.Length bytes; the JSON is stored under the key st.bl.
                        od.VE[st.bl] = Convert.ToBase64String(m.GetBuffer(), 0, (int)m.Length);
                        st.oD = od;
                    }
                }
            }
            return eim;
        }
    }
}
