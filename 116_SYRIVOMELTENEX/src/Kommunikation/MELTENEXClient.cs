using System;
using System.Text;
using System.IO.Pipes;
using System.Threading;

namespace SYRIVO.MELTENEX.Kommunikation
{
    public class MELTENEXClient : PipeClient
    {
        const int BUFFER_SIZE = 65535;
        /// <summary>
        /// This marker ends the server's reply; reading stops as soon as it is found.
        /// </summary>
        string beendigungsString = "</Init_Ergebnis>";

        public MELTENEXClient(string _server, string _pipeName)
        {
            pipeClientDaten.PipeServer = _server;
            pipeClientDaten.PipeName = _pipeName;
            pipeClientDaten.Timeout = INI.Timeout_Dope;
            pipeClientDaten.MaxVerbindungsVersuche = INI.DopeMaxVerbindungsVersuche;
            pipeClientDaten.MaxZeitProVerbindungsVersuch = INI.DopeMaxZeitProVerbindungsVersuch;
        }

        /// <summary>
        /// Sende sendet eine Xml-Anfrage an den AppServer.
        /// </summary>
        /// <param name="_xml">Die Xml-Gesamtanfrage als String</param>
        /// <param name="_antwortErwartet">wenn man darauf wartet, dann ist das Ergebnis nicht leer </param>
        public string Sende(string _xml, bool _antwortErwartet)
        {
            string result = string.Empty;
            if (IsConnected)
            {
                // Round trip through the system ANSI code page; characters outside it are replaced
                // before sending, which matches the server's decoding.
                char[] chars = Encoding.Default.GetChars(Encoding.Default.GetBytes(_xml));
                try
                {
                Sw.AutoFlush = true;
                Sw.Write(chars);
                if (_antwortErwartet)
                {
                    chars = new char[BUFFER_SIZE];

                    // Read returns 0 when the server closes the pipe, which also ends the loop
                    // without an end marker.
                    for (int count = Sr.Read(chars, 0, chars.Length); count != 0; count = Sr.Read(chars, 0, chars.Length))
                    {
                        int pos;
                        try
                        {
                            //kann zu Ausnahmen führen, wenn die Endekennung in mehr als einem CharArray stecken würde
                            pos = PipeBasis.endeErreicht(chars, beendigungsString, count);
                        }
                        catch
                        {
                            pos = -1;
                        }
                        // The text is cut just before pos; an end marker split across two reads is
                        // not found, and the characters read so far are appended.
                        if (pos > -1) { result += new string(chars).Substring(0, pos); break; }
                        result += new string(chars, 0, count);
                        chars = new char[BUFFER_SIZE];
                    }
                }
                }
                finally
                {
                // Every send ends the connection, so each request needs a new connection.
                TrenneDich();
                }
            }
            return result;
        }
    }
}
