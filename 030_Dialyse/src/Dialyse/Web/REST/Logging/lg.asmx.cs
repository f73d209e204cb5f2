/*
 * Collects log entries sent by processes on this machine over a named pipe and serves them to web
 * callers by long polling. The LogChannel in the static field listens on pipe instances; each
 * received XML entry is numbered, appended to the shared static list servermsg under MessageLock,
 * entries older than ten minutes are pruned, and newSMsg is signalled half a second later.
 * HelloWorld and GetLogData wait on newSMsg for up to nine minutes and then read the list under a
 * reader lock. The static write opens a new connection for each entry it sends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization.Json;
using System.IO.Pipes;
using System.Security.Principal;
using System.Security.AccessControl;

namespace Dialyse.Web.REST.Logging
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class LogService : System.Web.Services.WebService
    {
        /// <summary>
        /// Built when the service type is first used; it listens only if no pipe of this name is
        /// already listed, so a process finding the pipe present stays passive.
        /// </summary>
        static LogChannel clg = new LogChannel(true);

        [WebMethod]
        public object[] HelloWorld(DateTime start)
        {
            DateTime mx = start;
            string ret = "";
            // Long poll: continues after a signal or after nine minutes, whichever comes first;
            // newSMsg is an AutoResetEvent, so one Set releases a single waiting call.
            try { LogChannel.newSMsg.WaitOne(new TimeSpan(0, 9, 0)); }
            catch { }

            try
            {
            // If the lock is not granted within two seconds the exception is swallowed and an
            // empty text is returned together with the caller's start.
            LogChannel.MessageLock.AcquireReaderLock(2000);
            // Entries are chosen by server receive time; e.g. start 10:00:00 with entries at
            // 10:00:05 and 10:00:07 yields two lines and mx 10:00:07, which the caller sends as
            // the next start.
            foreach (var x in LogChannel.servermsg.Where(y => y.Item1 > start).ToList())
            {
                mx = (x.Item1 > mx) ? x.Item1 : mx;
                ret += x.Item2.Stage + "|" + x.Item2.machine + "|" + x.Item2.Aplic + "|" + x.Item2.Me + "\n";
            }
            }
            catch
            { }
            if (LogChannel.MessageLock.IsReaderLockHeld)
                LogChannel.MessageLock.ReleaseReaderLock();

            return new object[] { mx, ret };
        }

        /// <summary>
        /// Payload sent through the pipe as XML and returned by GetLogData; the sender never fills
        /// counter, which is assigned on receipt.
        /// </summary>
        public class coct_data
        {
            public string Stage { get; set; }
            public string Aplic { get; set; }
            public Guid CId { get; set; }
            public string machine { get; set; }
            public string Me { get; set; }
            public DateTime ts { get; set; }

            public int contextID { get; set; }
            public Guid callID { get; set; }
            public int counter { get; set; }
        }


        [WebMethod]
        public coct_data[] GetLogData(DateTime start, int borderCounter)
        {
            List<coct_data> lcd = new List<coct_data>();
            try { LogChannel.newSMsg.WaitOne(new TimeSpan(0, 9, 0)); }
            catch { }
            try
            {
                LogChannel.MessageLock.AcquireReaderLock(2000);
                // counter values rise from zero in arrival order, so passing the highest counter
                // already seen returns only newer entries, and -1 returns everything still
                // retained.
                lcd = LogChannel.servermsg.Where(x => x.Item2.counter > borderCounter).Select(x => x.Item2).ToList();
            }
            catch
            { }
            if (LogChannel.MessageLock.IsReaderLockHeld)
                LogChannel.MessageLock.ReleaseReaderLock();

            return lcd.ToArray();
        }

        /// <summary>
        /// The server side owns the pipe instances in pipeServer; the static members are shared
        /// between the service methods and the read callbacks.
        /// </summary>
        public class LogChannel
        {
            internal static List<Tuple<DateTime, coct_data>> servermsg = new List<Tuple<DateTime, coct_data>>();
            internal static AutoResetEvent newSMsg = new AutoResetEvent(false);
            static int counter = 0;
            internal static System.Threading.ReaderWriterLock MessageLock = new System.Threading.ReaderWriterLock();

            const string pName = "btnetlgchannel";
            const int serverCount = 55;
            List<mStream> pipeServer = new List<mStream>();
            /// <summary>
            /// Makes a failure to start listening be logged only once per LogChannel.
            /// </summary>
            bool serverTried = false;
            bool IsServer;

            public class mStream
            {
                public NamedPipeServerStream stream;
                /// <summary>
                /// Each instance reads into its own 1,310,720-byte buffer, which also sets the
                /// pipe's in and out buffer sizes; an entry is deserialized from a single read.
                /// </summary>
                public byte[] serverBuffer = new byte[1024 * 1280];
            }

            public LogChannel(bool isServer)
            {
                IsServer = isServer;
                // Lists the pipe namespace to see whether a pipe of this name already exists
                // before trying to serve it.
                if (!Directory.GetFiles("\\\\.\\pipe\\").Any(x => x.Contains("\\" + pName)))
                    check4Rol();
            }

            void check4Rol()
            {
                if (IsServer)
                {
                    try
                    {
                        mStream ps = getNewServerStream();
                        ps.stream.BeginWaitForConnection(new AsyncCallback(connection), ps);
                    }
                    catch (Exception exc)
                    {
                        if (!serverTried)
                        {
                            serverTried = true;
                            SYRIVO.Service.ConfigCollection.Log(DateTime.Now, Thread.CurrentThread.ManagedThreadId, Guid.Empty, Guid.Empty,
                                 SYRIVO.Service.ConfigCollection.Log_severity.info, 0, "lg_" + Vorsorge.ServerStadium,
                       "check4Rol[ex]:" + exc.ToString(), false, true);
                        }
                    }
                    // Queued even when listening failed; after two seconds it sends a
                    // ServerStarted entry through the ordinary client path.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(a =>
                    {
                        Thread.Sleep(2000);
                        write("SELF", "lg", System.Guid.Empty, System.Guid.Empty, 0, "ServerStarted");
                        return;
                    }
                    ));
                }
            }

            mStream getNewServerStream()
            {
                // An instance whose client has gone is reset with Disconnect and handed out again
                // instead of creating another one.
                mStream ps = pipeServer.Where(x => !x.stream.IsConnected).FirstOrDefault();
                if (ps != null)
                {
                    ps.stream.Disconnect();
                    return ps;
                }

                // Make a filter for pipes, so everyone could connect to it
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                PipeSecurity ps2 = new PipeSecurity();
                ps2.AddAccessRule(new PipeAccessRule(
                    sid,
                    PipeAccessRights.ReadData | PipeAccessRights.WriteData |
                    PipeAccessRights.ReadAttributes | PipeAccessRights.WriteAttributes |
                    PipeAccessRights.ReadExtendedAttributes | PipeAccessRights.WriteExtendedAttributes |
                    PipeAccessRights.CreateNewInstance | PipeAccessRights.ReadPermissions, AccessControlType.Allow));
                ps = new mStream();
                // Asynchronous two-way byte-mode pipe; creation throws once serverCount instances
                // of this name exist, and each caller catches that.
                ps.stream = new NamedPipeServerStream(pName, PipeDirection.InOut, serverCount, PipeTransmissionMode.Byte, PipeOptions.Asynchronous,
                                                                                   ps.serverBuffer.Length, ps.serverBuffer.Length, ps2);
                pipeServer.Add(ps);
                return ps;
            }

            /// <summary>
            /// Sends one entry: returns at once when no server pipe is listed, waits at most 300 ms
            /// to connect, stamps machine name and local time, stores the category as contextID and
            /// writes asynchronously.
            /// </summary>
            static public void write(string stage, string aplic, Guid cId, Guid callID, int categotry, string me)
            {
                NamedPipeClientStream nClient = null;
                try
                {
                    if (!Directory.GetFiles("\\\\.\\pipe\\").Any(x => x.Contains("\\" + pName))) return;
                    nClient = new NamedPipeClientStream(pName);
                    nClient.Connect(300);
                    if ((nClient != null) && nClient.IsConnected)
                    {
                        System.Xml.Serialization.XmlSerializer[] xs = new[] { new XmlSerializer(typeof(coct_data)) };
                        coct_data cd = new coct_data()
                        {
                            Aplic = aplic,
                            CId = cId,
                            Me = me,
                            machine = System.Environment.MachineName,
                            Stage = stage,
                            callID = callID,
                            contextID = categotry,
                            ts = DateTime.Now
                        };
                        MemoryStream ms = new MemoryStream();
                        xs[0].Serialize(ms, cd);
                        var sbb = ms.ToArray();
                        // The completion callback ends the write, waits until the server has read
                        // the data, then closes this connection.
                        nClient.BeginWrite(sbb, 0, sbb.Length, new AsyncCallback(LogChannel.write), nClient);
                    }
                }
                catch (Exception exce)
                {
                    if (nClient != null)
                        nClient.Close();
                }
            }

            /// <summary>
            /// Connection callback: starts reading from the connected instance, then at once
            /// listens on another instance so further clients can connect; if none can be had,
            /// acceptStopped records that listening has paused.
            /// </summary>
            void connection(IAsyncResult ar)
            {
                try
                {
                    mStream ms = ar.AsyncState as mStream;
                    ms.stream.EndWaitForConnection(ar);
                    ms.stream.BeginRead(ms.serverBuffer, 0, ms.serverBuffer.Length, read, ar.AsyncState);
                    try
                    {
                        mStream ps = getNewServerStream();
                        ps.stream.BeginWaitForConnection(new AsyncCallback(connection), ps);
                    }
                    catch (Exception) { acceptStopped = true; }
                }
                catch 
                { 
                }
            }

            /// <summary>
            /// Read callback: copies the bytes read, keeps reading while the client stays
            /// connected, and after a disconnect retries listening if it had stopped.
            /// </summary>
            void read(IAsyncResult ar)
            {
                try
                {
                    mStream ms = ar.AsyncState as mStream;
                    int bytes = ms.stream.EndRead(ar);
                    byte[] b = new byte[bytes];
                    for (int i = 0; i < bytes; i++)
                        b[i] = ms.serverBuffer[i];
                    if (ms.stream.IsConnected)
                    {
                        ms.stream.BeginRead(ms.serverBuffer, 0, ms.serverBuffer.Length, read, ar.AsyncState);
                    }
                    else if (acceptStopped)
                    {
                        acceptStopped = false;
                        try
                        {
                            mStream ps = getNewServerStream();
                            ps.stream.BeginWaitForConnection(new AsyncCallback(connection), ps);
                        }
                        catch (Exception) { acceptStopped = true; }
                    }
                    if (bytes > 0)
                    {
                        try
                        {
                            XmlSerializer[] xs = new[] { new XmlSerializer(typeof(coct_data)) };
                            MemoryStream ms2 = new MemoryStream(b);
                            var cc = xs[0].Deserialize(ms2) as coct_data;
                            // Numbering, appending and pruning all happen under one writer lock,
                            // so the service methods' reader locks see them together; a lock
                            // timeout or unreadable XML drops the entry.
                            MessageLock.AcquireWriterLock(5000);
                            cc.counter = counter;
                            counter++;
                            servermsg.Add(new Tuple<DateTime, coct_data>(DateTime.Now, cc));
                            // Removes entries received more than ten minutes ago; e.g. at 10:15
                            // anything received before 10:05 goes.
                            foreach (var o in servermsg.Where(x => x.Item1 < DateTime.Now - new TimeSpan(0, 10, 0)).ToList()) 
                                servermsg.Remove(o);
                        }
                        catch (Exception)
                        {
                        }
                        if (MessageLock.IsWriterLockHeld)
                            MessageLock.ReleaseWriterLock();
                        // Waiting readers are woken 500 ms after the entry is stored; t holds the
                        // one-shot timer (period -1) until its callback clears it.
                        t = new Timer(o =>
                            {
                                t = null;
                                newSMsg.Set();
                            }, null, 500, -1);
                    }
                }
                catch
                {
                }
            }
            Timer t;
            /// <summary>
            /// Set when no new listening instance could be created; read retries listening when a
            /// client disconnects.
            /// </summary>
            bool acceptStopped;

            static void write(IAsyncResult ar)
            {
                try
                {
                    var pipe = ar.AsyncState as NamedPipeClientStream;
                    pipe.EndWrite(ar);
                    pipe.WaitForPipeDrain();
                    pipe.Close();
                }
                catch
                {
                }
            }
        }
    }
}
