/*
 * Keeps the per-session state for one user: an object handed in through storeBL and its serialized
 * text in data, cached check and output results, and records that are loaded when first read
 * through DB_get and saved as JSON through DB_set. The setters for data, ba, bl and ta call
 * Session_set(false) only when the value changes. aD, uD and oD keep what they load in backing
 * fields, and their setters serialize with DataContractJsonSerializer before passing the text to
 * DB_set. storeBL resets the result caches when the key changes, waits for any earlier
 * serialization, then serializes either inline or on a task. Wait4LastSerialize blocks until that
 * serialization finishes, for up to ten seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service;
using CalneDex.CYVELIA;


namespace CalneDex.SV.h
{
    public sealed partial class Store : IDisposable
    {
        /// <summary>
        /// Marked so that data-contract serialization leaves it out, like every member below that
        /// carries this attribute.
        /// </summary>
        [IgnoreDataMember]
        public BT_ErfassungsfeldInfo lastSendData;
        /// <summary>
        /// Backing fields for data, ba, bl and ta. Their setters call Session_set when the value
        /// changes.
        /// </summary>
        private string data_;
        private List<byte> ba_;
        private string bl_;
        private int ta_;
        [IgnoreDataMember]
        internal PP_Data printData;
        private BT_ErfassungsfeldInfo aD_;
        private List<UserData> uD_;
        private OptionData oD_;
        /// <summary>
        /// Holds the object last passed to storeBL. It is read and written through the dynamic oBL
        /// property.
        /// </summary>
        object oBL_;
        int oBL_cap;
        /// <summary>
        /// Signal for the most recent storeBL call. The serialization work sets it, disposes it and
        /// clears this field, and Wait4LastSerialize waits on it.
        /// </summary>
        AutoResetEvent _lastSerialize;
        /// <summary>
        /// Task of a storeBL serialization that is still running. The next storeBL waits on it, and
        /// the work clears it when it is done.
        /// </summary>
        Task seralizeTaks;
        [IgnoreDataMember]
        public int runningTasks;
        public Task checkTask;
        [IgnoreDataMember]
        public BT_ErfassungsfeldInfo last_checkData;
        [IgnoreDataMember]
        public List<BT_AusgabeObjekt> last_ausgabe;
        [IgnoreDataMember]
        public List<BT_ErfassungsfeldInfo> last_ausgabe_resp;
        public bool last_checkData_is_new;
        public string last_ausgabe_ser;
        [IgnoreDataMember]
        public BT_ErfassungsfeldInfo pagePrefetchResult;
        public string pagePrefetch_ser;
        private string _id;
        private string _key;
        private int sessionSetCount;
        private Task Session_set_Task;

        [IgnoreDataMember]
        public string CacheLastAusgabe { get; set; }
        [IgnoreDataMember]
        public bool LastCalcIsCurrent { get; set; }
        [IgnoreDataMember]
        public string Cache_LastRahmenData { get; set; }

        /// <summary>
        /// Exposed under the data-member name "stringCache_v1". The property has no setter, so
        /// callers change the dictionary in place.
        /// </summary>
        Dictionary<string, StringCacheAc> _stringCache = new Dictionary<string, StringCacheAc>();
        [DataMember(Name = "stringCache_v1")]
        public Dictionary<string, StringCacheAc> StringCache
        {
            get
            {
                return _stringCache;
            }
        }
        List<Tuple<int, AutoResetEvent>> _oBL_Waits = new List<Tuple<int, AutoResetEvent>>();
        List<Tuple<int, AutoResetEvent>> _lastCalls_Waits = new List<Tuple<int, AutoResetEvent>>();
        List<BT_ErfassungsfeldInfo> _shitSetQ = new List<BT_ErfassungsfeldInfo>();
        /// <summary>
        /// Starts as true and goes back to true when storeBL gets a new key, while clearBLandWFdata
        /// sets it to false.
        /// </summary>
        public bool last_checkresult = true;
        Guid last_Check = Guid.Empty;
        public int pagePrefetch_Tab = -1;
        public Dictionary<string, EiM> _shitPrefetch = new Dictionary<string, EiM>();
        public List<Task> _shitPrefetchTask = new List<Task>();
        public List<PrefetchData> _shitPrefetchParas = new List<PrefetchData>();
        [IgnoreDataMember]
        public AutoResetEvent _shitPrefetchWait4Start = new AutoResetEvent(true);
        bool noSessionSaving = true;

        /// <summary>
        /// The setter replaces the whole dictionary. The flag properties below read keys from
        /// whichever dictionary is current.
        /// </summary>
        Dictionary<string, string> _paras = new Dictionary<string, string>();
        public Dictionary<string, string> paras
        {
            get
            {
                return _paras;
            }
            set
            {
                _paras = value;
            }
        }

        List<string> _msgs = new List<string>();
        public List<string> msgs { get { return _msgs; } }

        /// <summary>
        /// True whenever the key is present, whatever its value.
        /// </summary>
        public bool isNAVIALL { get { return paras.ContainsKey("URL_FLAG_NaviAll"); } }

        /// <summary>
        /// Needs the key to be present and the value to match exactly, case included.
        /// </summary>
        public bool isKundenversion { get { return paras.ContainsKey("SiteType") && paras["SiteType"] == "KundenVersion"; } }
        public bool isFA_Tablet { get { return paras.ContainsKey("CallApp") && paras["CallApp"] == "fa_tablet"; } }

        /// <summary>
        /// Returns null when the key is missing, so callers can tell "not given" apart from an
        /// empty value.
        /// </summary>
        public string ZebraUserID
        {
            get
            {
                if (paras.ContainsKey("ZebraUserID") == false)
                {
                    return null;

                }
                else
                {
                    return paras["ZebraUserID"];

                }

            }
        }

        /// <summary>
        /// Set when the object is created, and refreshed by the constructor and by each storeBL
        /// call.
        /// </summary>
        DateTime ts_ = DateTime.Now;
        public DateTime ts { get { return ts_; } set { ts_ = value; } }

        public string data
        {
            // String comparison is by value, so assigning the same text again does not call
            // Session_set.
            get { return data_; }
            set
            {
                if (data_ != value)
                {
                    data_ = value;
                    Session_set(false);
                }
            }
        }
        public List<byte> ba
        {
            // The != test compares list references, so an equal but different list still calls
            // Session_set, while changing the current list in place does not.
            get { return ba_; }
            set
            {
                if (ba_ != value)
                {
                    ba_ = value;
                    Session_set(false);
                }
            }
        }
        public string bl
        {
            get { return bl_; }
            set
            {
                if (bl_ != value)
                {
                    bl_ = value;
                    Session_set(false);
                }
            }
        }
        public int ta
        {
            get { return ta_; }
            set
            {
                if (ta_ != value)
                {
                    ta_ = value;
                    Session_set(false);
                }
            }
        }
        Guid sID_ = Guid.Empty;
        /// <summary>
        /// Write-once: a value is accepted only while the field is still Guid.Empty. Assigning
        /// Guid.Empty leaves it open for a later value.
        /// </summary>
        public Guid sID { get { return sID_; } set { if (sID_ == Guid.Empty) { sID_ = value; } } }

        public bool isDEBUGuser { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public BT_ErfassungsfeldInfo aD
        {
            get
            {
                // Loads only while aD_ is null and bl is set. For example, with bl "X" the stored
                // text is read under "Allg_X". Blank text leaves aD_ null, so the next read tries
                // again.
                if (aD_ == null && this.bl != null)
                {
                    var aD_string = DB_get("Allg_" + bl);
                    if (string.IsNullOrWhiteSpace(aD_string) == false)
                    {
                        var bytes = Encoding.UTF8.GetBytes(aD_string);
                        // The literal text "null" is what the setter stores for a null value. In
                        // that case the bytes come from base64-decoding oD.VE[bl] if that entry
                        // exists, and otherwise "null" is parsed and yields null.
                        if (aD_string == "null")
                        {
                            if (oD != null)
                            {
                                if (oD.VE.ContainsKey(bl))
                                {
                                    bytes = Convert.FromBase64String(oD.VE[bl]);
                                }
                            }
                        }
                        MemoryStream xstr = new MemoryStream(bytes);
                        // This read has no try block, so a parse error goes back to the caller of
                        // aD.
                        var ser = new DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo));
                        aD_ = ser.ReadObject(xstr) as BT_ErfassungsfeldInfo;
                    }
                }
                return aD_;
            }
            set
            {
                // The field is assigned first, so the in-memory value holds even if the write
                // fails. A failed write is only logged.
                aD_ = value;
                try
                {
                    var ser = new DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo));
                    var str = new MemoryStream();
                    ser.WriteObject(str, value);
                    str.Flush();
                    // GetBuffer can return an array longer than the data written, so the length is
                    // limited to the stream's Length.
                    var dat = Encoding.UTF8.GetString(str.GetBuffer(), 0, (int)str.Length);
                    hlp.LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4390, "Store.aD_set", "_id:" + (this._id == null ? "<null>" : this._id) + ",DBid:" + DBid.ToString(), ConfigCollection.Log_severity.info), sID.ToString());
                    DB_set("Allg_" + bl, dat);
                }
                catch (Exception ex)
                {
                    hlp.LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4390, "Store.aD_set", ex.ToString(), ConfigCollection.Log_severity.info), sID.ToString());
                }
            }
        }


        [System.Runtime.Serialization.IgnoreDataMember]
        public UserData cuD
        {
            // Gives the first profile whose A00_Profile equals oD.OpI_00, or null if none matches.
            // Reading it loads both uD and oD if needed.
            get
            {
                var result = uD.FirstOrDefault(x => { return x.A00_Profile == oD.OpI_00; });
                return result;
            }
        }


        [System.Runtime.Serialization.IgnoreDataMember]
        public List<UserData> uD
        {
            get
            {
                if (uD_ == null)
                {
                    var str = DB_get("userData");
                    // Only a null result counts as missing: it seeds one "Standard" profile and
                    // writes that list back. An empty string goes on to the parse branch.
                    if (str == null)
                    {
                        uD_ = new List<UserData>();
                        uD_.Add(new UserData() { A00_Profile = "Standard" });
                        try
                        {
                            var ser = new DataContractJsonSerializer(typeof(List<UserData>));
                            var com = new MemoryStream();
                            ser.WriteObject(com, uD_);
                            com.Flush();
                            str = Encoding.UTF8.GetString(com.GetBuffer(), 0, (int)com.Length);
                            DB_set("userData", str);
                        }
                        catch (Exception ex)
                        {
                            ConfigCollection.Log(ConfigCollection.Log_severity.info, 4379, "Store.uD_get", ex.ToString());
                        }
                    }
                    else
                    {
                        MemoryStream xstr = new MemoryStream(Encoding.UTF8.GetBytes(str));
                        var ser = new DataContractJsonSerializer(typeof(List<UserData>));
                        uD_ = ser.ReadObject(xstr) as List<UserData>;
                        if (uD_ != null)
                        {
                            // By now uD_ is non-null, so the uD property returns it without
                            // loading again. Null entries are dropped.
                            uD_ = uD.Where(x => { return x != null; }).ToList();
                        }
                        // If nothing is left after filtering, a "Standard" profile is put in
                        // memory, but unlike the missing case it is not saved.
                        if (uD_ == null || uD_.Count == 0)
                        {
                            uD_ = new List<UserData>();
                            uD_.Add(new UserData() { A00_Profile = "Standard" });
                        }
                    }
                }
                return uD_;
            }
            set
            {
                uD_ = value;
                try
                {
                    var ser = new DataContractJsonSerializer(typeof(List<UserData>));
                    var str = new MemoryStream();
                    ser.WriteObject(str, value);
                    str.Flush();
                    var dat = Encoding.UTF8.GetString(str.GetBuffer(), 0, (int)str.Length);
                    DB_set("userData", dat);
                }
                catch (Exception ex)
                {
                    hlp.LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4390, "Store.uD_set", ex.ToString(), ConfigCollection.Log_severity.info), sID.ToString());
                }
            }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public OptionData oD
        {
            get
            {
                if (oD_ == null)
                {
                    var str = DB_get("optionData");
                    if (str == null)
                    {
                        oD_ = new OptionData();
                        try
                        {
                            var ser = new DataContractJsonSerializer(typeof(OptionData));
                            var com = new MemoryStream();
                            ser.WriteObject(com, oD_);
                            com.Flush();
                            str = Encoding.UTF8.GetString(com.GetBuffer(), 0, (int)com.Length);
                            DB_set("optionData", str);
                        }
                        catch (Exception ex)
                        {
                            hlp.LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4390, "Store.oD_get", ex.ToString(), ConfigCollection.Log_severity.info), sID.ToString());
                        }
                    }
                    else
                    {
                        // A parse failure is logged and leaves oD_ null. The check below then puts
                        // a fresh default in its place.
                        try
                        {
                            MemoryStream xstr = new MemoryStream(Encoding.UTF8.GetBytes(str));
                            var ser = new DataContractJsonSerializer(typeof(OptionData));
                            oD_ = ser.ReadObject(xstr) as OptionData;
                            if (oD_ == null)
                            {
                                oD_ = new OptionData();
                            }
                        }
                        catch (Exception ex)
                        {
                            hlp.LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4390, "Store.oD_get", ex.ToString(), ConfigCollection.Log_severity.info), sID.ToString());
                        }
                    }
                }
                if (oD_ == null)
                {
                    oD_ = new OptionData();
                }
                if (oD_ != null)
                {
                    // The steps run one after another, so Version 1 goes 1→2→3→4→5 and ends with
                    // OpI_06 = 0. These upgrades change only the object in memory and are not
                    // passed to DB_set here.
                    if (oD_.Version == 1)
                    {
                        oD_.OpI_02 = false; oD_.Version = 2;
                    }
                    if (oD_.Version == 2)
                    {
                        oD_.OpI_05 = true; oD_.Version = 3;
                    }
                    if (oD_.Version == 3)
                    {
                        oD_.OpI_05 = false; oD_.Version = 4;
                    }
                    if (oD_.Version == 4)
                    {
                        oD_.Version = 5;
                        oD_.OpI_06 = 0;
                    }
                    // Applied on every read, whatever the version, so OpI_05 is always false when
                    // oD returns.
                    oD_.OpI_05 = false;
                }
                return oD_;
            }
            set
            {
                oD_ = value;
                try
                {
                    var ser = new DataContractJsonSerializer(typeof(OptionData));
                    var str = new MemoryStream();
                    ser.WriteObject(str, value);
                    str.Flush();
                    var dat = Encoding.UTF8.GetString(str.GetBuffer(), 0, (int)str.Length);
                    DB_set("optionData", dat);
                }
                catch (Exception ex)
                {
                    hlp.LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4390, "Store.oD_set", ex.ToString(), ConfigCollection.Log_severity.info), sID.ToString());
                }
            }
        }

        /// <summary>
        /// Same test as isKundenversion.
        /// </summary>
        [IgnoreDataMember]
        public bool Kundenversion { get { return paras.ContainsKey("SiteType") && paras["SiteType"] == "KundenVersion"; } }

        /// <summary>
        /// True only when the value is exactly "true".
        /// </summary>
        [IgnoreDataMember]
        public bool UID { get { return paras.ContainsKey("isUID") && paras["isUID"] == "true"; } }

        /// <summary>
        /// Typed dynamic, so member access on the stored object is resolved at run time.
        /// </summary>
        private dynamic oBL
        {
            get { return oBL_; }
            set { oBL_ = value; }
        }

        public bool HasOBL { get { return oBL != null; } }

        public Store()
        {
            ts = DateTime.Now;
            isMasterUser = false;
            isDEBUGuser = false;
        }

        public void storeBL(object obl, string b, bool sync = false)
        {
            // A new key b clears the cached results of the old one. ta goes through its setter and
            // so calls Session_set if it was not already 0.
            if (bl != b)
            {
                ta = 0;
                last_ausgabe = null;
                last_ausgabe_resp = null;
                last_Check = Guid.Empty;
                last_checkData = null;
                last_checkresult = true;
                pagePrefetchResult = null;
                last_ausgabe_ser = null;
            }
            // Blocks the caller until an earlier serialization finishes, so two of them never
            // write data at the same time.
            if (seralizeTaks != null)
            {
                seralizeTaks.Wait();
            }
            oBL = obl;
            bl = b;
            // Each call gets its own event, captured in a local. The work therefore signals the
            // event of its own call even if the field has been replaced by then.
            var loc_lastSerialize = new AutoResetEvent(false);
            _lastSerialize = loc_lastSerialize;
            Action<object> work = (_o) =>
            {
                try
                {
                    // The dynamic cast picks the seralize overload from the runtime type of obl.
                    // Any exception is swallowed and leaves data unchanged.
                    data = seralize((dynamic)obl);
                }
                catch
                {
                }
                seralizeTaks = null;
                hlp.LOG(new Tuple<int, string, string, ConfigCollection.Log_severity>(4390, "Store", "Store storeBL seralize ready (" + (string.IsNullOrWhiteSpace(data) ? "0" : data.Length.ToString()) + ")", ConfigCollection.Log_severity.info), sID.ToString());
                // Sets the event only if its handle is still open.
                if (!loc_lastSerialize.SafeWaitHandle.IsClosed)
                {
                    loc_lastSerialize.Set();
                }
                // Disposes whatever event the field holds and then clears it, so
                // Wait4LastSerialize returns at once afterwards.
                if (_lastSerialize != null)
                {
                    _lastSerialize.Dispose();
                }
                _lastSerialize = null;
            };
            // With sync the work runs on the caller's thread and seralizeTaks stays null.
            if (sync)
            {
                work(null);
            }
            else
            {
                seralizeTaks = Task.Factory.StartNew(work, null);
            }
            // The timestamp records when the work was scheduled, not when serialization finished.
            ts = DateTime.Now;
        }

        /// <summary>
        /// Waits at most 10000 ms. It returns at once when no serialization is pending and does not
        /// report whether the wait timed out.
        /// </summary>
        public void Wait4LastSerialize()
        {
            if (_lastSerialize != null)
            {
                _lastSerialize.WaitOne(10000);
            }
        }

        public void clearBLandWFdata(bool BLonly)
        {
            oBL = null;
            data = "";
            ta = 0;
            // Goes through the aD setter, which serializes null as "null" and stores it under the
            // still-current key. This happens before bl is cleared.
            aD = null;
            LastCalcIsCurrent = false;
            CacheLastAusgabe = "";
            // The lists are cleared in place, so other holders of the same list see them empty.
            if (last_ausgabe != null)
            {
                last_ausgabe.Clear();
            }
            if (last_ausgabe_resp != null)
            {
                last_ausgabe_resp.Clear();
            }
            last_ausgabe_ser = "";
            last_checkData = null;
            last_checkresult = false;
            pagePrefetchResult = null;
            // When BLonly is true, bl keeps its key, so a later storeBL with the same key skips
            // the cache reset.
            if (!BLonly)
            {
                bl = "";
            }
        }
    }
}
