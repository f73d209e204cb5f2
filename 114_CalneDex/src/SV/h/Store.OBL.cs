/*
 * Keeps per-session state for a dynamic object: it pushes entry-field values into it, picks tab
 * indexes from the tab list returned by D.TabFromDandP_i, converts it to and from XML text, and
 * replays queued BT_ErfassungsfeldInfo values into it. Threads coordinate through oBL_cap, the id
 * of the holding thread, and _oBL_Waits. Wait4OBL blocks any other thread until releaseOBL signals
 * it.
 */
using SYRIVO.Net.BL;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using static SYRIVO.Service.ConfigCollection;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Threading;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using CalneDex.CYVELIA;

namespace CalneDex.SV.h {
   public sealed partial class Store : IDisposable {
      /// <summary>
      /// When r is not null, D.setDealer runs first. Then one value is applied, but only if
      /// D.HasTabAllgemein(this) holds. aD takes precedence; otherwise the Base64 JSON entry stored
      /// in oD.VE under key bl is decoded and used.
      /// </summary>
      public void setDealerAndAllgInBL(dynamic r) {
         if (r != null) {
            D.setDealer(r, cuD, this);
         }
         if (r != null && aD != null && D.HasTabAllgemein(this)) {
            r.SetWert(new List<BT_ErfassungsfeldInfo>() { aD });
            r.GetTabErfassungsfeld("Allgemein", true);
         } else if (r != null && bl != null && oD.VE.ContainsKey(bl) && D.HasTabAllgemein(this)) {
            using (var o = new MemoryStream(Convert.FromBase64String(oD.VE[bl]))) {
               var allgD = new DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo)).ReadObject(o) as BT_ErfassungsfeldInfo;
               r.SetWert(new List<BT_ErfassungsfeldInfo>() { allgD });
               r.GetTabErfassungsfeld("Allgemein", true);
            }
         }
      }
      /// <summary>
      /// Returns 1 when the first tab is "Allgemein" and bl is not "LS", and 0 otherwise. For
      /// example, ["Allgemein","Personen"] gives 1.
      /// </summary>
      public int StartTab {
         get {
            if (bl != null) {
               var dpl = D.TabFromDandP_i(bl, this, true);
               if (dpl != null && dpl.Length > 0 && bl != "LS") {
                  if (dpl[0] == "Allgemein") return 1;
               }
            }
            return 0;
         }
      }
      /// <summary>
      /// Returns the index of the first tab named "Personen", "Angebot" or "AngebotAngebotPlus".
      /// For example, ["Allgemein","Tarif","Angebot"] gives 2. If none matches, it falls back to
      /// StartTab.
      /// </summary>
      public int AngebotTab {
         get {
            if (bl != null) {
               var dpl = D.TabFromDandP_i(bl, this, true);
               for (int i = 0; dpl != null && i < dpl.Length; i++) {
                  if (dpl[i] == "Personen" ||
                    dpl[i] == "Angebot" ||
                    dpl[i] == "AngebotAngebotPlus") {
                     return i;
                  }
               }
            }
            return StartTab;
         }
      }

      /// <summary>
      /// Signals and removes every waiter registered under the current oBL_cap, whichever thread
      /// calls. oBL_cap is cleared only when the caller is the holder.
      /// </summary>
      public void releaseOBL() {
         lock (_oBL_Waits) {
            // ToList takes a copy, so the Remove calls inside the loop do not alter the sequence
            // being enumerated.
            foreach (var w in _oBL_Waits.Where(x => x.Item1 == oBL_cap).ToList()) {
               w.Item2.Set();
               _oBL_Waits.Remove(w);
            }
            if (oBL_cap == Thread.CurrentThread.ManagedThreadId) {
               oBL_cap = 0;
            }
         }
      }
      /// <summary>
      /// Returns at once when there is no holder or the caller is the holder. Otherwise the caller
      /// registers an event under the holder's id and blocks until releaseOBL sets it.
      /// </summary>
      public void Wait4OBL() {
         if (oBL_cap == 0) return;
         if (oBL_cap != Thread.CurrentThread.ManagedThreadId) {
            var w = new AutoResetEvent(false);
            lock (_oBL_Waits) {
               // Checks again under the lock. A release that happened between the first check and
               // the lock would otherwise leave this waiter registered with nobody left to signal
               // it.
               if (oBL_cap == 0) { w.Dispose(); return; }
               _oBL_Waits.Add(new Tuple<int, AutoResetEvent>(oBL_cap, w));
            }
            hlp.LOG(new Tuple<int, String, String, Log_severity>(4390, "Store", "Wait4OBL", Log_severity.info), sID.ToString());
            w.WaitOne();
            w.Dispose();
         }
      }
      public void Dispose() {
         if (_lastSerialize != null) _lastSerialize.Dispose();
         if (printData != null) printData.Dispose();
         foreach (var w in _oBL_Waits) w.Item2.Dispose();
         foreach (var w in _lastCalls_Waits) w.Item2.Dispose();
         _shitPrefetchWait4Start.Dispose();
      }
      /// <summary>
      /// The value is always false, and assignments are discarded.
      /// </summary>
      [IgnoreDataMember]
      public Boolean isMasterUser {
         get { return false; }
         set { }
      }

      /// <summary>
      /// GetBuffer returns the whole internal buffer, including unused capacity. TakeWhile stops at
      /// the first NUL character, which cuts off that zero padding.
      /// </summary>
      public static String seralize(dynamic bl) {
         MemoryStream Antwort = new MemoryStream();
         bl.XmlSchreiben(new StreamWriter(Antwort).BaseStream);
         return new string(System.Text.Encoding.UTF8.GetString(Antwort.GetBuffer(), 0, Antwort.GetBuffer().Length).ToCharArray().TakeWhile((x) => x != 0).ToArray());
      }
      public static void deseralize(dynamic bl, String data) {
         MemoryStream Antwort = new MemoryStream();
         var b = System.Text.Encoding.UTF8.GetBytes(data);
         Antwort.Write(b, 0, b.Length);
         // Rewinds the stream to the start; otherwise XmlLesen would begin reading at the end of
         // what was just written.
         Antwort.Position = 0;
         bl.XmlLesen(Antwort);
      }
      /// <summary>
      /// Locking _shitSetQ keeps adds, removals and the replay in setshit2Q from interleaving. The
      /// logged count is taken after the change.
      /// </summary>
      public void addshit2Q(BT_ErfassungsfeldInfo s) {
         lock (_shitSetQ) {
            _shitSetQ.Add(s);
            hlp.LOG(new Tuple<int, String, String, Log_severity>(4390, "Store", "add " + _shitSetQ.Count.ToString(), Log_severity.info), sID.ToString());
         }
      }
      public void remshit2Q(BT_ErfassungsfeldInfo s) {
         lock (_shitSetQ) {
            _shitSetQ.Remove(s);
            hlp.LOG(new Tuple<int, String, String, Log_severity>(4390, "Store", "rem " + _shitSetQ.Count.ToString(), Log_severity.info), sID.ToString());
         }
      }
      /// <summary>
      /// Applies each queued value through its own SetWert call, in enumeration order. Holding the
      /// lock for the whole loop prevents the collection from changing mid-enumeration.
      /// </summary>
      public void setshit2Q(dynamic bl) {
         lock (_shitSetQ) {
            hlp.LOG(new Tuple<int, String, String, Log_severity>(4390, "Store", "set " + _shitSetQ.Count.ToString(), Log_severity.info), sID.ToString());
            foreach (var s in _shitSetQ) {
               bl.SetWert(new List<BT_ErfassungsfeldInfo> { s });
            }
         }
      }

   }
}
