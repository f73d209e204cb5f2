/*
 * Extends the analysis business logic with a "Datev" tab that creates print documents, copies them
 * to a mailbox share and archives them. GetTabErfassungsfeld builds the tab's field tree from the
 * per-instance Data state and writes that state as JSON into the tab's "dt" data pair. SetWert
 * reads the state back from the returned tab, so it survives between calls only by this round trip
 * through the client. In SetWert the checkboxes act in the order H2a, H2b, H2c, and only when
 * flagged as updated. H2a creates the print documents, H2b copies and archives them, and H2c
 * archives an uploaded document, each step adding a timestamped line to the log shown under H3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Diagnostics;

using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Service.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.Kundendatenbank;
using SYRIVO.Net.BL.Versorgungsanalyse;
using bS = SYRIVO.Net.Service.Leben.SessionServiceBase;

// Service Analyse

namespace SYRIVO.Service
{
	/// <summary>
	/// cp must be set before H2b or H2c act, because both read UserCreds and client_id from it.
	/// </summary>
	public class shitBL : BT_AnalyseOF
	{
        public CallPara cp { get; set; }
        /// <summary>
        /// Replaced wholesale in SetWert by the deserialized copy, so values set here only survive
        /// if they were sent out in the "dt" pair first.
        /// </summary>
        private Data dt = new Data();
        /// <summary>
        /// Serialized with DataContractJsonSerializer; with no DataContract attribute, its public
        /// fields and read/write properties are written, so log_ travels through the public log
        /// property.
        /// </summary>
        public class Data
        {
            public Dictionary<string, string> DatevDruckDic { get; set; }
            public List<KeyValuePair<string, string>> AdditionalArchDocs { get; set; }
            public Data() { AdditionalArchDocs = new List<KeyValuePair<string, string>>(); }
            private List<string> log_ = new List<string>();
            public List<string> log { get { return log_; } set { log_ = value; } }
            /// <summary>
            /// Stays null until H2b runs; then it is true only if every path lay in the download
            /// folder and the copy succeeded.
            /// </summary>
            public bool? copyOK = null;
            public int? ArchivID { get; set; }
        }

        /// <summary>
        /// For the key "Datev" this method builds the tab tree itself; every other key goes to the
        /// base class. The tree always holds H1 with the H1c condition group of checkboxes, gets H3
        /// only when log entries exist, and carries the serialized state in the "dt" data pair.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            if (_tabSchluessel == "Datev")
            {
                BT_ErfassungsfeldInfo ret = new BT_ErfassungsfeldInfo { Schluessel = "Datev" };

                BT_ErfassungsfeldInfo datev = new BT_ErfassungsfeldInfo { Schluessel = "H1", AnzeigeText = "DATEV-Ausgabe" };
                ret.KindInfos.Add(datev);
                // Before any print output exists, the button offers to create it; afterwards the
                // texts change and the produced and added documents are listed.
                if(dt.DatevDruckDic == null || dt.DatevDruckDic.Count == 0)
                {
                    datev.KindInfos.Add(new BT_ErfassungsfeldInfo { Schluessel = "H1a", AnzeigeText = "DATEV-Ausgabe erzeugen", Kennzeichen = BT_Kennzeichen.Button, Typ = BT_Typ.FestText });
                    datev.KindInfos.Add(new BT_ErfassungsfeldInfo { Schluessel = "H1b", AnzeigeText = "Sie können die Druckausgabe der Analyse für den DATEV-Versand erzeugen.", Typ = BT_Typ.FestText });
                }
                else if (dt.DatevDruckDic.Count > 0)//wenn der Datev Druck schon ausgeführt wurde zeigen wir das dem Anwender mit geänderten Texten an
                {
                    datev.KindInfos.Add(new BT_ErfassungsfeldInfo { Schluessel = "H1a", AnzeigeText = "Ausgabe an Datev senden und archivieren", Kennzeichen = BT_Kennzeichen.Button, Typ = BT_Typ.FestText });
                    datev.KindInfos.Add(new BT_ErfassungsfeldInfo { Schluessel = "H1b", AnzeigeText = GetDatevAnzeige(), Typ = BT_Typ.FestText});
                    //Wurden vorher schon Dokumente hinzugefügt? Diese hier dann anzeigen
                    int idx = 0;
                    foreach (KeyValuePair<string, string> kvp in dt.DatevDruckDic)
                    {
                        string archName = kvp.Value;
                        // LastIndexOf yields -1 when there is no backslash, so Substring(0) keeps
                        // the whole value; for "C:\dl\a.pdf" it yields "a.pdf".
                        int idx2 = archName.LastIndexOf("\\", StringComparison.CurrentCultureIgnoreCase);//da steht dann der Dateiname
                        archName = archName.Substring(idx2 + 1);//Dateinamen für die Liste des Archivdokumente

                        // idx carries on into the next loop, so keys stay unique: two print
                        // documents and one added document give H1c_0, H1c_1 and H1c_2.
                        datev.KindInfos.Add(new BT_ErfassungsfeldInfo<string> { Schluessel = "H1c_" + idx++, AnzeigeText = kvp.Key, Typ = BT_Typ.FesterWert, Wert = archName });
                    }
                    // Additional documents are listed only in this branch, so they stay hidden
                    // while no print output exists.
                    foreach (KeyValuePair<string, string> arch in dt.AdditionalArchDocs)
                    {
                        string archName = arch.Value;
                        int idx2 = archName.LastIndexOf("\\", StringComparison.CurrentCultureIgnoreCase);//da steht dann der Dateiname
                        archName = archName.Substring(idx2 + 1);
                        datev.KindInfos.Add(new BT_ErfassungsfeldInfo<string> { Schluessel = "H1c_" + idx++, AnzeigeText = arch.Key, Typ = BT_Typ.FesterWert, Wert = archName });
                    }
                }
                // The three checkboxes start unchecked on every build, and SetWert acts on them
                // only when the client marks them with the Aktualisiert flag; UpdateNoetig is set
                // for H2a and H2b but not for H2c.
                BT_ErfassungsfeldInfo archiv = new BT_ErfassungsfeldInfo { Schluessel = "H1c", Typ = BT_Typ.Bedingung };
                datev.KindInfos.Add(archiv);
                archiv.KindInfos.Add(new BT_ErfassungsfeldInfo<bool> { Wert = false, Schluessel = "H2a", AnzeigeText = "DATEV-Ausgabe erzeugen", Typ = BT_Typ.CheckBox, UpdateNoetig = true });
                archiv.KindInfos.Add(new BT_ErfassungsfeldInfo<bool> { Wert = false, Schluessel = "H2b", AnzeigeText = "Dokumente übermitteln", Typ = BT_Typ.CheckBox, UpdateNoetig = true });
                archiv.KindInfos.Add(new BT_ErfassungsfeldInfo<bool> { Wert = false, Schluessel = "H2c", AnzeigeText = "Dokumente anfügen", Typ = BT_Typ.CheckBox, UpdateNoetig = false });

                if (dt.log.Count > 0)
                {
                    BT_ErfassungsfeldInfo log = new BT_ErfassungsfeldInfo { Schluessel = "H3", AnzeigeText = "Log" };
                    ret.KindInfos.Add(log);
                    int idx = 0;
                    foreach (string log2 in dt.log)
                    {
                        log.KindInfos.Add(new BT_ErfassungsfeldInfo { Schluessel = "H3a_" + idx++, AnzeigeText = log2, Typ = BT_Typ.FestText });
                    }
                }

                // GetBuffer may return a buffer longer than the written content, so only the first
                // Length bytes are decoded into the JSON string.
                DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(Data));
                MemoryStream s = new MemoryStream();
                json.WriteObject(s, dt);
                string data = System.Text.Encoding.UTF8.GetString(s.GetBuffer(), 0, (int)s.Length);
                ret.DatenPaare.Add(new BT_AuswahlEintrag<string>("dt", data));
                return ret;
            }
            return base.GetTabErfassungsfeld(_tabSchluessel, _pruefen);
        }

        /// <summary>
        /// Resolves the folder for generated output and creates it on demand; the result always
        /// ends in a backslash. Online it climbs from the directory of the executing assembly's
        /// CodeBase and appends Download, otherwise it uses a fixed subfolder path under the user's
        /// Personal folder.
        /// </summary>
        public static string DownloadFolder
        {
            get
            {
                string dir = ""; 
                if (ConfigCollection.isonline)
                {
                    dir = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                    dir = dir.Replace("file:///", "");
                    dir = Path.GetDirectoryName(dir);
                    dir = Directory.GetParent(dir) + "\\";
                    dir = Directory.GetParent(dir) + "\\Download\\";
                }
                else
                {
                    dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    dir = Path.Combine(dir, "EvradorBT");
                    dir = Path.Combine(dir, "SYRIVO.Net");
                    dir = Path.Combine(dir, "Download");
                    if (!dir.EndsWith("\\")) { dir += "\\"; }
                }
                if (!Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
                return dir;
            }
        }
		
		/// <summary>
		/// Takes the edited field trees back from the client. The "Datev" tree is taken out before
		/// base.SetWert sees it; then its "dt" state is restored and the checkbox actions run.
		/// Without a "Datev" tree, the state is taken from an "Allgemein" tree instead.
		/// </summary>
		public void SetWert(List<BT_ErfassungsfeldInfo> _infos)
		{
            BT_ErfassungsfeldInfo tmp = null;
            if (_infos.Any(x => x.Schluessel == "Datev"))
            {
                tmp = _infos.First(x => x.Schluessel == "Datev");
                // Remove changes the caller's list, so after this call it no longer holds the
                // "Datev" tree.
                _infos.Remove(tmp);
            }
			base.SetWert(_infos);
            if (tmp != null)
            {
                // Single throws when the tree has no "dt" pair or more than one.
                string data = tmp.DatenPaare.Single(x => x.Schluessel == "dt").Wert;

                MemoryStream s = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(data));
                DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(Data));
                dt = json.ReadObject(s) as Data;
                List<BT_ErfassungsfeldInfo> infos = new List<BT_ErfassungsfeldInfo>();
                // infos is then searched by key for the checkboxes H2a, H2b and H2c.
                bS.flatList(infos, new[] { tmp }.ToList());
                if( infos.Any(x=> x.Schluessel == "H2a"))
                {
                    //Wenn Datev Datei noch nicht ausgegeben wurde und wenn über der Button "Ausgabe erzeugen" ausgelöst wurde
                    BT_ErfassungsfeldInfo info = infos.Single(x => x.Schluessel == "H2a");
                    if (info.Kennzeichen.HasValue)
                    {
                        if (info.Kennzeichen.Value.HasFlag(BT_Kennzeichen.Aktualisiert))
                        {
                            // Each run gets a new GUID-named .pdf path in the download folder, and
                            // the resulting dictionary replaces the previous DatevDruckDic.
                            string file = Path.Combine(DownloadFolder, Guid.NewGuid() + ".pdf");
                            dt.DatevDruckDic =  DatevDruck(file);
                            // A null result is logged as "<null>" instead of a count.
                            dt.log.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Datev Druck ausgeführt. " +(dt.DatevDruckDic == null ? "<null>" : dt.DatevDruckDic.Count.ToString()) + " Dokumente wurden erzeugt.");
                        }
                    }
                }
                // Runs after H2a, so when both are flagged in one call the copy uses the output
                // just created. It needs DatevDruckDic to hold at least one entry, since Select
                // fails on null and First on an empty list.
                if (infos.Any(x => x.Schluessel == "H2b"))
                {
                    BT_ErfassungsfeldInfo info = infos.Single(x => x.Schluessel == "H2b");
                    if (info.Kennzeichen.HasValue)
                    {
                        if (info.Kennzeichen.Value.HasFlag(BT_Kennzeichen.Aktualisiert))
                        {
                            List<string> dokumente = dt.DatevDruckDic.Select(x => x.Value).ToList();
                            string analyse = dokumente.First();
                            // The analysis XML path is the first document's path with its last
                            // three characters replaced, e.g. C:\dl\a.pdf becomes C:\dl\a.xml.
                            analyse =  analyse.Substring(0, analyse.Length - 3) + "xml";
                            // If any document or the XML lies outside the download folder, the &&
                            // stops before CopyData2Datev and copyOK becomes false.
                            bool pfadeImDownloadOrdner = dokumente.All(IstImDownloadOrdner) && IstImDownloadOrdner(analyse);
                            MemoryStream s2 = new MemoryStream();
                            Daten.Speichern(s2);
                            // The test target is chosen when the service configuration's
                            // Datev_Prod is false.
                            dt.copyOK = pfadeImDownloadOrdner && CopyData2Datev(!(SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig).Datev_Prod, dokumente, analyse);
                            if (dt.copyOK ?? false)
                            {
                                DateTime d = DateTime.Now;
                                // The count adds one for the analysis XML copied alongside the
                                // documents; the release date is set with the same timestamp as
                                // the log line.
                                dt.log.Add(d.ToString("yyyy-MM-dd HH:mm:ss") + " Kopiere zu Datev erfolgreich. " + (dokumente.Count + 1).ToString() + " Dokumente wurden kopiert.");
                                SetAnalyseFreigegebenAm(d);
                            }
                            else
                                dt.log.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Kopiere zu Datev fehlgeschlagen.");
                            // Archiving only follows a successful copy. Any exception in it is
                            // logged and clears ArchivID, while copyOK stays true.
                            if (dt.copyOK ?? false)
                            {
                                try {
                                    DataContractSerializer _serializer = new DataContractSerializer(typeof(Dictionary<string, string>));
                                    MemoryStream ms1 = new MemoryStream();
                                    // base.AngebotSpeichern writes the offer state, which is
                                    // embedded as a UTF-8 string under dataObject; the whole
                                    // dictionary is then written into a fresh ms1 with
                                    // DataContractSerializer and handed to ArchiviereAnalyse as a
                                    // string.
                                    base.AngebotSpeichern(ms1);
                                    Dictionary<string, string> dX = new Dictionary<string, string>();
                                    dX["DataType"] = "SL_AnalyseNeu";
                                    dX["dataObject"] = System.Text.Encoding.UTF8.GetString(ms1.GetBuffer(), 0, (int)ms1.Length);
                                    dX["id"] = "00000000-0000-0000-0000-000000000000";
                                    ms1 = new MemoryStream();
                                    _serializer.WriteObject(ms1, dX);
                                    List<BT_KundendatenbankDokument> dos = new List<BT_KundendatenbankDokument>();
                                    // Each generated document is read into memory and archived
                                    // under its file name and extension; the analysis XML is not
                                    // among them.
                                    foreach (string dok in dokumente)
                                    {
                                        FileStream file = System.IO.File.OpenRead(dok);
                                        byte[] b = new byte[file.Length];
                                        file.Read(b, 0, b.Length);
                                        file.Close();
                                        dos.Add(new BT_KundendatenbankDokument { Dateityp = Path.GetExtension(dok), Daten = b, Name = Path.GetFileName(dok) });
                                    }

                                    BT_Kundendatenbank archB = new BT_Kundendatenbank();
                                    Base<BT_Kundendatenbank>.setNLD(archB, cp);
                                    // UserCredentials is the Base64 of a JSON object holding
                                    // UserCreds and client_id, built the same way in the H2c
                                    // branch.
                                    Dictionary<string, string> dic = new Dictionary<string, string>();
                                    dic["UserCreds"] = cp.UserCreds;
                                    dic["client_id"] = cp.client_id.ToString();
                                    DataContractJsonSerializer jsonU = new DataContractJsonSerializer(dic.GetType());
                                    using (MemoryStream sU = new MemoryStream())
                                    {
                                        jsonU.WriteObject(sU, dic);
                                        archB.UserCredentials = Convert.ToBase64String(sU.GetBuffer(), 0, (int)sU.Length);
                                    }
                                    archB.ArchiviereAnalyse(Daten, dos, cp.UserCreds, System.Text.Encoding.UTF8.GetString(ms1.GetBuffer(), 0, (int)ms1.Length));
                                  }
                                catch(Exception ex)
                                {
                                    dt.log.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Fehler beim hinzufügen zum Archiv " + ex.ToString());
                                    dt.ArchivID = null;
                                }
                            }
                        }
                    }
                }
                // H2c_f1 holds the uploaded document's file name and H2c_f2 its content in Base64;
                // nothing happens when either is blank or whitespace.
                if (infos.Any(x => x.Schluessel == "H2c"))
                {//Hier können zusätzliche Dokumente ins Archiv gelegt werden.
                    BT_ErfassungsfeldInfo info = infos.Single(x => x.Schluessel == "H2c");
                    if (info.Kennzeichen.HasValue)
                    {
                        if (info.Kennzeichen.Value.HasFlag(BT_Kennzeichen.Aktualisiert))
                        {
                            string name = info.DatenPaare.SingleOrDefault(x => x.Schluessel == "H2c_f1").Wert;
                            string dokumentDaten = info.DatenPaare.SingleOrDefault(x => x.Schluessel == "H2c_f2").Wert;
                            if (!string.IsNullOrWhiteSpace(name) && !string.IsNullOrWhiteSpace(dokumentDaten))
                            {
                                try
                                {
                                    dt.log.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Dokument empfangen, öffne Archiv (" + TechnischeDaten.GetWertZuSchluessel("AngebotId") + ")");
                                    BT_Kundendatenbank archB = new BT_Kundendatenbank();
                                    // Unlike the H2b path, this archive object is marked with
                                    // IstAnalyse before AddDokument.
                                    archB.IstAnalyse = true;
                                    Base<BT_Kundendatenbank>.setNLD(archB, cp);
                                    Dictionary<string, string> dic = new Dictionary<string, string>();
                                    dic["UserCreds"] = cp.UserCreds;
                                    dic["client_id"] = cp.client_id.ToString();
                                    DataContractJsonSerializer jsonU = new DataContractJsonSerializer(dic.GetType());
                                    using (MemoryStream sU = new MemoryStream())
                                    {
                                        jsonU.WriteObject(sU, dic);
                                        archB.UserCredentials = Convert.ToBase64String(sU.GetBuffer(), 0, (int)sU.Length);
                                    }
                                    archB.AddDokument(Daten, new BT_KundendatenbankDokument { Dateityp = Path.GetExtension(name), Daten = Convert.FromBase64String(dokumentDaten), Name = name }, cp.UserCreds);
                                }
                                catch(Exception ex)
                                {
                                    dt.log.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Fehler beim hinzufügen zum Archiv: " + ex.ToString());
                                }
                            }
                        }
                    }
                }
            }
            else // wenn Datev nicht im Infoarray angekommen ist, sondern nur "allgemein", dann hier übernehmen, dass wir auch alte gespeicherte Versionen noch einlesen können, bei denen die Informationen in allgemein geschrieben wurden
            {
                // This tree was not removed, so it has already gone through base.SetWert; only the
                // state in its "dt" pair is restored here, and no checkbox actions run.
                BT_ErfassungsfeldInfo tmp2 = _infos.FirstOrDefault(x => x.Schluessel == "Allgemein");
                if (tmp2 != null)
                {
                    if (tmp2.DatenPaare.Any(x => x.Schluessel == "dt"))
                    {
                        string data = tmp2.DatenPaare.Single(x => x.Schluessel == "dt").Wert;
                        MemoryStream s = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(data));
                        DataContractJsonSerializer json = new DataContractJsonSerializer(typeof(Data));
                        dt = json.ReadObject(s) as Data;
                    }
                }
            }
		}

        /// <summary>
        /// Accepts only paths below the download folder. GetFullPath first resolves segments such
        /// as .., and the trailing backslash keeps a sibling like ...\Download2\a.pdf from matching
        /// ...\Download\. Null, empty or unparsable paths give false.
        /// </summary>
        private static bool IstImDownloadOrdner(string pfad)
        {
            if (string.IsNullOrEmpty(pfad)) { return false; }
            try
            {
                string basis = Path.GetFullPath(DownloadFolder);
                if (!basis.EndsWith("\\")) { basis += "\\"; }
                string voll = Path.GetFullPath(pfad);
                return voll.StartsWith(basis, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Connects the share named by appSetting DatevPostfach with net use. Only when that exits
        /// with code 0 does it copy the files and then the XML into the test or prod subfolder. The
        /// first failed copy is logged and returns false, and files copied before it stay in place.
        /// </summary>
        private bool CopyData2Datev(bool test, List<string> Files, string xmlFile)
        {
            // Share of the Datev mailbox (UNC path), e.g. \\server\Datev: appSetting DatevPostfach.
            string baseServer = System.Configuration.ConfigurationManager.AppSettings["DatevPostfach"];
            ProcessStartInfo strt = new ProcessStartInfo("net", "use  "+ baseServer + " /User:<user> <password>"); //Mit Login an Server
            strt.UseShellExecute = false;
            strt.RedirectStandardError = true;
            strt.RedirectStandardOutput = true;
            Process p = Process.Start(strt);
            string stdout;
            string stderror;

            // Both redirected streams are read to the end before WaitForExit; their text is not
            // evaluated, only the exit code decides.
            stdout = p.StandardOutput.ReadToEnd();
            stderror = p.StandardError.ReadToEnd();

            p.WaitForExit();
            if (p.ExitCode == 0)//Netzwerkverbindung konnte erfolgreich hergestellt werden
            {
                if (test)
                    baseServer += @"\todatev\test\";
                else
                    baseServer += @"\todatev\prod\";
                foreach (string F in Files)
                {
                    try
                    {
                        string targetF = Path.GetFileName(F);
                        // File.Copy without overwrite throws when the target name already exists,
                        // which ends the method with false.
                        System.IO.File.Copy(F, baseServer + targetF);
                    }
                    catch (Exception ex)
                    {
                        ConfigCollection.Log(ConfigCollection.Log_severity.crit_Exception, 0, "MoveData2Datev", ex.ToString(), false);
                        return false;
                    }
                }
                try
                {//Analyse-XML kopieren
                    string targetF = Path.GetFileName(xmlFile);
                    System.IO.File.Copy(xmlFile, baseServer + targetF);
                }
                catch (Exception ex)
                {
                    ConfigCollection.Log(ConfigCollection.Log_severity.crit_Exception, 0, "MoveData2Datev", ex.ToString(), false);
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
