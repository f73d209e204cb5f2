/*
 * Handles one request of the operation a on the partial class D. It checks the incoming ticket,
 * finds or creates the per-session Store in StoreContainer keyed by the sid GUID, and branches on
 * the flags in dt.j and on dt.bt to load, reuse or create the object held in o. It then builds the
 * EiM reply through a fixed sequence of helpers: page check, field info, calculation, buttons and
 * navigation. After that it saves o back into the store and registers a fresh ticket. Exceptions
 * become a generic reply flagged fatal, and the finally block releases the store's OBL and copies
 * queued store messages into the reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.IO;
using System.Web;
using System.Reflection;
using SYRIVO.Net;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Diagnostics;
using System.Management;
using System.Dynamic;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using System.Security.Cryptography;
using CalneDex.SV.h;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D : CalneDex.SV.ID
    {
        /// <summary>
        /// Builds the reply for one request. The early PI and EA returns still pass through the
        /// finally block, but they skip the closing aEND log at the end.
        /// </summary>
        public CalneDex.SV.h.EiM a(CalneDex.SV.h.EiM dt)
        {
            // Passes the sid only when dt is present; the second argument is null on this call.
            CompressResponseStream(dt != null ? dt.sid : null, null);
            // Start time for the timing logs below; each one reports milliseconds elapsed since
            // this point, so this first log shows almost nothing.
            DateTime tsStart = DateTime.Now;
            hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "aSTART(since start):" + (DateTime.Now - tsStart).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
            // Declared dynamic, so members such as XmlLesen, XmlPartnerLesen and
            // SetzeKundeAusGeschaeftsvorgang are bound at run time; it stays null until a branch
            // below loads, reuses or creates it.
            dynamic o = null;
            // Stays Guid.Empty until a sid is parsed or a new GUID is generated; the catch block
            // fills cs, bt and ta from the store only when it is no longer empty.
            Guid storeID = Guid.Empty;
            CalneDex.SV.h.EiM ret = null;
            // Set only by a_WerteUpdate and kept at method scope, so the normal path and the catch
            // block can both hand it back through remshit2Q and later steps can choose between the
            // empty-list and flattened-list calculations.
            BT_ErfassungsfeldInfo shit = null;

            try
            {
                // Touches the store's ts before the ticket check, so even a request whose ticket
                // is rejected refreshes an existing session store.
                if (!string.IsNullOrWhiteSpace(dt.sid) && dt.sid != Guid.Empty.ToString())
                {
                    CalneDex.SV.h.Store store = CalneDex.SV.h.StoreContainer.get(new Guid(dt.sid));
                    if (store != null)
                        store.ts = DateTime.Now;
                }

                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "a[1]SessionGet(since start):" + (DateTime.Now - tsStart).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : ""); 
            
            // Only a tic that parses as a GUID and passes tokenCheck enters the main path. A
            // missing or rejected tic falls to the else branch, and a tic that is not a GUID makes
            // Guid.Parse throw into the fatal reply.
            if (dt.tic != null && CalneDex.SV.h.StoreContainer.tokenCheck(Guid.Parse(dt.tic)) == true)   //damit keine fremden versuchen einzusteigen
            {
                // A non-empty sid must parse as a GUID here; otherwise new Guid throws and the
                // catch builds the fatal reply.
                if (!string.IsNullOrWhiteSpace(dt.sid))                     //evtl darf kein store existieren!
                    storeID = new Guid(dt.sid);

                // Flags are tested in this order, so a request carrying both PI and EA is handled
                // as a ping only.
                if (dt.j.Contains("PI"))
                {
                    // Returns at once; the finally block still runs but skips store release and
                    // message collection because j contains PI.
                    ret = a_PingRefresh(dt);
                    return ret;
                }
                else if (dt.j.Contains("EA"))
                {
                    // Also returns early, but unlike the ping, the finally block releases the
                    // store's OBL and collects its messages.
                    ret = a_NewBLandWF(dt, storeID);
                    return ret;
                }
                else
                {
                    // Records whether user and general data must be applied to o.
                    // a_VoreinstellungenLoeschen, session reuse and a_newBL can each turn it on,
                    // and it later drives the KD customer load and a_introString.
                    bool setUserDataNN = false;
                    
                    if (dt.j.Contains("EB") || dt.j.Contains("EV"))
                    {
                        setUserDataNN = a_VoreinstellungenLoeschen(dt, storeID, setUserDataNN);
                    }

                    // With cn but without KD, an existing store has its BL and workflow data
                    // cleared and KundenDatenJN set to false, all under a lock on the store
                    // object; any exception from the clearing is swallowed.
                    if (dt.j.Contains("cn") && !dt.j.Contains("KD") && storeID != Guid.Empty && CalneDex.SV.h.StoreContainer.ContainsKey(storeID) == true)
                    {
                        CalneDex.SV.h.Store store = CalneDex.SV.h.StoreContainer.get(storeID);
                        lock (store)
                        {
                            try
                            {
                                store.clearBLandWFdata(true);
                                store.paras["KundenDatenJN"] = "false";
                            }
                            catch
                            {
                            }
                        }
                    }

                    // A request without a sid gets a new GUID, and the next step registers an
                    // empty Store for it, so later steps can fetch the store by storeID.
                    if (storeID == Guid.Empty)  //WEB#AccertSignOn
                        storeID = Guid.NewGuid();


                    if (!CalneDex.SV.h.StoreContainer.ContainsKey(storeID))   //eingabeTab wird im neuen BL gesetzt, Aktionstab wird gerufen, BL wird übergeben
                    {
                        CalneDex.SV.h.StoreContainer.set(storeID, new CalneDex.SV.h.Store());
                    }

                    // With S above -1 (for example 0), a_WerteUpdate applies the submitted values
                    // and may replace both o and storeID through ref. With -1 or less, the object
                    // is rebuilt for bt instead.
                    if (dt.S > -1)
                    {
                        shit = a_WerteUpdate(dt, tsStart, ref o, ref storeID);

                        hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", "BigLOCK End(since start):" + (DateTime.Now - tsStart).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.info), dt != null && dt.sid != null ? dt.sid : "");
                    }
                    else
                    {
                        CalneDex.SV.h.Store store = CalneDex.SV.h.StoreContainer.get(storeID);
                        // For PO, AB and FA the new object is filled from an XML resource embedded
                        // in this assembly. For any other bt, o stays null here, so nothing is
                        // stored.
                        if (dt.bt == "PO")
                        {
                            o = BLfromD(dt.bt, store, true, true);

                            Stream PObytes = System.Reflection.Assembly.GetExecutingAssembly()
                            .GetManifestResourceStream("CalneDex.a.PO.xml");
                            o.XmlLesen(PObytes);
                            PObytes.Close();
                        }
                        else if (dt.bt == "AB")
                        {
                            o = BLfromD(dt.bt, store, true, true);

                            Stream DAbytes = System.Reflection.Assembly.GetExecutingAssembly()
                            .GetManifestResourceStream("CalneDex.a.AB.xml");
                            o.XmlLesen(DAbytes);
                            DAbytes.Close();
                        }
                        else if (dt.bt == "FA")
                        {
                            o = BLfromD(dt.bt, store, true, true);

                            Stream FAbytes = System.Reflection.Assembly.GetExecutingAssembly()
                            .GetManifestResourceStream("CalneDex.a.Muster_FA.xml");
                            // FA reads the partner data with XmlPartnerLesen and an empty second
                            // argument instead of XmlLesen.
                            o.XmlPartnerLesen(FAbytes, "");
                            FAbytes.Close();
                        }

                        // Clears aD and moves the store back to its StartTab, copying that tab
                        // into dt.ta so the later page check and reply work from the start tab.
                        store.aD = null;
                        if (o != null)
                        {
                            store.storeBL(o, dt.bt);
                        }
                        store.ta = store.StartTab;
                        dt.ta = store.ta;
                    }

                    if (dt.sid == null) //neue session, neuer store
                    {
                        DateTime tsI = DateTime.Now;
                        // The myCUID header is only used when it contains ||. Example: "abcdeX||Y"
                        // splits into "abcdeX" and "Y", and initDB receives "X" and "Y" because
                        // the first five characters of the first part are dropped. A first part
                        // shorter than five characters, or a missing second part, throws into the
                        // catch.
                        string cuid = System.ServiceModel.Web.WebOperationContext.Current.IncomingRequest.Headers["myCUID"];
                        if (!string.IsNullOrWhiteSpace(cuid) && cuid.Contains("||"))
                        {
                            string[] spl = cuid.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                            CalneDex.SV.h.StoreContainer.get(storeID).initDB(spl[0].Substring(5), spl[1]);
                        }
                        hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "sidEmpty:" + (DateTime.Now - tsI).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
                    }

                    if (dt.sid != null && CalneDex.SV.h.StoreContainer.ContainsKey(storeID))
                    {
                        DateTime tsZ = DateTime.Now;
                        Store store = CalneDex.SV.h.StoreContainer.get(storeID);


                        // Reuses the store's OBL only when nothing has built o yet and the stored
                        // bl matches the requested bt. Reuse sets setUserDataNN, and when useDB is
                        // on and the store's DB_Id differs from the fixed GUID, a START event for
                        // bt is inserted.
                        if (o == null && store.bl == dt.bt)
                        {
                            o = store.OBL;
                            setUserDataNN = true;
                            if (store.DB_Id != "7d8da594-70eb-4407-a3f9-43c9d9b60c2e" && CalneDex.SV.h.helper.useDB == true)
                            {
                                CalneDex.SV.h.helper.doDB(x => { x.insert_T_Sta_Events("START", dt.bt); }, true);
                            }
                        }
                        hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "newBLfromSess:" + (DateTime.Now - tsZ).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : ""); 
                    }

                    // Last fallback: when neither the update, the resource load nor session reuse
                    // produced o, a_newBL creates it and returns its own start time through tsB
                    // for the log.
                    if (o == null)   // init Haupttabelle nachdem o.bt==null festgestellt wurde  (rein weil a_HandleButton_RufeTab immer rein soll, muss im DevMode[CID][Code]^*gehen )
                    {
                        DateTime tsB;
                        a_newBL(dt, out o, storeID, out setUserDataNN, out tsB);
                        hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "InitBL:" + (DateTime.Now - tsB).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : ""); 
                    }
                        

                    // With KD, o is rebuilt from scratch via BLfromD and gets dealer and general
                    // data. The customer is then taken from the Base64 text in
                    // paras["KundenDaten"], decoded into a BT_Geschaeftsvorgang; without that key,
                    // only dealer and general data are applied.
                    if (setUserDataNN && dt.j.Contains("KD"))    //Kundendaten einholen und in OBL setzen
                    {
                        Store store = StoreContainer.get(storeID);

                        o = BLfromD(dt.bt, store, true, true);

                        store.setDealerAndAllgInBL(o);

                        if (store.paras.ContainsKey("KundenDaten"))
                        {
                            using (MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(store.paras["KundenDaten"])))
                            {
                                BT_Geschaeftsvorgang tmpGV = BT_Geschaeftsvorgang.LadeGeschaeftsvorgang(ms);

                                o.SetzeKundeAusGeschaeftsvorgang(tmpGV);
                            }
                        }

                        store.storeBL(o, dt.bt);  //speichert sofort mit daten vom Nutzer -> tec_prechecks bringen sonst keine Vorbelegung mehr
                    }
                    // Reached by every request on this path, whether or not values were updated;
                    // shit may be null here.
                    a_HandleButton_RufeTab(dt, storeID, shit);

                    if (dt.sid != null && CalneDex.SV.h.StoreContainer.ContainsKey(storeID))
                    {
                        Store store = CalneDex.SV.h.StoreContainer.get(storeID);

                        // The page check runs only for the BL already held in the store, and only
                        // when moving forward or sneaking. Example: store.ta 2 and dt.ta 3 runs
                        // it; dt.ta 2 skips it unless j contains sneak.
                        if (store.bl == dt.bt && (store.ta < dt.ta || dt.j.Contains("sneak")))   //vorher wäre ein a_SeitenPrüfung mit dem store.ta erfolgt 
                        {
                            ret = a_SeitenPrüfung(dt, o, ret, shit, store);
                        }
                    }
                    
                    // A non-null ret here is the reply produced by a_SeitenPrüfung; in that case
                    // a_GetEFI and the tariff search button handling are skipped.
                    if (ret == null) //a_SeitenPrüfung || hat keine Fehler
                    {
                        ret = a_GetEFI(dt, o, storeID);
                        a_handleTarifSucheBtn(dt, ref o, storeID, ref ret);
                    }

                    // Set whichever step produced the reply, using the store as it stands now.
                    ret.cs = TabFromDandP_i(dt.bt, CalneDex.SV.h.StoreContainer.get(storeID), false, false);

                    // The new GUID is registered with tokenInsert, so it passes tokenCheck when it
                    // is sent back as tic.
                    ret.tic = Guid.NewGuid().ToString();  //Ticket Generieren
                    CalneDex.SV.h.StoreContainer.tokenInsert(Guid.Parse(ret.tic));


                    // Requests with a sid merge their own fields into the reply; a new session
                    // instead receives its freshly created storeID and the requested bt.
                    if (dt.sid != null)     //wurd vom Client asynchron aufgerufen   //is nur hier wichtig
                    {
                        ret.Merge(dt);
                    }
                    else
                    {
                        ret.sid = storeID.ToString();   //letzten Wert an den Client weiter
                        ret.bt = dt.bt;
                    }

                    // Adds Leistungsseite only for bt AK or SP on tab 1.
                    if ((dt.bt == "AK" || dt.bt == "SP") && dt.ta == 1)
                    {
                        ret._j.Add("Leistungsseite");
                    }

                    // Without shit, a_calc runs on an empty list and a_VVG and a_PDFbuttonHandling
                    // are skipped. With shit, its flattened list feeds all three.
                    if (shit == null)
                    {
                        ret = a_calc(dt, o, storeID, ret, new List<BT_ErfassungsfeldInfo>());
                    }
                    else
                    {
                        List<BT_ErfassungsfeldInfo> l = hlp.getFlatListOfShit(shit);
                        ret = a_calc(dt, o, storeID, ret, l);
                        a_VVG(dt, o, storeID, ret, l);
                        Store store = CalneDex.SV.h.StoreContainer.get(storeID);
                        a_PDFbuttonHandling(dt, o, ret, l, store);

                    }

                    a_INFObuttonHandling(dt, o, ret);
                    a_HACK_Leistungsseite(ret);

                    // bDatUeber transfers user data into o and removes the flag from dt._j. It
                    // then rebuilds ret from o's fields for the current tab and merges the
                    // previous reply into it with MergeAll.
                    if (dt.j.Contains("bDatUeber"))  //Benutzerdaten Spezial
                    {
                        o.BenutzerdatenUebertragen();
                        dt._j.Remove("bDatUeber");

                        EiM calc2 = ret;
                        ret = new EiM(o.GetTabErfassungsfeld(TabFromDandP(dt.bt, CalneDex.SV.h.StoreContainer.get(storeID), true, dt.ta, false), false));
                        ret.MergeAll(calc2);
                    }

                    // Either offer flag leads to a_AngebotErstellen.
                    if (dt.j.Contains("bAngebErst") || dt.j.Contains("bAngebErstNurBeitraege"))
                    {
                        a_AngebotErstellen(dt, o, storeID, ret);
                    }

                    // These three handlers run on every request on this path, in this order, all
                    // writing into the same ret.
                    a_ButtonDokumentHandling(dt, o, storeID, ret);
                    a_Drucken(dt, o, storeID, ret);
                    a_BiproButton(dt, o, storeID, ret);

                    hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", "End ButtonHandling(since start):" + (DateTime.Now - tsStart).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.info), dt != null && dt.sid != null ? dt.sid : "");

                    // Navigation runs after all button handling, so it sees their changes to ret.
                    navigate(dt, ret, false, CalneDex.SV.h.StoreContainer.get(storeID));

                    if (dt.j.Contains("sneak"))
                    {
                        ret._j.Add("sneak");
                    }

                    {
                        // Saves o under ret.bt rather than dt.bt, then releases the store's OBL
                        // and returns shit through remshit2Q; sn is cleared before finishing.
                        var store = CalneDex.SV.h.StoreContainer.get(storeID);
                        store.storeBL(o, ret.bt);
                        store.releaseOBL();

                        if (shit != null)
                        {
                            store.remshit2Q(shit);
                        }
                        ret.sn = false;

                        finishing(dt, storeID, ret);

                        // a_introString runs when user data was applied, or for a CV request whose
                        // submitted Shit holds a Berufsstand field unless the reply carries nCalc.
                        // For GA, DirekterfassungBerufsgruppe is added first when the user rights
                        // contain it.
                        if (setUserDataNN || (dt != null && dt.bt == "CV" && dt.Shit != null && hlp.getFlatListOfShit(dt.Shit).Any(x => x.Schluessel == "Berufsstand") && !ret.j.Contains("nCalc")))   //blöde Berafstand vorbelegung
                        {
                            if (dt != null && dt.bt == "GA")   //#1242
                            {
                                if (getRechte(CalneDex.SV.h.StoreContainer.get(storeID)).Any(x => x == "DirekterfassungBerufsgruppe"))
                                {
                                    ret._j.Add("DirekterfassungBerufsgruppe");
                                }
                            }
                            a_introString(dt, storeID, ret);
                        }

                        // For AN, the intro text is added unless the reply already carries
                        // tec_CalcPressed.
                        if (dt != null && dt.bt == "AN")
                        {
                            if (ret._j == null || !ret._j.Contains("tec_CalcPressed"))
                            {
                                a_introString(dt, storeID, ret);
                                ret._j.Remove("tec_CalcPressed");
                            }
                        }

                        hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "a[1z]tokenEnd(since start):" + (DateTime.Now - tsStart).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : ""); 
                    }
                }
            }
            else
            {
                // Without a valid ticket, only a call carrying neither tic nor bt is served. A sid
                // that is empty or equal to Guid.Empty goes to a_initCall; any other sid updates
                // user and general data for its store, applies user rights and finishes the reply.
                if (dt.tic == null && dt.bt == null)
                {
                    hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "a[2]initCall(since start):" + (DateTime.Now - tsStart).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : ""); 
                    if (string.IsNullOrWhiteSpace(dt.sid) || dt.sid == Guid.Empty.ToString())   //1. aufruf von App.xaml.cs
                    {
                        a_initCall(dt, tsStart, ref o, ref storeID, ref ret);
                    }
                    else        //im archivtab 
                    {
                        CalneDex.SV.h.Store storeBug;
                        ret = a_UserData_AllgData_Update(dt, out storeID, ret, out storeBug);

                        doUserRights(ret, storeBug);

                        finishing(dt, storeID, ret);
                    }
                }
                else  //falsches Ticket übergeben (CrossDomain Hack, Karten Plugin
                {
                    // Any other call without a valid ticket gets only the ms text and no new
                    // ticket.
                    if (ret == null)
                        ret = new CalneDex.SV.h.EiM();

                    ret.ms = "Es wurde kein gültiges Ticket übergeben";
                }
            }
            }
            catch (Exception ex)
            {
                // Hands shit back to its store first; any failure here is swallowed so the error
                // reply is still built.
                try
                {
                    CalneDex.SV.h.StoreContainer.get(storeID).remshit2Q(shit);
                }
                catch
                {
                }

                System.Diagnostics.Trace.WriteLine(ex.ToString());

                // Replaces any partial result. When storeID is known, cs, bt and ta come from the
                // store's current bl and ta, and a new ticket is registered so the next request
                // can still pass tokenCheck.
                ret = new CalneDex.SV.h.EiM();

                if (storeID != Guid.Empty)
                {
                    Store store = CalneDex.SV.h.StoreContainer.get(storeID);
                    ret.cs = TabFromDandP_i(store.bl, store, false, false);
                    ret.bt = store.bl;
                    ret.ta = store.ta;
                }

                ret.tic = Guid.NewGuid().ToString();  //Ticket Generieren
                CalneDex.SV.h.StoreContainer.tokenInsert(Guid.Parse(ret.tic));

                ret.ms = "a: Es ist ein Fehler aufgetreten. Bitte probieren Sie es nochmal.Sollte das Problem weiterhin bestehen, wenden Sie sich an die Hotline der EVRIDEX";
                // Every caught exception adds fatal; a WebException swaps in a message that
                // includes its Status in parentheses.
                ret._j.Add("fatal");

                if (ex is WebException)
                {
                    string status = " (" + (ex as WebException).Status.ToString() + ")";
                    ret.ms = "a: Es ist ein Fehler aufgetreten" + status + ". Bitte probieren Sie es nochmal.Sollte das Problem weiterhin bestehen, wenden Sie sich an die Hotline der EVRIDEX";
                }

                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4370, "D.a", ex.ToString(), SYRIVO.Service.ConfigCollection.Log_severity.crit_Exception), dt != null && dt.sid != null ? dt.sid : "");
            }
            finally
            {
                try
                {
                    // Runs on every exit, including the early returns. Except for pings, it
                    // releases the store's OBL and appends each queued store message to cms,
                    // HTML-encoded and followed by <br/>, then clears the queue.
                    if (dt == null || !(dt.j.Contains("PI")))   //keine Speicherung, keine Fehlermeldungen bei Ping == KeepAlive, leichteres Loggen
                    {
                        Store store = CalneDex.SV.h.StoreContainer.get(storeID);
                        if (store != null)
                        {
                            store.releaseOBL();
                            store.msgs.ForEach(x => ret.cms += hlp.HtmlEncode(x) + "<br/>");
                            store.msgs.Clear();
                        }
                    }

                    // ms is HTML-encoded here, and both texts then have each Shit replaced by
                    // Zeugs; any exception in this block is swallowed.
                    if (!string.IsNullOrWhiteSpace(ret.ms))
                    {
                        ret.ms = hlp.HtmlEncode(ret.ms);
                    }

                    if (ret.cms != null)
                    {
                        ret.cms = ret.cms.Replace("Shit", "Zeugs");
                    }

                    if (ret.ms != null)
                    {
                        ret.ms = ret.ms.Replace("Shit", "Zeugs");
                    }
                }
                catch
                {
                }

            }

            // Reached by the normal path, the catch path and the ticket-less branches, but not by
            // the PI and EA returns.
            hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4371, "D.a", "aEND(since start):" + (DateTime.Now - tsStart).TotalMilliseconds.ToString() + "ms", SYRIVO.Service.ConfigCollection.Log_severity.debug), dt != null && dt.sid != null ? dt.sid : "");
            return ret;
        }
    }
}
