/*
 * Adds BeginConnect and EndConnect to client pipe streams. BeginConnect packages the stream with
 * INI.Timeout_Dope and runs ConnectOhneThread through an AsynchronerStarter, whose BeginInvoke
 * performs the blocking Connect; the starter itself is returned as the IAsyncResult. EndConnect
 * ignores that result and connects synchronously with its own timeout unless the stream is already
 * connected.
 */
using System;
using System.IO.Pipes;
using System.Timers;
using System.Collections.Concurrent;
using System.Threading;

namespace SYRIVO.MELTENEX.Kommunikation
{
    public static class NamedPipeClientStreamExtensions
    {
        public static IAsyncResult BeginConnect(this NamedPipeClientStream pipe, AsyncCallback callback, object state)
        {
            AsynchronerStarter startErgebnis = new AsynchronerStarter(callback, state);
            AsynchronerStarter.StartMethode startMethode = ConnectOhneThread;
            ConnectImThreadDaten dat = new ConnectImThreadDaten();
            dat.stream = pipe;
            dat.timeout = INI.Timeout_Dope;
            startErgebnis.Execute(startMethode, dat);

            return startErgebnis;
        }

        public static void EndConnect(this NamedPipeClientStream pipe, IAsyncResult asyncResult, int timeout)
        {
            // Checking IsConnected first avoids calling Connect again on a stream that the
            // asynchronous connect already opened.
            if (!pipe.IsConnected)
                pipe.Connect(timeout);
        }

        private static object ConnectOhneThread(object _daten)
        {
            ConnectImThreadDaten daten = _daten as ConnectImThreadDaten;
            daten.stream.Connect(daten.timeout);

            return null;
        }


        /// <summary>
        /// Returns at once with a ConnectVorgang that the pool work item fills in later;
        /// IstAbgeschlossen turns true once Connect ends, whether or not it threw.
        /// </summary>
        private static object ConnectImThread(object _daten)
        {
            ConnectImThreadDaten daten = _daten as ConnectImThreadDaten;
            ConnectVorgang vorgang = new ConnectVorgang();

            try
            {
                ThreadPool.QueueUserWorkItem(obj =>
                    {
                        try
                        {
                            daten.stream.Connect(daten.timeout);
                        }
                        catch (Exception exInner)
                        {
                            vorgang.ex = exInner;
                        }
                        vorgang.IstAbgeschlossen = true;
                    });
            }
            catch (Exception ex)
            {
                vorgang.ex = ex;
            }

            return vorgang;
        }
    } 
}
