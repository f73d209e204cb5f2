/*
 * Returns a dynamic object, reusing the cached one when possible and otherwise rebuilding it. The
 * cached `oBL` is handed out under the `_oBL_Waits` lock only if it is unclaimed or already
 * claimed by the calling thread, and the call records that thread as its owner. Otherwise a new
 * object is created from `bl`, filled from the serialized `data`, given a dealer, and given field
 * settings taken from `aD` or from base64 JSON in `oD.VE`. A debug line is then logged.
 */
using SYRIVO.Net;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using CalneDex.SV;
using CalneDex.SV.h;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using CalneDex.CYVELIA;

namespace CalneDex.SV.h
{
    public sealed partial class Store : IDisposable
    {
        public dynamic OBL
        {
            get
            {
                lock (_oBL_Waits)
                {
                    // An `oBL_cap` of 0 means no thread has claimed the cache, so a different
                    // thread gets a fresh object.
                    if (oBL != null && (oBL_cap == 0 || oBL_cap == System.Threading.Thread.CurrentThread.ManagedThreadId))
                    {
                        oBL_cap = System.Threading.Thread.CurrentThread.ManagedThreadId;
                        return oBL;
                    }
                }

                // This wait runs before `data` is read, so the rebuild starts only after it
                // returns.
                Wait4LastSerialize();
                dynamic d = (dynamic)D.BLfromD(bl, this, false, false);
                if (d != null && !string.IsNullOrWhiteSpace(data))
                {
                    deseralize((dynamic)d, data);
                }

                BT_ErfassungsfeldInfo erfassung = aD;
                if (d != null)
                {
                    D.setDealer(d, cuD, this);
                }

                // If the caller's rights contain this entry, neither settings branch runs.
                bool showSettings = !D.getRechte(this).Contains("WorkflowschrittEinstellungenAusblenden");
                if (d != null && erfassung != null && showSettings)
                {
                    d.SetWert(new List<BT_ErfassungsfeldInfo> { erfassung });
                    d.GetTabErfassungsfeld("Allgemein", true);
                }
                else if (d != null && (bl != null && oD.VE.ContainsKey(bl)) & showSettings)
                {
                    // An invalid base64 string in `oD.VE[bl]` throws here, and the exception
                    // leaves the getter.
                    using (var ms = new System.IO.MemoryStream(Convert.FromBase64String(oD.VE[bl])))
                    {
                        erfassung = ((new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BT_ErfassungsfeldInfo))).ReadObject(ms) as BT_ErfassungsfeldInfo);
                        d.SetWert(new List<BT_ErfassungsfeldInfo> { erfassung });
                        d.GetTabErfassungsfeld("Allgemein", true);
                    }
                }

                // `setDealer` runs a second time, after the field settings have been applied.
                if (d != null)
                {
                    D.setDealer(d, cuD, this);
                }

                // Logs the length of `data`, or "0" when it is empty or whitespace.
                hlp.LOG(new Tuple<int, string, string, SYRIVO.Service.ConfigCollection.Log_severity>(4390, "Store", "Store OBL deseralize(" + (string.IsNullOrWhiteSpace(data) ? "0" : data.Length.ToString()) + ")", SYRIVO.Service.ConfigCollection.Log_severity.debug), sID.ToString());
                return d;
            }
        }
    }
}
