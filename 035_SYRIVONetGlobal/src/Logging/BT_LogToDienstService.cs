/*
 * Sends each log entry to a remote log service over WCF: every Log call builds a ChannelFactory
 * from the configured endpoint name, sends a BT_LogDienstRequest and closes the factory again. A
 * lock serializes calls because factory and channel are kept in shared fields. On failure the
 * error is traced, the factory aborted and the exception rethrown to the caller.
 */
using System;
using System.ServiceModel;

using SYRIVO.Net.Global.Logging.Contract;

namespace SYRIVO.Net.Global.Logging
{
    internal class BT_LogToDienstService: BT_LoggingService, IDisposable
    {
        private object lockObject = new object();

        public static Type ConfigurationType
        {
            get
            {
                return typeof(BT_LogToDienstServiceKonfiguration);
            }
        }

        #region - private members -
        private bool isDisposed = false;
        private ChannelFactory<IBT_LogDienst> m_logChannel;
        private IBT_LogDienst m_logDienst;
        #endregion

        #region BT_LoggingService Member
        public override void Log(IBT_LogDaten _logDaten)
        {
            // Queue, thread-pool and synchronous logging in BT_Log4BT can call Log concurrently;
            // the lock keeps one call from replacing the channel another call is using.
            lock (lockObject)
            {
                verbindeMitDienst();
                try
                {
                    // The cast throws InvalidCastException for entries of another IBT_LogDaten
                    // type, which lands in the catch below like a failed send.
                    BT_LogDienstRequest request = new BT_LogDienstRequest() { LogDaten = (BT_LogDaten)_logDaten, LogEintraegeXml = _logDaten.LogEintraege.ToXml() };

                    m_logDienst.Log(request);
                }
                catch (Exception err)
                {
                    System.Diagnostics.Trace.TraceError(String.Format("Fehler beim Loggen zum Dienst {0}", err.ToString()));
                    isFaulted = true;
                    m_logChannel.Abort();
                    // BT_Log4BT.logSequenz catches and traces the rethrown exception, so the other
                    // services still run.
                    throw;
                }
                // Reached only on success; after an exception the channel is aborted in the catch.
                trenneVonDienst();
            }
        }

        public override IBT_LogServiceKonfiguration Konfiguration
        {
            get;
            set;
        }

        public BT_LogToDienstServiceKonfiguration DienstKonfiguration
        {
            get
            {
                // Null when the configuration is of another type; verbindeMitDienst then throws
                // NullReferenceException.
                return this.Konfiguration as BT_LogToDienstServiceKonfiguration;
            }
        }
        #endregion


        private void verbindeMitDienst()
        {
            m_logChannel = new ChannelFactory<IBT_LogDienst>(DienstKonfiguration.EndpunktName);
            m_logChannel.Faulted += new EventHandler(m_logChannel_Faulted);
            m_logDienst = m_logChannel.CreateChannel();
        }

        void m_logChannel_Faulted(object sender, EventArgs e)
        {
        }

        private void trenneVonDienst()
        {
            if (m_logChannel != null)
            {
                // Close is called only on an opened factory; in any other state nothing is closed
                // here.
                if (m_logChannel.State == CommunicationState.Opened)
                {
                    m_logChannel.Close();
                }
            }
        }

        public override string ToString()
        {
            return String.Format("{0}; Endpunkt: {1};", base.ToString(), DienstKonfiguration.EndpunktName);
        }

        public void Dispose()
        {
            if (!isDisposed)
            {
                isDisposed = true;
                lock (lockObject)
                {
                    trenneVonDienst();
                }
            }
        }

        private bool isFaulted;
    }
}
