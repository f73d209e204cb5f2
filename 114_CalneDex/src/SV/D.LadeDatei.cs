/*
 * Loads a saved offer into a per-session store and returns the resulting navigation state. A
 * module name from the request is first normalised and looked up in blInfo to find the
 * business-logic key. A store is then created, or an existing one reset, and filled with the data.
 * The file content is opened through the dynamic business-logic object. Access is checked against
 * the user's navigation nodes, and a ticket token is registered. Every failure path returns early
 * with a message in ms. Otherwise navigation runs and an intro is attached. Two helpers read
 * streams into UTF-8 text or bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Text;
using System.Web;
using CalneDex.SV.h;
using Microsoft.Win32.SafeHandles;
using System.Security.Cryptography.X509Certificates;
using System.CodeDom;
using Control = System.Web.UI.Control;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml.XPath;
using Microsoft.CSharp.RuntimeBinder;

namespace CalneDex.SV
{
    public partial class D : ID
    {
        #region LadeDatei

        /// <summary>
        /// An empty or whitespace i starts a fresh session id, while non-GUID text makes the Guid
        /// constructor throw a FormatException.
        /// </summary>
        private EiM LadeDatei(string i, Dictionary<string, string> ob)
        {
            var sid = Guid.NewGuid();
            if (!String.IsNullOrWhiteSpace(i)) { sid = new Guid(i); }

            EiM ret = new EiM { sid = sid.ToString()};

            string dataType = "";
            string dataObject = "";

            if (ob != null)
            {
                if (ob.ContainsKey("DataType"))
                {
                    dataType = ob["DataType"];

                    // Older module names are mapped to current ones before lookup; for example
                    // "SL_Maja" becomes "SL_BieneMajaNeu", and any name containing
                    // "SL_Bestandsaktion" other than "SL_Bestandsaktion_Neu" itself collapses to
                    // that name.
                    if (dataType == "SL_bAV_Direktversicherung") { dataType = "SL_bAVDirekt"; }
                    else if (dataType == "SL_VollZusatz") { dataType = "SL_KVZusatz"; }
                    else if (dataType == "SL_Maja") { dataType = "SL_BieneMajaNeu"; }
                    else if (dataType == "SL_DreadDisease") { dataType = "SL_SchwereErkrankung"; }
                    else if (dataType != "SL_Bestandsaktion_Neu" && dataType.Contains("SL_Bestandsaktion")) { dataType = "SL_Bestandsaktion_Neu"; }
                    else if (dataType == "SL_AnalyseNeu") { dataType = "SL_VersCheck";}
                    else if (dataType == "SL_bAVGruppenangebot") { dataType = "SL_bAVGruppenangebot_Neu";}

                    // Matching ignores case and skips "PO" entries, and SingleOrDefault throws if
                    // two entries remain. With no match, ret.bt stays null and the message set
                    // here later forces the early return.
                    blKey blKey = blInfo.SingleOrDefault(x => x.slName.Equals(dataType, StringComparison.CurrentCultureIgnoreCase) && x.hereName != "PO");
                    if (blKey!=null) { ret.bt = blKey.hereName; }
                    else { ret.ms = "Das Modul <" + dataType + "> wird derzeit noch nicht unterstüzt"; }
                }

                if (ob.ContainsKey(@"dataObject"))
                {
                    dataObject = ob["dataObject"];
                }
            }

            var store = StoreContainer.get(sid);
            if (store == null)
            {
                store = new Store {bl = ret.bt, data = dataObject};
            }
            else
            {
                // A reused store is cleared first; a request without DataType leaves bl empty
                // rather than keeping the old module.
                store.clearBLandWFdata(false);
                if (!String.IsNullOrWhiteSpace(ret.bt)) { store.bl = ret.bt; }	else { store.bl = ""; }
                store.data = dataObject;
            }
            dynamic data = BLfromD(ret.bt, store, true, true);

            if (!String.IsNullOrWhiteSpace(store.data))
            {
                using (var strdata = new MemoryStream(Encoding.UTF8.GetBytes(store.data)))
                {
                    // The file content is only opened when dataObject is not blank, and it is
                    // passed to AngebotOeffnen as a UTF-8 stream.
                    data.AngebotOeffnen(strdata);
                }

                store.storeBL(data, ret.bt);

                store.setDealerAndAllgInBL(data); // sollte der Makler geändert wurden, dann das data.allg aktualisieren
            }

            ret.ta = store.StartTab;
            store.ta = ret.ta;

            if (StoreContainer.ContainsKey(sid))
            {
                Store tmp = StoreContainer.get(sid);
                // This runs before StoreContainer.set replaces the entry, so the database id and
                // key of the currently registered store carry over.
                store.initDB(tmp.DB_Id,tmp.DB_Key);
            }

            StoreContainer.set(sid, store);

            var nodes = getNaviNodes(_NaviData.nodes, getRechte(store), store);

            // Unlike the earlier lookup, this one does not exclude "PO". The module's clearName
            // must appear as a navigation node title permitted by getRechte, otherwise the store
            // is emptied.
            blKey produktModul = blInfo.FirstOrDefault(x => x.slName.Equals(dataType, StringComparison.CurrentCultureIgnoreCase));
            if (produktModul != null && !((nodes as List<dynamic>).Any(y => (y.title == produktModul.clearName))) )
            {
                store.clearBLandWFdata(false);
                store.bl = null;
                store.data = null;
                ret.ms = "Sie sind für das Produkt '" + produktModul.clearName + "' nicht berechtigt.";
                ret.bt = null;
            }
            else if (ob==null)
            {
                store.clearBLandWFdata(false);
                store.bl = null;
                store.data = null;
                ret.ms = "Die Datei konnte nicht geladen werden.";
                ret.bt = null;
            }

            // A new ticket is generated and registered even when a message leads to the early
            // return.
            ret.tic = Guid.NewGuid().ToString();
            ret.S = 0;
            StoreContainer.tokenInsert(new Guid(ret.tic));

            if (!String.IsNullOrWhiteSpace(ret.ms))
            {
                return ret;
            }

            EiM navi = a(ret);

            navigate(ret, navi, true, store);

            navi.au = getIntro(ret.bt, store);
            if (navi.au != null) { navi._j.Add("auInt"); }

            // The business-logic object is released only on the success path, after navigation and
            // the intro lookup.
            store.releaseOBL();

            return navi;
        }
        #endregion


        /// <summary>
        /// Reads single bytes until ReadByte returns -1, so the stream is consumed to its end.
        /// </summary>
        private string GetString(Stream s)
        {
            List<byte> bytes = new List<byte>();
            int c;
            while ((c = s.ReadByte()) != -1) bytes.Add((byte)c);
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        private List<byte> GetByteArray(Stream s)
        {
            List<byte> bytes = new List<byte>();
            int c;
            while ((c = s.ReadByte()) != -1) bytes.Add((byte)c);
            
            try
            {
                // If the content is valid Base64 text, the decoded bytes replace it; for example
                // the bytes of "QUJD" become the three bytes of "ABC". Invalid Base64 leaves the
                // raw bytes unchanged.
                bytes = Convert.FromBase64String(Encoding.UTF8.GetString(bytes.ToArray())).ToList();
            }
            catch
            {
                
            }
            return bytes;
        }
    }
}
