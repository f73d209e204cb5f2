/*
 * Holds one client's session state under a Guid: a dynamic business object, with a separate slot
 * for objects whose runtime type is named BT_Kundendatenbank, a person object, a cloned
 * BT_ErfassungsfeldInfo and an int-to-string cache. The save methods turn these parts into
 * strings. When ConfigCollection.isonline is set they pass them to Logger.in_up_T_sessDat;
 * otherwise they write a .pers file of NUL-terminated fields that getPersistanceData reads back.
 * Before a background save, an AutoResetEvent is stored in storeHouse.saveSync under the client
 * id, and the save task sets it. shrink swaps Schluessel and AnzeigeText values for "{n}" keys
 * into stringCache, shrunk swaps them back, and both use stringCacheLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Service;

using System.Threading;
using System.Threading.Tasks;


namespace SYRIVO.Net.Service.Leben
{
    /// <summary>
    /// One instance per client id; the id is fixed at construction and names both the saveSync
    /// entry and the .pers files.
    /// </summary>
    public class Store
    {
        /// <summary>
        /// Per-store fetch state; checkBLType discards it through fetchPara whenever the business
        /// object is dropped.
        /// </summary>
        internal class SneakFetch
        {

            /// <summary>
            /// goOn and workBL_make both start as true.
            /// </summary>
            internal SneakFetch()
            {
                goOn = true;
                workBL_make = true;
            }
            internal bool goOn { get; set; }
            internal Store OwnerStore { get; set; }
            internal string curTab { get; set; }
            internal string nxtTab { get; set; }

            internal bool? curTabCheck { get; set; }
            internal bool? curCalcCheck { get; set; }

            private object fetchParaResult_;
            /// <summary>
            /// Creates the result lazily through R's public parameterless constructor on the first
            /// call and keeps it as object; R must have such a constructor, and a later call with
            /// an unrelated R fails at the cast because the cached instance is reused.
            /// </summary>
            internal R FetchParaResult<R>()
            {
                if (fetchParaResult_ == null)
                {
                    fetchParaResult_ = typeof(R).GetConstructor(new System.Type[] { }).Invoke(new object[] { });
                }
                return (R)fetchParaResult_;
            }

            /// <summary>
            /// Casts the cached instance through object, so the first FetchParaResult call must
            /// have created a calcReturn or a type derived from it.
            /// </summary>
            internal calcReturn FetchParaResultC<R>()
            {
                return (calcReturn)(object)FetchParaResult<R>();
            }

            internal object workBL { get; set; }
            internal bool workBL_make { get; set; }

            internal AutoResetEvent ready = new AutoResetEvent(false);
            internal SYRIVO.Service.CallPara CallParameters { get; set; }

        }

        internal SneakFetch fetchPara;

        internal DateTime LastGet = DateTime.Now;
        internal List<string> parameters = new List<string>();

        private Guid clientID;
        public Store(Guid id)
        {
            clientID = id;
        }
        public Guid ClientID
        {
            get { return clientID; }
        }

        /// <summary>
        /// bl_ holds the regular business object and kuDB_bl_ the BT_Kundendatenbank one; BLType_
        /// holds the assembly-qualified type name of the last stored object, or the literal "null".
        /// </summary>
        private dynamic bl_;
        private dynamic kuDB_bl_;
        public object lock_bl_ = new object();
        internal string BLType_ = "null";

        /// <summary>
        /// The getter returns kuDB_bl_ whenever it is set and falls back to bl_. A
        /// BT_Kundendatenbank value only fills kuDB_bl_ and leaves bl_ as it was. Any other value,
        /// null included, clears kuDB_bl_ and replaces bl_. So after setting A and then a
        /// BT_Kundendatenbank K, the getter returns K, and clearing kuDB_bl_ makes A visible again.
        /// </summary>
        public dynamic BusinessObject
        {
            get { return (kuDB_bl_ != null ? kuDB_bl_ : bl_); }
            set
            {
                if (value != null && value.GetType().Name == "BT_Kundendatenbank")
                {
                    kuDB_bl_ = value;
                    if (kuDB_bl_ != null)
                    {
                        BLType_ = ((System.Type)kuDB_bl_.GetType()).AssemblyQualifiedName;
                    }
                }
                else
                {
                    kuDB_bl_ = null;
                    bl_ = value;
                    if (bl_ != null)
                    {
                        BLType_ = ((System.Type)bl_.GetType()).AssemblyQualifiedName;
                    }
                    else
                    {
                        BLType_ = "null";
                    }
                }
            }
        }

        /// <summary>
        /// Makes the store fit the requested type t in two cases. A regular object whose type name
        /// differs from t is dropped together with fetchPara and AllgEfi. A shown
        /// BT_Kundendatenbank object is dropped when t is another type: if a bl_ remains behind it,
        /// BLType_ switches to that object's type and the rest is kept; otherwise fetchPara and
        /// AllgEfi are cleared as well.
        /// </summary>
        public void checkBLType(Type t)
        {
            if (this.BusinessObject != null && BLType_ != t.AssemblyQualifiedName && this.BusinessObject.GetType().Name != "BT_Kundendatenbank")
            {
                this.BusinessObject = null;
                this.fetchPara = null;
                this.AllgEfi = null;
                this.BLType_ = "null";
            }
            if (this.BusinessObject != null && this.BusinessObject.GetType().Name == "BT_Kundendatenbank" && t.Name != "BT_Kundendatenbank")
            {
                kuDB_bl_ = null;//muss ich unbedingt löschen, ein andere Store fordert
                if (this.BusinessObject != null)
                {
                    this.BLType_ = ((System.Type)bl_.GetType()).AssemblyQualifiedName;
                    return;
                }
                this.fetchPara = null;
                this.AllgEfi = null;
                this.BLType_ = "null";
            }
        }

        public string BLType
        {
            get
            {
                return BLType_;
            }
        }

        /// <summary>
        /// create a copy of bl by serialize
        /// </summary>
        /// <returns>copied BL</returns>
        public object copyOfBL()
        {
            // Copies by round trip: XmlSchreiben fills a memory stream, which is rewound and read
            // by XmlLesen into the object from storeHouse.getC for the same type.
            // AktuellerBenutzer and a stored AllgEfi are carried over, and null is returned when
            // no business object is set.
            var x = BusinessObject;
            if (x != null)
            {
                var t = x.GetType();
                var sh = storeHouse.getC(t);
                var ms = new MemoryStream();
                x.XmlSchreiben(ms);
                // Writing leaves the stream position at its end, so without this rewind XmlLesen
                // would start reading at the end.
                ms.Seek(0, SeekOrigin.Begin);
                sh.XmlLesen(ms);

                sh.AktuellerBenutzer = x.AktuellerBenutzer;
                if (AllgEfi != null)
                    sh.SetWert(new List<BT_ErfassungsfeldInfo> { AllgEfi });
                return sh;
            }
            return null;
        }


        private BT_ErfassungsfeldInfo allgEfi_;
        /// <summary>
        /// The setter stores the result of helper.clone rather than the passed instance; null
        /// clears the field.
        /// </summary>
        public BT_ErfassungsfeldInfo AllgEfi
        {
            get { return allgEfi_; }
            set
            {
                if (value != null)
                {
                    allgEfi_ = helper.clone(value);
                }
                else
                {
                    allgEfi_ = null;
                }
            }
        }

        private dynamic pbl_;
        public dynamic PersonBusinessObject
        {
            get
            {
                return pbl_;
            }
            set
            {
                pbl_ = value;
            }
        }


        /// <summary>
        /// The event is registered and the old files cleaned before the check on bl_. When bl_ is
        /// null no task starts, and the newly registered event stays unsignaled. Offline cleanup
        /// removes .pers files created more than one hour ago.
        /// </summary>
        public void saveAsync()
        {
            AutoResetEvent syncO = new AutoResetEvent(false);
            lock (storeHouse.saveSync)
            {
                storeHouse.saveSync[this.ClientID] = syncO;
            }

            if (SYRIVO.Service.ConfigCollection.isonline)
            {
                storeHouse.clean();
            }
            else
            {
                clearPersistanceFolderFolder(DateTime.Now - new TimeSpan(1, 0, 0));
            }

            if (bl_ != null)
            {
                // The time is taken before the task starts, so the saved timestamp is the call
                // time, not the time the task runs.
                var ts = DateTime.Now;

                Action sa = () =>
                {
                    try
                    {
                        this.saveBlocking(ts);
                    }
                    finally
                    {
                        // Set in finally so that anything waiting on the event is released even if
                        // saveBlocking throws.
                        syncO.Set();
                    }
                };
                Task.Factory.StartNew(sa);
            }

        }



        /// <summary>
        /// Builds four strings: business object XML, person data, AllgEfi JSON and stringCache
        /// JSON. Each has its own try, so a failure leaves only that string empty and the others
        /// are still saved.
        /// </summary>
        internal void saveBlocking(DateTime ts)
        {

            string _1 = "";
            string _2 = "";
            string _3 = "";
            string _4 = "";

            var sB = bl_;

            try
            {
                // A business object whose type name contains BT_Kundendatenbank is never
                // persisted; the method returns before anything is written.
                if (sB.GetType().Name.Contains("BT_Kundendatenbank"))
                {
                    return;
                }

                var mS = new MemoryStream();

                sB.XmlSchreiben(mS);


                // GetBuffer returns the whole internal buffer, which can be longer than the data,
                // so decoding is limited to mS.Length.
                _1 = Encoding.Default.GetString(mS.GetBuffer(), 0, (int)mS.Length);
            }
            catch (Exception ex)
            {
                ConfigCollection.Log(ConfigCollection.Log_severity.logic_Exception, 7001, "saveAsync BL", ex.ToString(), false);
            }

            try
            {
                // When KundenDatenUebernahmeDialogAnzeigen returns true, PersonBusinessObject is
                // replaced by LiefereGeschaeftsvorgangMitKunden before saving; otherwise whatever
                // person object was set earlier is saved.
                if (sB != null && sB.KundenDatenUebernahmeDialogAnzeigen())
                {
                    PersonBusinessObject = sB.LiefereGeschaeftsvorgangMitKunden();
                }

                if (PersonBusinessObject != null)
                {
                    var ms = new MemoryStream();
                    PersonBusinessObject.Speichern(ms);

                    _2 = Encoding.Default.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                }
            }
            catch (Exception ex)
            {
                ConfigCollection.Log(ConfigCollection.Log_severity.logic_Exception, 7001, "saveAsync BLP", ex.ToString(), false);
            }

            try
            {
                if (this.allgEfi_ != null)
                {
                    var dcjs = new DataContractJsonSerializer(this.allgEfi_.GetType());
                    var ms = new MemoryStream();
                    dcjs.WriteObject(ms, this.allgEfi_);
                    _3 = Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                }
                else
                {
                    _3 = "";
                }
            }
            catch (Exception ex)
            {
                ConfigCollection.Log(ConfigCollection.Log_severity.logic_Exception, 7001, "saveAsync Allg", ex.ToString(), false);
            }



            {
                try
                {
                    var dcjs = new DataContractJsonSerializer(this.stringCache.GetType());
                    var ms = new MemoryStream();
                    // The reader lock waits at most 1000 ms; on timeout an exception is raised and
                    // lands in the catch below with _4 left empty.
                    this.stringCacheLock.AcquireReaderLock(1000);
                    dcjs.WriteObject(ms, this.stringCache);
                    this.stringCacheLock.ReleaseReaderLock();
                    _4 = Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                }
                catch (Exception ex)
                {
                    // Releases the lock only when it is held, so a failure inside WriteObject does
                    // not leave the reader lock held, and a timeout does not release a lock that
                    // was never taken.
                    if (this.stringCacheLock.IsReaderLockHeld)
                        this.stringCacheLock.ReleaseReaderLock();
                    ConfigCollection.Log(ConfigCollection.Log_severity.logic_Exception, 7001, "saveAsync Allg", ex.ToString(), false);
                }

            }


            try
            {
                if (SYRIVO.Service.ConfigCollection.isonline)
                {
                    using (var lg = new Logger())
                    {
                        lg.in_up_T_sessDat(this.clientID.ToString(), ts,
                            BLType, _1, _2, _3, _4);

                        ConfigCollection.Log(ConfigCollection.Log_severity.debug, 7001, "saveAsync DB", "saved: stringCache.Count" + this.stringCache.Count.ToString(), false);
                    }
                }
                else
                {

                    // Offline file layout: the type name and the four strings, each UTF-8 encoded
                    // and followed by one zero byte. For example, type "A" with four empty strings
                    // gives the bytes 41 00 00 00 00 00. The name is the client id plus a new
                    // Guid, so every save adds a file, and readers pick the newest one.
                    var bl = new List<byte>();
                    bl.AddRange(Encoding.UTF8.GetBytes(this.BLType));
                    bl.AddRange(new byte[1]);
                    bl.AddRange(Encoding.UTF8.GetBytes(_1));
                    bl.AddRange(new byte[1]);
                    bl.AddRange(Encoding.UTF8.GetBytes(_2));
                    bl.AddRange(new byte[1]);
                    bl.AddRange(Encoding.UTF8.GetBytes(_3));
                    bl.AddRange(new byte[1]);
                    bl.AddRange(Encoding.UTF8.GetBytes(_4));
                    bl.AddRange(new byte[1]);
                    File.WriteAllBytes(Path.Combine(PersistanceFolder, this.ClientID.ToString() + Guid.NewGuid().ToString() + ".pers"), bl.ToArray());
                }
            }
            catch (Exception ex)
            {
                ConfigCollection.Log(ConfigCollection.Log_severity.logic_Exception, 7001, "saveAsync DB", ex.ToString(), false);
            }
        }




        /// <summary>
        /// Unlike saveAsync, the event is registered only when bl_ is set, and no cleanup runs
        /// before the task.
        /// </summary>
        public void saveBLOnlyAsync()
        {

            if (bl_ != null)
            {
                AutoResetEvent syncO = new AutoResetEvent(false);
                lock (storeHouse.saveSync)
                {
                    storeHouse.saveSync[this.ClientID] = syncO;
                }

                // Set is reached only if saveBLOnlySync returns normally; an exception from it
                // leaves the event unsignaled.
                Action sa = () =>
                    {
                        this.saveBLOnlySync();
                        syncO.Set();
                    };
                Task.Factory.StartNew(sa);

            }
        }

        /// <summary>
        /// Runs synchronously and stores only the business object and AllgEfi. Offline, it copies
        /// the person and cache fields from the newest earlier file so that the new file still
        /// holds them. The AllgEfi serialization here has no try, so its exceptions reach the
        /// caller.
        /// </summary>
        public void saveBLOnlySync()
        {

            //nur BL + Allg; Sorgt dafür, daß Aktualisierung nach 
            //bisher noch nicht gesehene Kunden Änderung berücksichtigt wird

            var ts = DateTime.Now;

            string _1 = "";
            string _3 = "";

            if (bl_ != null)
            {
                if (bl_.GetType().Name.Contains("BT_Kundendatenbank"))
                {
                    return;
                }

                try
                {
                    var mS = new MemoryStream();

                    bl_.XmlSchreiben(mS);

                    _1 = Encoding.Default.GetString(mS.GetBuffer(), 0, (int)mS.Length);
                }
                catch (Exception ex)
                {
                    ConfigCollection.Log(ConfigCollection.Log_severity.logic_Exception, 7001, "saveBLOnlyAsync BL", ex.ToString(), false);
                }
            }

            if (this.allgEfi_ != null)
            {
                var dcjs = new DataContractJsonSerializer(this.allgEfi_.GetType());
                var ms = new MemoryStream();
                dcjs.WriteObject(ms, this.allgEfi_);
                _3 = Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
            }

            try
            {
                if (SYRIVO.Service.ConfigCollection.isonline)
                {
                    using (var lg = new Logger())
                    {
                        // The online call passes only the type, the XML and the AllgEfi JSON, and
                        // storeHouse.clean runs after it.
                        lg.in_up_T_sessDat(this.clientID.ToString(), ts,
                            BLType, _1, _3);
                        storeHouse.clean();
                    }
                }
                else
                {
                    string _2 = "";
                    string _5 = "";

                    Dictionary<string, string> d = getPersistanceData(this.ClientID);
                    // Without an earlier file the person and cache fields are written empty; with
                    // one, the dictionary always has all five keys because getPersistanceData
                    // fills every key once a file is found.
                    if (d.Count > 0)
                    {
                        _2 = d["PL_Person"];
                        _5 = d["Meta_Data"];
                    }

                    var bl = new List<byte>();
                    bl.AddRange(Encoding.UTF8.GetBytes(BLType));
                    bl.AddRange(new byte[1]);
                    bl.AddRange(Encoding.UTF8.GetBytes(_1));
                    bl.AddRange(new byte[1]);
                    bl.AddRange(Encoding.UTF8.GetBytes(_2));
                    bl.AddRange(new byte[1]);
                    bl.AddRange(Encoding.UTF8.GetBytes(_3));
                    bl.AddRange(new byte[1]);
                    bl.AddRange(Encoding.UTF8.GetBytes(_5));
                    bl.AddRange(new byte[1]);
                    File.WriteAllBytes(Path.Combine(PersistanceFolder, this.ClientID.ToString() + Guid.NewGuid().ToString() + ".pers"), bl.ToArray());
                    // Here cleanup runs after the write, so the file just written is newer than
                    // the one-hour cutoff and survives.
                    clearPersistanceFolderFolder(DateTime.Now - new TimeSpan(1, 0, 0));
                }


            }
            catch (Exception ex)
            {
                ConfigCollection.Log(ConfigCollection.Log_severity.logic_Exception, 7001, "saveBLOnlyAsync DB", ex.ToString(), false);
            }
        }


        /// <summary>
        /// Recomputed on every access. Online, the path comes from the executing assembly's
        /// CodeBase with the URI prefix removed and Directory.GetParent applied twice. Offline, it
        /// is a fixed subfolder chain under the user's Personal folder. Either way the folder is
        /// created when missing, so callers can write to it at once.
        /// </summary>
        public static string PersistanceFolder
        {
            get
            {
                string cDir = "";
                if (SYRIVO.Service.ConfigCollection.isonline)
                {
                    cDir = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                    cDir = cDir.Replace("file:///", "");

                    cDir = Path.GetDirectoryName(cDir);
                    cDir = Directory.GetParent(cDir).ToString() + "\\";
                    cDir = Directory.GetParent(cDir).ToString() + "\\Persistance\\";
                }
                else
                {
                    cDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    cDir = Path.Combine(cDir, "EvradorBT");
                    cDir = Path.Combine(cDir, "SYRIVO.Net");
                    cDir = Path.Combine(cDir, "Persistance");

                    if (!cDir.EndsWith("\\"))
                    {
                        cDir += "\\";
                    }
                }

                if (!Directory.Exists(cDir))
                {
                    Directory.CreateDirectory(cDir);
                }
                return cDir;
            }
        }

        /// <summary>
        /// Deletes every file in the folder with a creation time before maxD, whatever client it
        /// belongs to. Any exception ends the loop and is swallowed, so files after a failing one
        /// stay.
        /// </summary>
        public static void clearPersistanceFolderFolder(DateTime maxD)
        {
            try
            {
                foreach (var f in Directory.GetFiles(Store.PersistanceFolder))
                {
                    if (File.GetCreationTime(f) < maxD)
                    {
                        File.Delete(f);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reads only the newest file for the client, judged by last write time. It returns an
        /// empty dictionary when no such file exists, and all five keys when one does.
        /// </summary>
        public static Dictionary<string, string> getPersistanceData(Guid clientID)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            var neuestes = Directory.EnumerateFiles(Store.PersistanceFolder, clientID.ToString() + "*.pers")
                .OrderByDescending(x => File.GetLastWriteTime(x)).FirstOrDefault();
            if (neuestes != null)
            {
                FileStream fileStr = File.OpenRead(neuestes);
                byte[] d = new byte[fileStr.Length];
                fileStr.Read(d, 0, d.Length);
                fileStr.Close();

                // Each field runs up to the next zero byte, and Skip(length + 1) steps over that
                // byte. For bytes 41 00 42 00, "typ" is "A" and "BL" is "B". A short file yields
                // empty strings for the remaining keys, because TakeWhile on an empty array
                // returns nothing.
                byte[] tmp =
                    d.TakeWhile(x => x != 0).ToArray();
                ret["typ"] = Encoding.UTF8.GetString(tmp);
                d = d.Skip(tmp.Length + 1).ToArray();


                tmp =
                  d.TakeWhile(x => x != 0).ToArray();
                ret["BL"] = Encoding.UTF8.GetString(tmp);
                d = d.Skip(tmp.Length + 1).ToArray();


                tmp =
                    d.TakeWhile(x => x != 0).ToArray();
                ret["PL_Person"] = Encoding.UTF8.GetString(tmp);
                d = d.Skip(tmp.Length + 1).ToArray();

                tmp =
                  d.TakeWhile(x => x != 0).ToArray();
                ret["Allg_Shit"] = Encoding.UTF8.GetString(tmp);
                d = d.Skip(tmp.Length + 1).ToArray();


                tmp =
                  d.TakeWhile(x => x != 0).ToArray();
                ret["Meta_Data"] = Encoding.UTF8.GetString(tmp);
            }

            return ret;
        }

        /// <summary>
        /// Throws when the ServiceKonfiguration entry is missing and returns unchanged when
        /// DS_UseSHRINK is false. Otherwise it first pulls the shared cache through
        /// storeHouse.syncStoreStringCache, then replaces each flattened entry's Schluessel and
        /// AnzeigeText with "{key}". Strings not yet cached are added and also recorded in newOnes,
        /// which is then sent to storeHouse.addStoreStringCache.
        /// </summary>
        internal void shrink(List<BT_ErfassungsfeldInfo> eis, List<KeyValuePair<int, string>> newOnes)
        {

            var sc = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
            if (sc == null)
            {
                throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");
            }

            if (!sc.DS_UseSHRINK)
            {
                return;
            }

            storeHouse.syncStoreStringCache(this);

            foreach (var it in Base<int>.flatList(eis))
            {

                stringCacheLock.AcquireReaderLock(1000);
                if (!stringCache.Values.Contains(it.Schluessel))
                {
                    // The reader lock is upgraded for the insert and then downgraded through the
                    // cookie, so the lookup and ReleaseReaderLock that follow still run under the
                    // reader lock.
                    LockCookie lc = stringCacheLock.UpgradeToWriterLock(1000);
                    // New keys are the current Count, so a cache holding keys 0 and 1 gets key 2.
                    // Keys stay dense only while entries are added this way.
                    var key = stringCache.Count;
                    stringCache.Add(key, it.Schluessel);
                    stringCacheLock.DowngradeFromWriterLock(ref lc);
                    newOnes.Add(new KeyValuePair<int, string>(key, it.Schluessel));
                }

                // Single requires the string to appear under exactly one key; a value stored twice
                // makes it throw. For example, "c" under key 2 becomes "{2}".
                it.Schluessel = "{" + stringCache.Single(x => x.Value == it.Schluessel).Key.ToString() + "}";

                if (!stringCache.Values.Contains(it.AnzeigeText))
                {

                    LockCookie lc = stringCacheLock.UpgradeToWriterLock(1000);
                    var key = stringCache.Count;
                    stringCache.Add(key, it.AnzeigeText);
                    stringCacheLock.DowngradeFromWriterLock(ref lc);
                    newOnes.Add(new KeyValuePair<int, string>(key, it.AnzeigeText));
                }
                it.AnzeigeText = "{" + stringCache.Single(x => x.Value == it.AnzeigeText).Key.ToString() + "}";


                stringCacheLock.ReleaseReaderLock();

            }


            if (newOnes.Count > 0)
            {
                storeHouse.addStoreStringCache(this, newOnes);
            }

        }

        /// <summary>
        /// Guards stringCache for shrink, shrunk and the JSON serialization in saveBlocking.
        /// </summary>
        internal ReaderWriterLock stringCacheLock = new ReaderWriterLock(); //serialize in position/sync
        internal SortedList<int, string> stringCache = new SortedList<int, string>();


        /// <summary>
        /// Reverses shrink: after syncing the cache, every braced Schluessel and nonblank braced
        /// AnzeigeText is parsed as an int key and replaced by the cached string. A null list
        /// returns at once.
        /// </summary>
        internal void shrunk(List<BT_ErfassungsfeldInfo> eis)
        {

            if (eis == null)
            {
                return;
            }

            storeHouse.syncStoreStringCache(this);

            foreach (var it in Base<int>.flatList(eis))
            {
                stringCacheLock.AcquireReaderLock(1000);
                if (it.Schluessel.StartsWith("{") && it.Schluessel.EndsWith("}"))
                {
                    // For "{2}", Substring(1, 1) gives "2", and int.Parse turns it into key 2.
                    int key = int.Parse(it.Schluessel.Substring(1, it.Schluessel.Length - 2));
                    string val = stringCache.SingleOrDefault(x => x.Key == key).Value;
                    if (val != null)
                    {
                        it.Schluessel = val;
                    }
                    else
                    {
                        // The lock is released before logging and throwing, so a missing
                        // Schluessel key does not leave the reader lock held.
                        stringCacheLock.ReleaseReaderLock();
                        ConfigCollection.Log(ConfigCollection.Log_severity.logic_Exception, 7001, "store shrunk", "SHRUNK: Key {" + key + "} not found! CacheLength=" + stringCache.Count, false);
                        throw new Exception("SHRUNK: Key {" + key + "} not found! CacheLength=" + stringCache.Count);
                    }

                }


                if (!string.IsNullOrWhiteSpace(it.AnzeigeText) && it.AnzeigeText.StartsWith("{") && it.AnzeigeText.EndsWith("}"))
                {
                    int key = int.Parse(it.AnzeigeText.Substring(1, it.AnzeigeText.Length - 2));
                    // SingleOrDefault on a missing key yields a default pair, so an unknown
                    // AnzeigeText key sets the text to null instead of throwing.
                    var val = stringCache.SingleOrDefault(x => x.Key == key).Value;
                    it.AnzeigeText = val;
                }


                stringCacheLock.ReleaseReaderLock();

            }
        }


    }

}
