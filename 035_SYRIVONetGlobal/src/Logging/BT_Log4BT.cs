using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Collects log data and passes it to all configured log targets, synchronously for errors and
    /// otherwise on one background thread.
    /// </summary>
    public class BT_Log4BT: IDisposable
    {
        bool m_isDisposed = false;

        /// <summary>
        /// Shared by callers and the background thread; enqueue and dequeue run under s_lockObject.
        /// </summary>
        Queue<IBT_LogDaten> s_logQueue = new Queue<IBT_LogDaten>();

        AutoResetEvent s_startLogEvent = new AutoResetEvent(false);
        AutoResetEvent s_endeEvent = new AutoResetEvent(false);
        AutoResetEvent s_beendetEvent = new AutoResetEvent(false);
        object s_lockObject = new object();

        /// <summary>
        /// Counts entries accepted but not yet handled; Flush waits until it drops below one.
        /// </summary>
        int m_derzeitigLaufendeLogger = 0;

        public BT_Log4BT()
        {
            try
            {
                // Initializer failures are wrapped so callers only need to catch
                // BT_LoggingException.
                m_logInitializer = new BT_LogInitializer();
            }
            catch(BT_LogInitializer.BT_LogInitializerException err)
            {
                throw new BT_LoggingException(err.Message, err);
            }
            m_logServices = m_logInitializer.LoggingServices;

            // A background thread does not keep the process alive on exit.
            s_mainThread = new Thread(logImEvent);
            s_mainThread.IsBackground = true;
            s_mainThread.Start();

            // Swaps in the new target list when the configuration changes.
            m_logInitializer.LoggingKonfigurationGeaendert += new BT_LogInitializer.LoggingKonfigurationGeaendertEventHandler(m_logInitializer_LoggingKonfigurationGeaendert);
        }

        void m_logInitializer_LoggingKonfigurationGeaendert(BT_LogInitializer _sender)
        {
            // The reference is replaced, not edited, so a running loop keeps its own list.
            m_logServices = m_logInitializer.LoggingServices;
        }

        /// <summary>
        /// The finalizer runs Dispose, which waits for pending entries and the background thread.
        /// </summary>
        ~BT_Log4BT()
        {
            Dispose();
        }

        [DllImport("Kernel32.dll")]
        private static extern void Beep(uint frequ, uint duration);

        public void Log(IBT_LogDaten _logDaten)
        {
            // Ab LogLevel ERROR wird synchron geloggt, Statistik-Einträge jedoch asynchron
            if (_logDaten.LogLevel >= BT_LogLevel.FEHLER && _logDaten.LogLevel != BT_LogLevel.STATISTICS)
            {
                this.LogSynchron(_logDaten);
            }
            else
            {
                LogDefault(_logDaten);
            }

        }

        private void LogDefault(IBT_LogDaten _logDaten)
        {
            // Erhöht die Zahl der derzeitig von Log4BT verarbeiteten Log-Einträge
            Interlocked.Increment(ref m_derzeitigLaufendeLogger);

            lock (s_lockObject)
            {
                s_logQueue.Enqueue(_logDaten);
            }

            // An AutoResetEvent can hold several signals as one; the inner loop then handles all
            // queued entries.
            s_startLogEvent.Set();

        }

        /// <summary>
        /// Loggt per ThreadPool
        /// </summary>
        /// <param name="_logDaten"></param>
        public void LogThreadPool(IBT_LogDaten _logDaten)
        {
            // Erhöht die Zahl der derzeitig von Log4BT verarbeiteten Log-Einträge
            Interlocked.Increment(ref m_derzeitigLaufendeLogger);

            Trace.TraceInformation("Laufende LogAufträge : {0}", m_derzeitigLaufendeLogger);

            // Behandelt die LogAufgabe
            ThreadPool.QueueUserWorkItem(logImThread, _logDaten);
        }

        /// <summary>
        /// Loggt synchron im aufrufenden Thread
        /// </summary>
        /// <param name="_logDaten"></param>
        private void LogSynchron(IBT_LogDaten _logDaten)
        {
            // Erhöht die Zahl der derzeitig von Log4BT verarbeiteten Log-Einträge
            Interlocked.Increment(ref m_derzeitigLaufendeLogger);

            Trace.TraceInformation("Laufende LogAufträge : {0}", m_derzeitigLaufendeLogger);

            // Führt den LogAuftrag in diesem Thread aus
            logImThread(_logDaten);
        }

        private IEnumerable<IBT_LoggingService> m_logServices;
        public IEnumerable<IBT_LoggingService> LoggingServices
        {
            get
            {
                return m_logServices;
            }
        }
        private BT_LogInitializer m_logInitializer;

        public BT_LogAllgemeinKonfiguration AllgemeineKonfiguration
        {
            get
            {
                return m_logInitializer.AllgemeineKonfiguration;
            }
        }

        /// <summary>
        /// Waits for a signal, then empties the queue, until disposal sets _beendigung.
        /// </summary>
        private void logImEvent()
        {
            try
            {
                while (!_beendigung)
                {
                    // Waits without a timeout; Dispose sets this event to wake the thread for
                    // shutdown.
                    s_startLogEvent.WaitOne(-1);

                    while (s_logQueue.Count > 0)
                    {
                        IBT_LogDaten daten;

                        lock (s_lockObject)
                        {
                            daten = s_logQueue.Dequeue();
                        }

                        this.logSequenz(daten);
                    }
                }

                // Lets Dispose go on once the loop has ended.
                s_beendetEvent.Set();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void logImThread(object _parameter)
        {
            var logDaten = _parameter as IBT_LogDaten;

            if (logDaten != null)
            {
                this.logSequenz(logDaten);
            }
        }

        /// <summary>
        /// Passes the data to every target whose level it reaches; one failing target does not stop
        /// the rest.
        /// </summary>
        private void logSequenz(IBT_LogDaten _logDaten)
        {
            try
            {
                foreach (IBT_LoggingService logService in this.m_logServices)
                {
                    try
                    {
                        // Example: a target set to ERROR ignores INFO data and takes ERROR data.
                        if (_logDaten.LogLevel >= logService.Konfiguration.LogLevel)
                        {
                            logService.Log(_logDaten);
                        }
                    }
                    catch (Exception err)
                    {
                        Trace.TraceError(err.ToString());
                    }
                }
            }
            catch (Exception err)
            {
                Trace.TraceError(err.ToString());
            }
            finally
            {
                // Decrements in finally so the count falls even on errors, or Flush would wait
                // forever.
                Interlocked.Decrement(ref m_derzeitigLaufendeLogger);
                Trace.TraceInformation("Laufende LogAufträge : {0}", m_derzeitigLaufendeLogger);
            }
        }

        #region IDisposable Member

        public void Dispose()
        {
            if (!m_isDisposed)
            {
                Trace.TraceInformation("Waiting for Logging Queue {0}", m_derzeitigLaufendeLogger);
                // Waits for queued entries first, so none are lost at shutdown. When the runtime has
                // already stopped the background thread (domain unload, process end), nobody works
                // the queue or sets the end event any more, so neither wait may then block.
                SpinWait.SpinUntil(() => this.m_derzeitigLaufendeLogger < 1 || !s_mainThread.IsAlive);
                s_endeEvent.Set();
                // Set before waking the thread, so the loop sees it after finishing the current
                // batch.
                _beendigung = true;
                s_startLogEvent.Set();
                // Blocks until the background thread has left its loop.
                if (s_mainThread.IsAlive)
                    s_beendetEvent.WaitOne();
                m_isDisposed = true;
                Trace.TraceInformation("Log4BT disposed");
            }
            // Disposal has already done the finalizer's work.
            GC.SuppressFinalize(this);
        }

        #endregion

        private Thread s_mainThread;

        /// <summary>
        /// Volatile so the background thread sees the value written by Dispose.
        /// </summary>
        volatile bool _beendigung = false;

        #region Flush

        /// <summary>
        /// Spins until all counted entries are handled; never returns while entries keep coming.
        /// </summary>
        public void Flush()
        {
            SpinWait.SpinUntil(() =>
                this.m_derzeitigLaufendeLogger < 1);
        }

        #endregion
    }
}
