/*
 * Talks to a COMPASS server over TCP using framed messages. Each message is an 11-byte ASCII
 * header ("CCP", the command number and the body length zero-padded to seven digits) followed by
 * the body in ISO-8859-1. erstelleVerbindung opens the socket and sends SET_ENCODING and then a
 * socketsConnect request, reading a reply after each. SendeAnfrage sends one request and judges
 * the reply, and schliesseVerbindung sends disconnect and closes. Every exchange leaves the reply
 * body in buffer and any error text in fehler, which callers read through getBuffer and getFehler.
 * SendeAnfrage needs a prior successful erstelleVerbindung, which creates the socket and sets
 * connected.
 */
using System;
using System.Net.Sockets;
using System.Linq;
using System.Text;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global.Konfiguration;

namespace SYRIVO.Net.BL.Compass
{
    public class BT_BLCompassSocket
    {
        // Attribute
        Boolean   connected;      // Client ist mit Server verbunden
        /// <summary>
        /// Set only in erstelleVerbindung and sent as the SET_ENCODING payload; sendOneString
        /// encodes bodies as ISO-8859-1 regardless of this field.
        /// </summary>
        String   encoding;       // Encoding-Set welches zwischen Client und Server vereinbart wurde

        // Attribute der Klasse
        SocketRetValue cmd;        // alle C-Prozedur rueckgeben einen cmd-Wert
        String fehler;        // Fehlerbeschreibung (wird beim Aufruf von getFehler() zurueckgegeben)
        /// <summary>
        /// Holds the body of the last reply, appended chunk by chunk in receiveCommand and reset to
        /// empty before each receive. It stays null after the parameterless constructor until a
        /// receive runs.
        /// </summary>
        String buffer;        // COMPASS-Nachrichten-Buffer
        /// <summary>
        /// Created anew by connectToServer and shut down and closed by disconnectFromServer.
        /// </summary>
        Socket theSocket;      // Objainstanz des TCPIP-Client

        // Method:
        public String Host
        {
            get
            {
                // A CompassHost from the LebenKonfiguration configuration wins when it is
                // non-empty.
                BT_LebenKonfiguration config = BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as  BT_LebenKonfiguration;
                if (null != config)
                {
                    if (config.CompassHost.Length > 0)
                        return config.CompassHost;
                }

                // Without a configured host the appSetting CompassSocketHost names the server;
                // without that too, connectToServer uses localhost.
                return System.Configuration.ConfigurationManager.AppSettings["CompassSocketHost"] ?? "";

            }
        }

        public Int16 Port
        {
            get
            {
                // Returns the configured CompassPort whenever the configuration exists, even if it
                // is 0; connectToServer then maps 0 to 1846.
                BT_LebenKonfiguration config = BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as BT_LebenKonfiguration;
                if (null != config)
                    return config.CompassPort;

                return 1846;
            }
        }

        public String SystemID
        {
            get
            {
                BT_LebenKonfiguration config = BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as BT_LebenKonfiguration;
                if (null != config)
                {
                    // config.SystemID is used only when CompassHost is non-empty, so a
                    // configuration with an empty host falls through to the BT_NLV default.
                    if (config.CompassHost.Length > 0)
                        return config.SystemID;
                }

                return "BT_NLV";
            }
        }

        /// <summary>
        /// Leaves buffer null and opens no connection; call erstelleVerbindung before any request.
        /// </summary>
        public BT_BLCompassSocket()
        {
            connected = false;
            fehler    = "";
            theSocket = null;
        }

        /// <summary>
        /// Connects immediately, but the SocketRetValue of erstelleVerbindung is discarded, so a
        /// failed step shows only through getFehler; connect, send and header-receive failures
        /// still throw.
        /// </summary>
        public BT_BLCompassSocket(API _api)
        {
            buffer   = "";
            erstelleVerbindung(_api);
        }
        /// <summary>
        /// Runs the handshake in a fixed order: connect, SET_ENCODING with its reply, then the
        /// socketsConnect request with its reply. Returns ERROR_FOUND with fehler set at the first
        /// failing step, and lets the exceptions of the lower methods propagate.
        /// </summary>
        public SocketRetValue erstelleVerbindung(API _api)
        {
            encoding   = "ISO-8859-1";
            // Because connected is reset here, connectToServer never sees an existing connection
            // and always creates a new socket.
            connected  = false;
            fehler     = "";
            theSocket  = null;

            cmd = connectToServer();
            if (cmd != SocketRetValue.OKAY)
            {
                 fehler += "Verbindung zur Datenbank konnte nicht erstellt werden.";
                 return SocketRetValue.ERROR_FOUND;
            }
            else
            {
                if (cmd == SocketRetValue.ALREADY_CONNECTED)
                {
                    fehler += "Verbindung zur Datenbank besteht bereits!";
                }
            }

            // sendCommand returns 0 when the header or body send reports no bytes sent, which
            // counts as failure.
            if (sendCommand(ClientCommands.SET_ENCODING, encoding) == 0)
            {
                fehler += "Fehler beim SET_ENCODING ";
                return SocketRetValue.ERROR_FOUND;                
            }

            buffer  = "";
            try
            {
                // 40000 caps the bytes read per Receive call, not the total; the total comes from
                // the length in the reply header.
                cmd     = receiveCommand(40000);
            }
            catch(Exception ex)
            {
                throw ex;
            }
            if (cmd < 0)
            {
                 fehler = "Fehler beim ReadCommand (SetEncoding)!";
                 return SocketRetValue.ERROR_FOUND;
            }

            string requestStr = "";
            // Any API value other than LIGHT_MODE_API and SEARCH leaves requestStr empty.
            // sendOneString then sends zero bytes, sendCommand returns 0, and the method fails
            // with the connect request error.
            if( _api == API.LIGHT_MODE_API )
            {
                requestStr = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>";
                requestStr += "<socketsConnect api=\"LIGHT_MODE_API\">";
                requestStr += "<systemSpecification systemID=\"" + SystemID + "\" subSystemID=\"NLV\">";
                requestStr += "</systemSpecification><loginInformation	dbUserModel=\"EXPERTE\"";
                requestStr += " dbPasswordModel=\"\" dbUserCases=\"EXPERTE\" dbPasswordCases=\"\">";
                requestStr += "</loginInformation></socketsConnect>";
            }
            else if( _api == API.SEARCH )
            {
                requestStr = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>";
                requestStr += "<socketsConnect api=\"SEARCH_API\">";
                requestStr += "</socketsConnect>";
            }
            if (sendCommand(ClientCommands.REQUEST, requestStr) == 0)
            {
                fehler = "Fehler beim Request (connect)";
                return SocketRetValue.ERROR_FOUND;                
            }

            buffer = "";
            try
            {
                cmd = receiveCommand(40000);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (cmd < 0)
            {
                fehler = "Fehler beim receive Command (connect)";
                return SocketRetValue.ERROR_FOUND;
            }
            return SocketRetValue.OKAY;
        }

        /// <summary>
        /// Returns true when the request went out and a reply came back with no failing return code
        /// and no error description without a warning. The reply body stays in buffer for
        /// getBuffer.
        /// </summary>
        public Boolean SendeAnfrage(string anfrage)
        {
            if (sendCommand(ClientCommands.REQUEST, anfrage) == 0)
            {
                fehler = "Fehler bei der Anfrage";
                return false;
            }
            buffer = "";

            try
            {
                cmd = receiveCommand(40000);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (cmd < 0)
            {
                fehler = "Fehler beim receive Command der Anfrage!";
                return false;
            }

            bool brueckgabe = true;
            // Earlier error text is dropped once a reply has arrived, so fehler afterwards
            // describes only this reply.
            fehler = "";
            int index;
            index = buffer.IndexOf("<operationResult");
            if (index != -1)
            {
                int indexStart = -1;
                int indexEnd = -1;
                // Takes the first returnCode attribute anywhere after <operationResult. For
                // example, returnCode="2" gives code "2", fehler "ReturnCode = 2: Operation ist
                // fehlgeschlagen" and a result of false.
                indexStart = buffer.IndexOf("returnCode=\"", index);
                if(indexStart != -1)
                {
                    indexEnd = buffer.IndexOf("\"", indexStart + "returnCode=\"".Length);
                    if (indexEnd != -1)
                    {
                        fehler = "ReturnCode = ";
                        string code = buffer.Substring(indexStart + "returnCode=\"".Length, indexEnd - (indexStart + "returnCode=\"".Length));
                        fehler += code;
                        // Convert.ToInt32 throws FormatException for a non-numeric code. Codes 0
                        // and 1 keep true, 2 and 3 give false, and any other number only leaves
                        // "ReturnCode = n" in fehler.
                        switch (Convert.ToInt32(code))
                        {
                            case 0:
                                break;
                            case 1:
                                fehler += ": Warnung = Operation hat möglicherweise falsches Ergebnis\n\r\n\r";
                                break;
                            case 2:
                                fehler += ": Operation ist fehlgeschlagen\n\r\n\r";
                                brueckgabe = false;
                                break;
                            case 3:
                                fehler += ": schwerer Fehler auf der Server-Seite\n\r\n\r";
                                brueckgabe = false;
                                break;
                        }
                    }
                }
            }
            // errorDescription is checked whether or not operationResult was found; its errorText
            // and errorCode are appended after any return-code text.
            index = buffer.IndexOf("<errorDescription");
            if (index != -1)
            {
                int indexStart = -1;
                int indexEnd = -1;
                fehler += "Fehler bei der Anfrage:\n\r";
                indexStart = buffer.IndexOf("errorText=\"", index);
                if (indexStart != -1)
                {
                    indexEnd = buffer.IndexOf("\"", indexStart + "errorText=\"".Length);
                    if (indexEnd != -1)
                    {
                        fehler += "Fehlertext = ";
                        fehler += buffer.Substring(indexStart + "errorText=\"".Length, indexEnd - (indexStart + "errorText=\"".Length));
                        fehler += "\n\r";
                    }
                }
                indexStart = -1;
                indexEnd = -1;
                indexStart = buffer.IndexOf("errorCode=\"", index);
                if(indexStart != -1)
                {
                    indexEnd = buffer.IndexOf("\"", indexStart + "errorCode=\"".Length);
                    if (indexEnd != -1)
                    {
                        fehler += "Fehlercode = ";
                        fehler += buffer.Substring(indexStart + "errorCode=\"".Length, indexEnd - (indexStart + "errorCode=\"".Length));
                        fehler += "\n\r";
                    }
                }
                // A reply with returnCode 1 has Warnung in fehler, so its error description does
                // not change the result: returnCode="1" plus an errorDescription still returns
                // true. An errorText that contains Warnung has the same effect.
                if (!fehler.Contains("Warnung"))
                {
                    brueckgabe = false;
                }
            }
            return brueckgabe;
        }
        /// <summary>
        /// Only while connected does it send the disconnect message, read its reply and close the
        /// socket. connected is cleared here, not in disconnectFromServer, and an early error
        /// return leaves it true.
        /// </summary>
        public SocketRetValue schliesseVerbindung()
        {
            if (connected)
            {
                string str = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>" + "<disconnect></disconnect>";
                if (sendCommand(ClientCommands.DISCONNECT, str) == 0)
                {
                    fehler = "Fehler beim DISCONNECT";
                    return SocketRetValue.ERROR_FOUND;
                }
                buffer  = "";
                try
                {
                    cmd     = receiveCommand(40000);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
                if (cmd < 0)
                {
                     fehler = "Fehler beim ReadCommand";
                     return SocketRetValue.ERROR_FOUND;
                }
                if (disconnectFromServer() == SocketRetValue.ERROR_FOUND)
                {
                    fehler = "Fehler beim disconnect";
                    return SocketRetValue.ERROR_FOUND;
                }
            }
            connected = false;
            return SocketRetValue.OKAY;
        }

        public String getBuffer()
        {
            return buffer;
        }

        public String getFehler()
        {
            return fehler;
        }
        /// <summary>
        /// Opens a new TCP socket whose Receive calls throw after 10000 ms without data.
        /// </summary>
        public SocketRetValue connectToServer()
        {
            if (connected)
            {
                return SocketRetValue.ALREADY_CONNECTED;
            }

            theSocket = new Socket(AddressFamily.InterNetwork ,SocketType.Stream, ProtocolType.Tcp);
            theSocket.ReceiveTimeout = 10000;

            String host;
            short port;
            try
            {
                // If reading Host throws, the CompassSocketErsatzHost appSetting is used, falling
                // back to localhost; an empty Host also means localhost.
                if (Host.Length != 0)
                    host = Host;
                else
                    host = "localhost";
            }
            catch (Exception)
            {
                host = System.Configuration.ConfigurationManager.AppSettings["CompassSocketErsatzHost"] ?? "localhost";
            }
            try
            {
                if (Port != 0)
                    port = Port;
                else
                    port = 1846;
            }
            catch (Exception)
            {
                port = 1846;
            }
            try
            {
                // A SocketException becomes a plain Exception with Data["CompassErrorCode"] set to
                // -1. sendHeader, sendOneString and the header read in receiveCommand tag their
                // exceptions with -2 or -3 the same way.
                theSocket.Connect(host, port);
            }
            catch (SocketException)
            {
                Exception exception = new Exception("Das Risikoprüfungssystem antwortet nicht. Falls Sie online arbeiten, versuchen Sie es bitte zu einem späteren Zeitpunkt noch einmal. Falls Sie offline arbeiten, überprüfen Sie bitte die Installation.");
                exception.Data["CompassErrorCode"] = "-1";
                throw exception;
            }

            connected = true;
            return SocketRetValue.OKAY;
        }

        /// <summary>
        /// Does not clear connected; schliesseVerbindung does that after calling it.
        /// </summary>
        SocketRetValue disconnectFromServer()
        {
            if (!connected)
            {
                return SocketRetValue.NOT_CONNECTED;
            }

            theSocket.Shutdown(SocketShutdown.Both);
            theSocket.Close();
            if (theSocket.Connected)
            {
                fehler = "Fehler beim Disconnect";
                return SocketRetValue.ERROR_FOUND;
            }

            return SocketRetValue.OKAY;
        }

        /// <summary>
        /// Sends header then body. Returns 0 if the header send returned 0, otherwise the byte
        /// count of the body send, which is 0 for an empty message.
        /// </summary>
        int sendCommand(ClientCommands _command, String _msg)
        {
            if( sendHeader(_command, _msg.Length) == 0)
            {
                return 0;
            }

            return sendOneString(_msg.Length, _msg);
        }

        // sendet den Nachrichten-Header mit der Laenge der zu versendeten Nachricht
        int sendHeader(ClientCommands _cmdToken, int _length)
        {
            // Builds CCP, the command number and the length padded with leading zeros to seven
            // digits. For example, command 2 and length 245 give CCP20000245. Exactly 11 bytes are
            // sent, which matches that layout when the command number has one digit.
            string header = "CCP";
            header += ((int)_cmdToken).ToString();
            for (int i = 1; i <= 7 - _length.ToString().Length; i++)
            {
                header += "0";
            }

            header += _length.ToString();
            byte[] headerBytes = Encoding.ASCII.GetBytes(header);
            int returnValue;
            try
            {
                returnValue = theSocket.Send(headerBytes, 11, SocketFlags.None);
            }
            catch(Exception)
            {
                Exception exception = new Exception("Das Risikoprüfungssystem antwortet nicht (FehlerCode -2). Falls Sie online arbeiten, versuchen Sie es bitte zu einem späteren Zeitpunkt noch einmal. Falls Sie offline arbeiten, überprüfen Sie bitte die Installation.");
                exception.Data["CompassErrorCode"] = "-2";
                throw exception;
            }
            return returnValue;
        }

        /// <summary>
        /// Send uses _len as the byte count; it equals the string length because ISO-8859-1 writes
        /// one byte per character.
        /// </summary>
        int sendOneString(int _len, String _msg)
        {
            byte[] stringToByte = Encoding.GetEncoding("ISO-8859-1").GetBytes(_msg);
            try
            {
                return theSocket.Send(stringToByte, _len, SocketFlags.None);
            }
            catch (Exception )
            {
                Exception exception = new Exception("Das Risikoprüfungssystem antwortet nicht (FehlerCode -3). Falls Sie online arbeiten, versuchen Sie es bitte zu einem späteren Zeitpunkt noch einmal. Falls Sie offline arbeiten, überprüfen Sie bitte die Installation.");
                exception.Data["CompassErrorCode"] = "-3";
                throw exception;
            }
        }

        /// <summary>
        /// Reads an 11-byte header and checks its CCP prefix. It then reads until at least the
        /// announced length has arrived or Receive returns 0, appending each chunk to buffer.
        /// </summary>
        SocketRetValue receiveCommand(int _buffLength)
        {
            if (!connected)
            {
                return SocketRetValue.NOT_CONNECTED;
            }

            buffer = "";       // Nachricht, die gerade erhalten wurde

            // Header wird gelesen
            Byte[] headerBufferB = new Byte[1024];  // Temp, Puffer der den Header aufnimmt
            int recv = 0;  // gibt die Groesse der erhaltenen Nachricht an
            try
            {
                recv = theSocket.Receive(headerBufferB, 11, SocketFlags.None);
            }
            catch (Exception)
            {
                Exception exception = new Exception("Der Datenbankservice antwortet nicht. Falls Sie online arbeiten, versuchen Sie es bitte zu einem späteren Zeitpunkt noch einmal. Falls Sie offline arbeiten, überprüfen Sie bitte die Installation.");
                exception.Data["CompassErrorCode"] = "-2";
                throw exception;
            }

            // Den eingelesenen Header in einem temporaeren String-Buffer setzen
            string headerBuffer = Encoding.ASCII.GetString(headerBufferB, 0, recv);

            // Zero bytes means the peer closed the connection before sending a header.
            if (recv == 0)
            {
                return SocketRetValue.ERROR_FOUND;
            }

            if (checkValidHeader(headerBuffer) == SocketRetValue.ERROR_FOUND)
            {
                // On a bad header the socket is shut down and closed, but connected keeps its
                // value.
                disconnectFromServer();
                return SocketRetValue.ERROR_FOUND;
            }

            ClientCommands currentCommand = (ClientCommands)headerBuffer[3];	// derzeitig zu verarbeitender C-Befehl
            // The length is the text after the first four characters, so CCP20000245 gives 245.
            Int32 length = Convert.ToInt32(headerBuffer.Remove(0, 4));

            Int32 read = 0;
            // _buffLength caps each Receive, so a 90000-byte reply takes at least three passes
            // with 40000. Exceptions here, such as the receive timeout, are not wrapped the way
            // the header read wraps them.
            while (recv != 0 && read < length)
            {
                Byte[] tempBufferB = new Byte[_buffLength + 1];
                recv = theSocket.Receive(tempBufferB, _buffLength, SocketFlags.None);

                string tempBuffer = Encoding.Default.GetString(tempBufferB, 0, recv);
                if (recv != 0)
                {
                    read += recv;
                    buffer += tempBuffer;
                }
            }
            return SocketRetValue.OKAY;
        }

        /// <summary>
        /// Checks only the three-letter CCP prefix; the command character and the length digits are
        /// not validated here.
        /// </summary>
        static SocketRetValue checkValidHeader(String _header)
        {
            if (_header[0] != 'C')
            {
                return SocketRetValue.ERROR_FOUND;
            }

            if (_header[1] != 'C')
            {
                return SocketRetValue.ERROR_FOUND;
            }

            if (_header[2] != 'P')
            {
                return SocketRetValue.ERROR_FOUND;
            }

            return SocketRetValue.OKAY;
        }
    }
}
