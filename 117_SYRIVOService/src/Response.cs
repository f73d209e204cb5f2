/*
 * Data contracts for the service's calls and replies. A caller's CallPara is passed into the
 * Response<T> constructor. The constructor may sleep for a configured delay, then stamps the
 * machine name, install path and main version onto that same CallPara. It then registers the
 * call's ID string under the current managed thread ID in the shared ConfigCollection._s_callIDs,
 * adds it as a message header and queues a session update. The finalizer removes that registration
 * again. Options carries user settings, validate_result describes one validation message, and
 * LoadData keeps a process-wide dictionary.
 */
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SYRIVO.Service
{
  [DataContract]
  public class ActData
  {
    [DataMember]
    public Guid ID { get; set; }
    [DataMember]
    public DateTime ts { get; set; }
    [DataMember]
    public String user { get; set; }
    [DataMember]
    public String description { get; set; }
    [DataMember]
    public String DataType { get; set; }

    public ActData()
    { 

    }
  }

  /// <summary>
  /// Parameter für die Funktionen der Schnittstelle
  /// </summary>
  [DataContract]
  [KnownType(typeof(Dictionary<String, List<BT_ErfassungsfeldInfo>>))]
  public class CallPara
  {
    [DataMember]
    public Guid client_id { get; set; }
    [DataMember]
    public Guid ServiceCall_id { get; set; }
    [DataMember]
    public DateTime CallTime { get; set; }
    [DataMember]
    public String respSystem { get; set; }
    /// <summary>
    /// Declared as Object, so the serializer accepts only types it knows. The KnownType attribute
    /// on this class admits a Dictionary of String to List&lt;BT_ErfassungsfeldInfo&gt;.
    /// </summary>
    [DataMember]
    public Object additionalData { get; set; }
    [DataMember]
    public List<String> commands { get; set; }
    [DataMember]
    public String Path { get; set; }
    [DataMember]
    public String UserCreds { get; set; }
    [DataMember]
    public String SelctProfile { get; set; }
    [DataMember]
    public String V { get; set; }
    /// <summary>
    /// Computed on every read as "Bld:" plus the executing assembly file's last write time in
    /// dd.MM.yyyy HH:mm:ss form. If that lookup throws, "&lt;None&gt;" is returned.
    /// </summary>
    [DataMember]
    public String DebugInfos
    {
      get
      {
        var buildInfo = "<None>";
        try
        {
          var trn_assm = Assembly.GetExecutingAssembly();
          buildInfo = "Bld:" + System.IO.File.GetLastWriteTime(trn_assm.Location).ToString("dd.MM.yyyy HH:mm:ss");
        }
        catch
        { }
        return buildInfo;
      }
      // The empty setter lets the serializer treat the property as read-write. Any incoming value
      // is discarded, so the receiving side always reports its own build time.
      set { }
    }

    [DataMember]
    public Boolean IsDirektlink { get; set; }
    [DataMember]
    public String CompleteProfileData { get; set; }

    [DataMember]
    public String nxtTab { get; set; }
    /// <summary>
    /// Deserialization skips field initializers and may assign null, so the getter replaces null
    /// with a new empty list and newOnes never returns null.
    /// </summary>
    private List<KeyValuePair<int, String>> newOnes_ = new List<KeyValuePair<int, string>>();
    [DataMember]
    public List<KeyValuePair<int, String>> newOnes
    {
      get 
      {
        if (newOnes_ == null)
        {
          newOnes_ = new List<KeyValuePair<int, String>>();
        }
        return newOnes_; 
      }
      set { newOnes_ = value; }
    }
    [DataMember]
    public String strKunde2Load { get; set; }

    /// <summary>
    /// Deserialization does not run this, so commands is null when the payload omits it.
    /// </summary>
    public CallPara()
    {
      commands = new List<string>();
    }
  }
  [DataContract]
  public class LogCallPara
  {
    [DataMember]
    public Guid ServiceCall_id { get; set; }
    [DataMember]
    public DateTime client_CallTime { get; set; }
    [DataMember]
    public Double client_duration { get; set; }

  }

  [DataContract]
  public class Response<T>
  {
    [DataMember]
    public Guid _id { get; set; }
    [DataMember]
    public CallPara callPara { get; set; }
    [DataMember]
    public Dictionary<ErrorSources, Dictionary<validate_para, List<validate_result>>> err;
    [DataMember]
    public T data;

    public Response(CallPara p)
    {
      // Both settings are read through as-casts. If a lookup yields null or another type, the
      // constructor throws a NullReferenceException when s_cfg or ver is used.
      var s_cfg = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
      var ver = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("BT_Version") as SYRIVO.Net.Global.Konfiguration.BT_VersionKonfiguration;

      var respDelayTime = s_cfg.ResponseDelayTime;
      // Only positive values pause. The thread then blocks for that many milliseconds before the
      // reply is built, so 500 delays each reply by half a second.
      if (respDelayTime > 0)
      {
        System.Threading.Thread.Sleep(respDelayTime);
      }
      
      this.err = new Dictionary<ErrorSources, Dictionary<validate_para, List<validate_result>>>();
      // callPara is the caller's own object, not a copy, so the writes below to respSystem, Path
      // and V also change p for the caller.
      this.callPara = p;
      this.callPara.respSystem = System.Environment.MachineName;
      this.callPara.Path = Directory.GetParent(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase.Replace(@"file:///", ""))).FullName; ;
      this.callPara.V = ver.BT_Hauptversion;

      // This must follow the callPara assignment, because the registration reads its
      // ServiceCall_id and client_id.
      init_s_callIDs();
    }
    public Response()
    {
      this.err = new Dictionary<ErrorSources, Dictionary<validate_para, List<validate_result>>>();
      this.callPara = new CallPara();
      this.callPara.respSystem = System.Environment.MachineName;

      init_s_callIDs();
    }

    /// <summary>
    /// Stores "ServiceCall_id;client_id" under the current managed thread ID, replacing any earlier
    /// entry for that thread. Locking the dictionary object serializes this write with the
    /// finalizer's removal.
    /// </summary>
    private void init_s_callIDs()
    {
      // remember CallID, eg to log errors
      lock (ConfigCollection._s_callIDs)
      {
        ConfigCollection._s_callIDs[System.Threading.Thread.CurrentThread.ManagedThreadId] = this.callPara.ServiceCall_id.ToString() + ";" + this.callPara.client_id.ToString();
      }

      // also add to message header, client may output in [debug/error] information
      OperationContext trn_currOpCont = OperationContext.Current;
      // Added only inside a WCF operation whose message version is not None. The header is named
      // Response_CallID, has an empty namespace, carries the same ID string and is not marked
      // mustUnderstand.
      if (trn_currOpCont != null && trn_currOpCont.IncomingMessageHeaders.MessageVersion != MessageVersion.None)
      {
        trn_currOpCont.IncomingMessageHeaders.Add(MessageHeader.CreateHeader("Response_CallID", "", this.callPara.ServiceCall_id.ToString() + ";" + this.callPara.client_id.ToString(), false));
      }

      // noDB is checked before queueing and again on the pool thread, because it may change in
      // between. The lambda reads callPara.client_id when it runs, and it swallows every
      // exception, so a failure in the worker does not reach the caller.
      if (!Logger.noDB)
      {
        System.Threading.ThreadPool.QueueUserWorkItem((a) =>
        {
          try
          {
            using (Logger loggerClass = new Logger())
            {
              if (!Logger.noDB)
              {
                loggerClass.Session_Update(callPara.client_id);
              }
            }
          }
          catch { }
        });
      }
    }

    /// <summary>
    /// Removes the entry only if the entry under the current thread ID still holds exactly this
    /// response's ID string. An entry replaced by a later Response on that thread therefore stays.
    /// </summary>
    ~Response()
    {
      lock (ConfigCollection._s_callIDs)
      {
        if (ConfigCollection._s_callIDs.ContainsKey(System.Threading.Thread.CurrentThread.ManagedThreadId))
        {
          if (ConfigCollection._s_callIDs[System.Threading.Thread.CurrentThread.ManagedThreadId] == this.callPara.ServiceCall_id.ToString() + ";" + this.callPara.client_id.ToString())
          {
            ConfigCollection._s_callIDs.Remove(System.Threading.Thread.CurrentThread.ManagedThreadId);
          }
        }
      }
    }
  }

  [DataContract]
  public class Options
  {

    [DataMember]
    public int CurrentVersion { get; set; }

    /* !!! INFO !!!
     * don't forget to increment if there is any changes !!!
     */
    public static int Version { get { return 9; } }

    [DataMember]
    public Boolean View_AutoExpander { get; set; }

    [DataMember]
    public string NavigationSelection { get; set; }

    [DataMember]
    public Boolean GraphIn3D { get; set; }

    [DataMember]
    public Boolean ShowPinsInExpander { get; set; }

    [DataMember]
    public string LV_ZU_WaitImage { get; set; }

    [DataMember]
    public Boolean ShowNoRenvarexComercial { get; set; }

    [DataMember]
    public Boolean ShowHelpOnUpdate { get; set; }

    [DataMember]
    public System.Collections.ObjectModel.ObservableCollection<string> LayoutRootColumns { get; set; }

    [DataMember]
    public Boolean UseKundenDB { get; set; }

    [DataMember]
    public Boolean AutoZoom { get; set; }
    [DataMember]
    public double FontSize { get; set; }
    [DataMember]
    public Boolean EinheitenRechts { get; set; }
    [DataMember]
    public Boolean ShowNoOptionalHint { get; set; }
    [DataMember]
    public Boolean useSYSkndDB { get; set; }

    [DataMember]
    public Boolean ShowPOSHinweis { get; set; }

    [DataMember]
    public Boolean JumpAfterLoad { get; set; }

    [DataMember]
    public Boolean SignWithIS2 { get; set; }

    [DataMember]
    public Boolean SignWithIS2_PT { get; set; }

    [DataMember]
    public int DiagrammHeight { get; set; }

    [DataMember]
    public string IS2UserName { get; set; }
    [DataMember]
    public String cuid { get; set; }

    [DataMember]
    public Boolean V_CalcBtn { get; set; }

    [DataMember]
    public Boolean ShowVoreinstellungHinweis { get; set; }
    /// <summary>
    /// Always reports the server's ServiceKonfiguration value at serialization time. The empty
    /// setter discards whatever a client sends, and a missing or wrongly typed configuration throws
    /// on read.
    /// </summary>
    [DataMember]
    public Boolean Datev_Prod 
    {
      get
      {
        var s_cfg = SYRIVO.Net.Global.Konfiguration.BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;
        return s_cfg.Datev_Prod;
      }
      set
      {
      }
    }
    [DataMember]
    public String OOB_UserName { get; set; }
    [DataMember]
    public Decimal AV_Abzins { get; set; }
    [DataMember]
    public Decimal AV_Aufzins { get; set; }
    [DataMember]
    public Boolean AV_Show_WishesAndSolution { get; set; }



    [DataMember]
    public Dictionary<string, string> bav_LastChoosen_Prg_Voreinstellungen { get; set; }

    [DataMember]
    private Dictionary<string, List<BT_ErfassungsfeldInfo>> Prg_Voreinstellungen { get; set; }

    [DataMember]
    public String SelectedProfil { get; set; }

    /// <summary>
    /// These defaults apply only to instances created in code. A deserialized Options keeps the
    /// payload's values, and members absent from the payload get false, 0 or null instead.
    /// </summary>
    public Options()
    {
      View_AutoExpander = false;
      NavigationSelection = "";
      GraphIn3D = true;
      ShowPinsInExpander = false;
      LV_ZU_WaitImage = "http://www.insurer.example/media/content_neu/_gdaussenansicht.jpg";
      ShowNoRenvarexComercial = false;
      ShowHelpOnUpdate = false;
      LayoutRootColumns = new System.Collections.ObjectModel.ObservableCollection<string>(new String[] { "197", "6*", "4*" });
      UseKundenDB = false;
      AutoZoom = false;
      FontSize = 12;
      EinheitenRechts = false;
      ShowNoOptionalHint = false;
      useSYSkndDB = false;
      ShowPOSHinweis = true;
      ShowVoreinstellungHinweis = true;
      JumpAfterLoad = true;
      SignWithIS2 = false;
      SignWithIS2_PT = false;
      DiagrammHeight = 350;
      // Each new instance gets a new value: 36 GUID characters minus 4 dashes leaves 32 hex
      // characters.
      IS2UserName = Guid.NewGuid().ToString().Replace("-", "");
      cuid = Guid.NewGuid().ToString() + "||" + Guid.NewGuid().ToString();
      V_CalcBtn = true;
      AV_Abzins = 0;
      AV_Aufzins = 0;
      AV_Show_WishesAndSolution = true;
    }
  }

  [DataContract]
  public class validate_result
  {
    [DataMember]
    public Guid _id { get; set; }
    /// <summary>
    /// XPath Like path to the Order data (eg /Kunde/GUID)
    /// </summary>
    [DataMember]
    public String Path { get; set; }
    [DataMember]
    public validate_para Para { get; set; }
    [DataMember]
    public String Text { get; set; }
    [DataMember]
    public String FullException { get; set; }

    public validate_result()
    {

    }

    /// <summary>
    /// Sets FullException to an empty string, whereas the parameterless constructor leaves it null.
    /// </summary>
    public validate_result(Guid id, String path, validate_para para, String text)
    {
      this._id = id;
      this.Path = path;
      this.Para = para;
      this.Text = text;
      this.FullException = "";
    }
  }

  /// <summary>
  /// Timing and raw data of one load. stack is one static dictionary keyed by Guid and shared
  /// across the process, and this class itself never adds or removes entries.
  /// </summary>
  public class LoadData
  {
    public Guid cid { get; set; }
    public String url { get; set; }
    public String rawData { get; set; }
    public String Data { get; set; }
    public DateTime ts_start { get; set; }
    public DateTime ts_end { get; set; }
    public String http_Header { get; set; }
    /// <summary>
    /// Gesammt Länge der Response received Packet bytes
    /// </summary>
    public int? respMessageLength { get; set; }

    public static Dictionary<Guid, LoadData> stack = new Dictionary<Guid, LoadData>();
  }
}
