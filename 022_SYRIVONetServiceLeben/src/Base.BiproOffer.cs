/*
 * Opens a BiPRO offer document into a business object under a per-call store lock, transforms the
 * payload first, then optionally pushes capture fields into it. A caller-supplied chain walks
 * workflow tabs in order and builds one screen-output entry per tab until a tab fails its check.
 * The finished object is stored and saved, and is returned serialized along with the per-tab
 * outputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Service;
using SYRIVO.Service;
using System.Text;
using SYRIVO.Net.Service.Leben;
using System.IO;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.Service.Leben
{
    public static partial class Base<T>
    {
        /// <summary>
        /// Returns the serialized business object plus a map from chain key to a single calcReturn.
        /// The map stays empty when ch is null.
        /// </summary>
        public static Tuple<string, Dictionary<string, List<calcReturn>>> ProcessBiproOffer(CallPara cp, List<BT_ErfassungsfeldInfo> dt, byte[] Bipro, Base<T>.chain ch, Base<T>.getBL eBL = null)
        {
            // Everything up to storing the object runs under this store's lock, so concurrent
            // calls for the same store are serialized.
            Store storeObject = storeHouse.GetStore(cp);
            dynamic objectILead = null;
            Dictionary<string, List<calcReturn>> ausgabenW = new Dictionary<string, List<calcReturn>>();

            lock (storeObject.lock_bl_)
            {
                storeObject.checkBLType(typeof(T));

                // Moegliche Shrink-Funktion ( = Daten nach Einlesen kuerzen )
                SYRIVO.Net.Global.Konfiguration.BT_Konfiguration konfiguration = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration");

                // Any configuration that is not a ServiceConfig, including null, throws before any
                // input is read.
                ServiceConfig serviceKonfiguration = konfiguration as ServiceConfig;
                if (serviceKonfiguration == null)
                    throw new SYRIVO.Net.Global.Meldung.BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, SYRIVO.Net.Global.Meldung.BT_ST_Meldung.KonfigurationKeoenneNichtGelesenWerden, "Fehler: ServiceKonfiguration nicht gefunden."));

                if (serviceKonfiguration.DS_UseSHRINK)
                {
                    // Shrinking acts on the incoming field list before the offer is opened and
                    // before SetWert uses it.
                    storeObject.shrunk(dt);
                }

                // The raw bytes are decoded as UTF-8 and re-encoded, and that stream goes to the
                // transformer with an empty second argument.
                string xml = Encoding.UTF8.GetString(Bipro);
                MemoryStream br1 = new MemoryStream(Encoding.UTF8.GetBytes(xml));
                StreamReader reader = new StreamReader(br1);
                string content;
                try
                {
                    using (StreamReader transformed = new StreamReader((Stream)ActiveTransformer.BiproTransformieren.Invoke(null, new object[] { reader.BaseStream, "" })))
                        content = transformed.ReadToEnd();
                }
                finally
                {
                    br1.Dispose();
                }
                // An "iso" within the first 50 characters, as in an XML declaration such as
                // encoding="ISO-8859-1" at index about 30, selects Encoding.Default for the bytes
                // handed to AngebotOeffnen; otherwise UTF-8 is used.
                int iso = content.IndexOf("iso", StringComparison.InvariantCultureIgnoreCase);
                if (iso > -1 && iso < 50)
                    br1 = new MemoryStream(Encoding.Default.GetBytes(content));
                else
                    br1 = new MemoryStream(Encoding.UTF8.GetBytes(content));

                // The business object is created or constructed from the optional eBL delegate.
                objectILead = Handlers.CreateOrConstruct(eBL);
                try
                {
                    objectILead.AngebotOeffnen(br1);
                }
                finally
                {
                    // This closes the original reader and the second stream, whether or not
                    // opening succeeds.
                    reader.Close();
                    br1.Dispose();
                }

                // versuchen, eine allgemein-eab aufzuloesen
                if (dt != null)
                {
                    // FirstOrDefault may pass null when no "Allgemein" entry exists.
                    if (!typeof(T).Name.Contains("BT_BestandsaktionenLebenOF"))
                        modifyAllgIdiot(cp, dt.FirstOrDefault(x => x.Schluessel == "Allgemein"), false);
                    objectILead.SetWert(dt);
                }

                // setNLD runs whether or not dt was supplied.
                setNLD(objectILead, cp);

                if (ch != null)
                {
                    // The chain returns tab keys mapped to tab names and is walked in its
                    // enumeration order.
                    Dictionary<string, string> wf_Katlag = ch();

                    List<WorkFlowSchrittDaten> wfList = new List<WorkFlowSchrittDaten>();

                    // fuegt diejenige Historie aus, welche 
                    // zum Path passt
                    dynamic workFlow = objectILead.GetWorkFlow();
                    // Unless GetWorkFlow returns a List of WorkFlowSchrittDaten, wfList stays
                    // empty, so the filter below lets every entry through.
                    if (workFlow != null && (workFlow is List<WorkFlowSchrittDaten>))
                        wfList = workFlow as List<WorkFlowSchrittDaten>;

                    // An entry is skipped only if the workflow has two or more steps, its value is
                    // Personen, Rechner or Produkt, and no step has that EfiName.
                    foreach (KeyValuePair<string, string> kvp in wf_Katlag)
                    {
                        // wenn es Personen, Rechner, oder Produkt sind entsprechende Vermerke ignorieren
                        if ((wfList.Count <= 1) || (!(kvp.Value == "Personen" || kvp.Value == "Rechner" || kvp.Value == "Produkt")) ||
                            (wfList.Any(_wf => _wf.EfiName == kvp.Value)))
                        {
                            // False for the last entry and for any entry whose key or value equals
                            // the last one's.
                            bool secondLast = kvp.Value != wf_Katlag.Last().Value && kvp.Key != wf_Katlag.Last().Key;

                            BT_ErfassungsfeldInfo errFInfo = objectILead.GetTabErfassungsfeld(kvp.Value, secondLast);

                            List<BT_AusgabeObjekt> bout = new List<BT_AusgabeObjekt>();

                            bool canContinue = false;
                            try
                            {
                                // A throwing check leaves canContinue false, which ends the loop
                                // after this entry is recorded.
                                canContinue = helper.check(errFInfo, null);
                            }
                            catch (Exception)
                            {
                            }

                            // Kundenprofil entries get no output entry and never stop the loop.
                            if (!kvp.Value.Equals("kundenprofil", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (kvp.Value.Equals("gesundheit", StringComparison.CurrentCultureIgnoreCase))
                                    canContinue = false;

                                // aus Vorsicht! sonst wird bsa zu stark aus berflüssigen lf/gesundheit einen bildschirmobj100 generiert
                                if (typeof(T).Name == "BT_PflegeRechnerOF" || typeof(T).Name == "BT_BestandsaktionOF")
                                    canContinue = false;

                                // Befindet sich das Tab innerhalb eines Job-Ready-Objekts, wird die Bildschirmausgabe
                                // erzeugt und auf ungueltige Schluessel geprueft.
                                if (canContinue && 
                                    ( errFInfo.Kennzeichen.HasValue && 
                                      ( errFInfo.Kennzeichen.Value.HasFlag(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR) ||
                                        errFInfo.Kennzeichen.Value.HasFlag(SYRIVO.Net.DM.Schnittstelle.BT_Kennzeichen.KZ_ENTITY_IST_JOB_READY_FORMULAR) ))
                                    )
                                {
                                    // prueft ob ein Bildschirm mit Schlueseln ohne aktiven Bildschirm (EFIs) erzeugt wird
                                    System.Reflection.MethodInfo method = objectILead.GetType().GetMethod("ErzeugeBildschirmausgabe", new Type[] { typeof(string) });
                                    // The call is made by reflection. Its tuple gives the screen
                                    // output in Item1 and a field list in Item2.
                                    var x = method.Invoke(objectILead, new object[] { kvp.Value });
                                    if (x.Item2 != null)
                                    {
                                        foreach (BT_ErfassungsfeldInfo tt in x.Item2)
                                        {
                                            // Any field keyed "Fehler" blocks this tab.
                                            if (tt.Schluessel == "Fehler")
                                                canContinue = false;
                                        }
                                    }

                                    // untersucht ob in dem Eingabebilschirm, der von Bga2.0 zur Bestandsaktion emittiert wird,
                                    // der Ausgabebildschirm im Locked-Mode auszugeben ist
                                    errFInfo = objectILead.GetTabErfassungsfeld(kvp.Value, true);
                                    // The tab is fetched again with the flag set to true and must
                                    // pass the check again before its output is kept.
                                    if (canContinue)
                                        canContinue = helper.check(errFInfo, null);
                                    if (canContinue)
                                        bout = x.Item1;
                                }

                                // Each key holds exactly one calcReturn with the last fetched
                                // field info. Its output stays empty unless all checks passed.
                                ausgabenW[kvp.Key] = new List<calcReturn>(new calcReturn[]{new calcReturn
                                    {   Corrs = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] {errFInfo}),
                                        Ausgabe = bout
                                    }
                                });

                                // reorgAusg is applied to that single entry.
                                Base<T>.reorgAusg(ausgabenW[kvp.Key][0]);
                                // The first failing tab is still recorded, and no later tabs are
                                // processed.
                                if (!canContinue)
                                    break;
                            }
                        }
                    }
                }

                // The object is stored and saved asynchronously only after all chain processing is
                // done.
                storeObject.BusinessObject = objectILead;
                storeObject.saveAsync();

                setInfoVersion(objectILead, cp);
            }

            // Serialization happens outside the lock.
            return new Tuple<string, Dictionary<string, List<calcReturn>>>(BL2String(objectILead), ausgabenW);
        }
    }
}
