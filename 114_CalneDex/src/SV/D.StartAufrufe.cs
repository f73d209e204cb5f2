/*
 * Starts or resumes a session from data a client sends: a compressed, serialized string dictionary
 * naming a module and its data, an uploaded file, or a PDF that carries that dictionary as an
 * embedded file. The public methods turn i into a session Guid (a fresh one when i is blank), look
 * up the Store that StoreContainer keeps under it, and build the EiM reply through init and
 * navigate. m tries gzip, then plain serialization, then PDF. An encrypted PDF is kept in the
 * store's ba field so that pwd can reopen it with a password, and both methods then finish in
 * LadeDatei.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalneDex.CYVELIA;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using SYRIVO.Net.DM.Schnittstelle;
using CalneDex.SV.h;
using iTextSharp.text.pdf;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using SYRIVO.Net.DM;
using System.Runtime.Serialization;
using System.ServiceModel.Activation;
using System.Dynamic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;


namespace CalneDex.SV
{
    public partial class D : ID
    {
        public EiM l(string i, string s)
        {
            // This runs before the payload is decoded, with the raw session string.
            CompressResponseStream(i);
            byte[] compressed = Convert.FromBase64String(s);
            byte[] bytes;
            #region Bad Call by Partner including next line
            try
            {
                // The base64-decoded bytes are read as UTF-8 text and base64-decoded a second
                // time. If that second decode throws, the once-decoded bytes are used, so payloads
                // encoded once or twice both reach the gzip reader.
                bytes = Convert.FromBase64String(Encoding.UTF8.GetString(compressed));
            }
            catch (Exception)
            {
                bytes = compressed;
            }
            #endregion
            GZipInputStream gzi = new GZipInputStream(new MemoryStream(bytes));
            Dictionary<string, string> dictionary = new DataContractSerializer(typeof(Dictionary<string, string>)).ReadObject(gzi) as Dictionary<string, string>;
            Guid sid = Guid.NewGuid();
            // new Guid throws a FormatException when i is not blank and not a Guid string.
            if (!string.IsNullOrWhiteSpace(i))
                sid = new Guid(i);
            EiM retVal = new EiM { sid = sid.ToString() };
            string dt = "";
            if (dictionary.ContainsKey("DataType"))
            {
                dt = dictionary["DataType"];
                // The module is matched on slName without regard to case, skipping entries whose
                // hereName is "PO". With no match, bt stays empty and ms carries the
                // unknown-module text that causes the early return further down.
                blKey DatenModul = blInfo.FirstOrDefault(x => x.slName.Equals(dt, StringComparison.CurrentCultureIgnoreCase) && x.hereName != "PO");
                if (DatenModul != null) retVal.bt = DatenModul.hereName; else retVal.ms = "Das Modul -" + dt + "- ist unbekannt";
            }
            string dataObject = "";
            // The data object is taken only when a module was resolved, so an unknown DataType
            // starts with empty data.
            if (dictionary.ContainsKey("dataObject") && !string.IsNullOrWhiteSpace(retVal.bt))
            {
                dataObject = dictionary["dataObject"];
            }
            Store s4r = StoreContainer.get(sid);
            if (s4r == null)
                s4r = new Store { bl = retVal.bt, data = dataObject };
            else
            {
                // A reused store loses its earlier BL and workflow data before it takes the new
                // module name, or an empty one, and the new data.
                s4r.clearBLandWFdata(false);
                if (!string.IsNullOrWhiteSpace(retVal.bt))
                    s4r.bl = retVal.bt;
                else
                    s4r.bl = "";
                s4r.data = dataObject;
            }
            // The BL object is built first, then filled from the stored data, then given dealer
            // and general data, then stored. The start tab is read only after this.
            var OBL = BLfromD(retVal.bt, s4r,true,true);
            Store.deseralize(OBL, s4r.data);
            s4r.setDealerAndAllgInBL(OBL);
            s4r.storeBL(OBL, retVal.bt); //WICHTIG für den Start
            #region Neu 16.2.18 bevor navigate beschickt wird
            retVal.ta = s4r.StartTab; s4r.ta = retVal.ta;
            // When a store is already registered under sid, its DB_Id and DB_Key are copied into
            // s4r before s4r is set in its place.
            if (StoreContainer.ContainsKey(sid))
            {
                Store s4rLast = StoreContainer.get(sid);
                s4r.initDB(s4rLast.DB_Id, s4rLast.DB_Key);
            }
            StoreContainer.set(sid, s4r);
            #endregion
            dynamic nodes = getNaviNodes(_NaviData.nodes, getRechte(s4r), s4r);
            // The lookup is repeated without the "PO" exclusion. If that module's clearName is not
            // the title of any navigation node allowed by the session's rights, the session's
            // module and data are dropped and a permission message is returned.
            blKey produktModul = blInfo.FirstOrDefault(x => x.slName.Equals(dt, StringComparison.CurrentCultureIgnoreCase));
            if (produktModul != null && !(nodes as List<dynamic>).Any(y => y.title == produktModul.clearName))
            {
                s4r.clearBLandWFdata(false);
                s4r.bl = null; s4r.data = null;
                retVal.ms = "Sie sind für das Produkt '" + produktModul.clearName + "' nicht berechtigt.";
                retVal.bt = null;
            }
            // A ticket is issued and registered even on the error path, before the early return.
            retVal.tic = Guid.NewGuid().ToString();
            retVal.S = 0;
            StoreContainer.tokenInsert(new Guid(retVal.tic));
            // Error replies go back as the bare retVal, with no init or navigate.
            if (!string.IsNullOrWhiteSpace(retVal.ms))
                return retVal;
            EiM retVal2 = init(retVal);
            // When getIntro yields content, "auInt" is added to _j alongside it.
            navigate(retVal, retVal2, true, s4r); retVal2.au = getIntro(retVal.bt, s4r); if (retVal2.au != null) retVal2._j.Add("auInt");
            return retVal2;
        }

        public EiM f(string i, string j, string blID, Stream s)
        {
            // The uploaded stream is held as base64 text, both for DateiHochladen and for the
            // tec_Datei entry added below.
            string content = Convert.ToBase64String(GetByteArray(s).ToArray());
            Guid sid = Guid.NewGuid();
            if (!string.IsNullOrWhiteSpace(i))
                sid = new Guid(i);
            Store s4r = StoreContainer.get(sid);
            // Unlike l, uploads need an existing session.
            if (s4r == null)
                throw new Exception("Fehler in f(string i, string j, Stream s): Store nicht gefunden.");
            // Wait4OBL and releaseOBL bracket every use of s4r.OBL. The finally block releases it
            // even when DateiHochladen or building the tab throws.
            s4r.Wait4OBL();
            EiM retVal;
            try
            {
                string errDat = "";
                if (!string.IsNullOrWhiteSpace(j))
                {
                    // j is decoded with the system default encoding for errDat, while the
                    // still-encoded j becomes tec_Dateiname below.
                    byte[] data = Convert.FromBase64String(j);
                    errDat = Encoding.Default.GetString(data);
                }
                s4r.OBL.DateiHochladen(content, errDat, blID);
                #region Changed ab 23.1.18 wegen "zeige aktuell" -- s4r.ta ersetzt durch "true"
                retVal = new EiM(s4r.OBL.GetTabErfassungsfeld(TabFromDandP(s4r.bl, s4r, true, s4r.ta, false), false));
                #endregion
            }
            finally
            {
                s4r.releaseOBL();
            }
            // The field for the upload is the one with an "ID" data pair equal to blID. If there
            // is none, the first field of type Datei_1 in the flattened list is used.
            BT_ErfassungsfeldInfo pass = retVal.Shit.getFlatListOfShit().FirstOrDefault(x => x.DatenPaare.Any(y => y.Schluessel == "ID" && y.Wert == blID));
            if (pass == null)
            {
                pass = retVal.Shit.getFlatListOfShit().FirstOrDefault(x => x.Typ.HasValue && x.Typ.Value == BT_Typ.Datei_1);
            }
            if (pass != null)
            {
                // Existing flags are kept and NurAnzeige is OR-ed in, so the field is shown
                // read-only after the upload.
                pass.Kennzeichen = pass.Kennzeichen.HasValue ? pass.Kennzeichen | BT_Kennzeichen.NurAnzeige : BT_Kennzeichen.NurAnzeige;
                // Old file entries are removed first, so repeated uploads to one field leave a
                // single tec_Datei and tec_Dateiname pair.
                pass.DatenPaare.RemoveAll(dp => dp.Schluessel == "tec_Datei" || dp.Schluessel == "tec_Dateiname");
                pass.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_Datei", content));
                pass.DatenPaare.Add(new BT_AuswahlEintrag<string>("tec_Dateiname", j));
            }
            retVal.sid = sid.ToString();
            retVal.bt = s4r.bl;
            retVal.ta = s4r.ta;
            retVal.tic = Guid.NewGuid().ToString();
            retVal.S = 0;
            StoreContainer.tokenInsert(new Guid(retVal.tic));
            EiM retVal2 = init(retVal);
            navigate(retVal, retVal2, true, s4r);
            return retVal2;
        }

        public EiM pwd(string i, string pwdBase64)
        {
            #region Init EiM
            Guid sid = Guid.NewGuid();
            if (!string.IsNullOrWhiteSpace(i))
                sid = new Guid(i);
            Store s4r = StoreContainer.get(sid);
            EiM retVal = new EiM { sid = sid.ToString() };
            EiM retVal2 = init(retVal);
            // The reply carries the raw i, which is empty when i was blank, although sid holds a
            // new Guid then.
            retVal2.sid = i;
            // "fs" is returned when there is no session, the session has no data, or no encrypted
            // PDF is waiting in ba.
            if (s4r == null || s4r.data == null || s4r.ba == null)
            {
                retVal2.Mldng = "fs";
                return retVal2;
            }
            #endregion
            //Okay now Test the Pwd
            if (string.IsNullOrWhiteSpace(pwdBase64))
            {
                retVal2.Mldng = "fp"; //fp == Falsches Passwort
                return retVal2;
            }
            byte[] pwd = Convert.FromBase64String(pwdBase64);
            #region PdfReader Create
            var c = s4r.ba;
            // ba is cleared before the password is tried, so each PDF gets one attempt. After an
            // "fp" reply, the next pwd call finds ba null and returns "fs", and the file must be
            // sent through m again.
            s4r.ba = null;
            PdfReader reader = null;
            try
            {
                reader = new PdfReader(c.ToArray(), pwd);
            }
            catch (Exception e)
            {
                // Any other exception leaves reader null and leads to "fs" below.
                if (e.Message.Contains("Bad user password"))
                {
                    retVal2.Mldng = "fp"; //fp == Falsches Passwort
                    return retVal2;
                }
            }
            if (reader == null)
            {
                retVal2.Mldng = "fs";
                return retVal2;
            }
            #endregion
            Dictionary<string, string> ob = null;
            ob = OeffnePDF(ob, reader);
            if (reader == null)
            {
                retVal2.Mldng = "fs";
                return retVal2;
            }
            #region Mach weiter wie bei m.
            // ob is still null here when the PDF has no embedded file that can be read.
            return LadeDatei(i, ob);
            #endregion
        }

        public EiM m(string i, Stream s)
        {
            // The whole body is buffered so that it can be parsed up to three times, once per
            // format.
            List<byte> inputPreservedForErrorHandling = GetByteArray(s);
            Dictionary<string, string> ob = null;
            using (MemoryStream ms = new MemoryStream(inputPreservedForErrorHandling.ToArray()))
            {
                GZipInputStream gzi = new GZipInputStream(ms);
                DataContractSerializer DcS = new DataContractSerializer(typeof(Dictionary<string, string>));
                try
                {
                    // Failures are swallowed: a null ob only sends the bytes on to the next
                    // format.
                    ob = DcS.ReadObject(gzi) as Dictionary<string, string>;
                }
                catch (Exception)
                {
                }
            }
            if (ob == null)
            {
                //or maybe not gzip!
                using (MemoryStream ms = new MemoryStream(inputPreservedForErrorHandling.ToArray()))
                {
                    DataContractSerializer DcS = new DataContractSerializer(typeof(Dictionary<string, string>));
                    try
                    {
                        ob = DcS.ReadObject(ms) as Dictionary<string, string>;
                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            if (ob == null)
            {
                //bad gzip => try pdf
                PdfReader reader = null;
                try
                {
                    // The first try opens the PDF without a password. Encrypted and damaged files
                    // are told apart by the exception message.
                    reader = new PdfReader(inputPreservedForErrorHandling.ToArray());
                }
                catch (Exception e)
                {
                    if (e.Message.Contains("Bad user password"))
                    {
                        #region Die selbe Init-Sequenz wie bei pwd
                        // The encrypted bytes are kept in ba under the session, and the reply's
                        // Mldng "pwd" asks the client to send a password to pwd with this sid.
                        Guid sid = Guid.NewGuid();
                        if (!string.IsNullOrWhiteSpace(i))
                            sid = new Guid(i);
                        EiM retVal = new EiM { sid = sid.ToString() };
                        Store s4r = StoreContainer.get(sid);
                        if (s4r == null)
                            s4r = new Store { bl = retVal.bt };
                        else
                        {
                            s4r.clearBLandWFdata(false);
                        }
                        s4r.ba = inputPreservedForErrorHandling;
                        #region Neu 16.2.18 bevor navigate beschickt wird
                        if (StoreContainer.ContainsKey(sid))
                        {
                            Store s4rLast = StoreContainer.get(sid);
                            s4r.initDB(s4rLast.DB_Id, s4rLast.DB_Key);
                        }
                        StoreContainer.set(sid, s4r);
                        #endregion
                        EiM retVal2 = init(retVal);
                        retVal2.Mldng = "pwd";//Der Mechanismus mit 'pwd' wird verwendet um die Pwd-Eingabe anzufordern
                        retVal2.sid = sid.ToString();
                        return retVal2;
                        #endregion
                    }
                    else if (e.Message.Contains("Rebuild failed: trailer not found.")
                                                  || e.Message.Contains("PDF startxref not found.")
                                                  )
                    {
                        //um defekte PDF zu kapseln
                        #region Die selbe Init-Sequenz wie bei pwd
                        Guid sid = Guid.NewGuid();
                        // A damaged PDF gets Mldng "def" and leaves the store untouched.
                        if (!string.IsNullOrWhiteSpace(i))
                            sid = new Guid(i);
                        EiM retVal = new EiM { sid = sid.ToString() };
                        EiM retVal2 = init(retVal);
                        retVal2.Mldng = "def";
                        // As in pwd, the reply carries the raw i rather than the Guid.
                        retVal2.sid = i;
                        return retVal2;
                        #endregion
                    }
                    else
                        throw e;
                }
                // reader is non-null here, because the only way past the catch is a successful
                // constructor.
                ob = OeffnePDF(ob, reader);
            }
            return LadeDatei(i, ob);
        }

        #region OpenPDF
        /// <summary>
        /// Follows the catalog's Names and EmbeddedFiles entries. For each key it takes the
        /// dictionary at index 1 of that key's array and reads every stream listed under its EF
        /// dictionary as a gzipped, serialized string dictionary. It returns the passed ob
        /// unchanged when none is found.
        /// </summary>
        private Dictionary<string, string> OeffnePDF(Dictionary<string, string> ob, PdfReader reader)
        {
            PdfDictionary Names = reader.Catalog.GetAsDict(PdfName.Names);
            if (Names != null)
            {
                PdfDictionary EmbeddedFiles = Names.GetAsDict(PdfName.Embeddedfiles);
                if (EmbeddedFiles != null)
                {
                    IEnumerator it = EmbeddedFiles.Keys.GetEnumerator();
                    while (it.MoveNext())
                    {
                        PdfDictionary fileDict = EmbeddedFiles.GetAsArray(it.Current as PdfName).GetAsDict(1);
                        PdfDictionary refs = fileDict.GetAsDict(PdfName.EF);
                        // Each break ends only this inner loop after the first non-null stream,
                        // whether it parsed or not. The outer loop goes on, so with two readable
                        // embedded files, the later one replaces ob.
                        foreach (PdfName ky in refs.Keys)
                        {
                            PrStream stream = (PrStream)PdfReader.GetPdfObject(refs.GetAsIndirectObject(ky));
                            if (stream != null)
                            {
                                byte[] b = PdfReader.GetStreamBytes(stream);
                                using (MemoryStream ms = new MemoryStream(b))
                                {
                                    GZipInputStream gzi = new GZipInputStream(ms);
                                    DataContractSerializer DcS = new DataContractSerializer(typeof(Dictionary<string, string>));
                                    try
                                    {
                                        // A failed parse leaves ob as it was, so an unreadable
                                        // attachment does not erase a dictionary read from an
                                        // earlier one.
                                        ob = DcS.ReadObject(gzi) as Dictionary<string, string>;
                                        break; //weil's sonst Exception in Formular.load gibt
                                    }
                                    catch (Exception)
                                    {
                                        break; //weil's sonst Exception in Formular.load gibt
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ob;
        }
        #endregion
    }
}
