/*
 * Defines the hosted-network event kinds and the static Notify entry points Hotspot raises them
 * through, plus instance helpers that open a TCP connection to the first reachable address of a
 * host, send ASCII text over it, and format an event with optional info as a JSON object string.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace CaltaVan
{
    public class HotspotMessenger
    {
        public enum MESSAGE_TYPE {
            WLAN_HOSTED_NETWORK_EVENT_PEER_JOIN,
            WLAN_HOSTED_NETWORK_EVENT_PEER_LEAVE,
            WLAN_HOSTED_NETWORK_EVENT_STARTED,
            WLAN_HOSTED_NETWORK_EVENT_STOPPED,
            WLAN_HOSTED_NETWORK_EVENT_UNAVAILABLE,
            WLAN_HOSTED_NETWORK_EVENT_DISABLED,
            WLAN_HOSTED_NETWORK_EVENT_PEER_UNKNOWN
        }
        private Socket socket;
        /// <summary>
        /// Forwards with no extra info.
        /// </summary>
        public static void Notify(MESSAGE_TYPE type)
        {

            Notify(type, null);
        }
        public static void Notify(MESSAGE_TYPE type, String info)
        {
        }
        /// <summary>
        /// Tries each resolved address in turn and keeps the first socket that connects; failed
        /// sockets are closed, and if none connects the socket field keeps its previous value.
        /// </summary>
        private void ConnectSocket(String host, int port)
        {
            IPHostEntry hostEntry = null;
            hostEntry = Dns.GetHostEntry(host);
            // Loop through the AddressList to obtain the supported AddressFamily. This is to avoid 

            // an exception that occurs when the host IP Address is not compatible with the address family 

            // (typical in the IPv6 case). 

            foreach (IPAddress address in hostEntry.AddressList)
            {

                IPEndPoint ipe = new IPEndPoint(address, port);
                Socket tempSocket =
                    new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                try
                {
                    tempSocket.Connect(ipe);
                }
                catch (SocketException)
                {
                    tempSocket.Close();
                    continue;
                }
                if (tempSocket.Connected)
                {
                    this.socket = tempSocket;
                    break;
                }
                else
                {
                    tempSocket.Close();
                    continue;
                }

            }


        }

        /// <summary>
        /// Prints a notice and returns when ConnectSocket has not stored a socket.
        /// </summary>
        private void Send(String info)
        {
            if (socket == null)
            {
                Console.WriteLine("No connection");
                return;
            }

            Byte[] byteReceivedData = Encoding.ASCII.GetBytes(info);
            socket.Send(byteReceivedData, byteReceivedData.Length, SocketFlags.None);

        }

        /// <summary>
        /// Builds the JSON text by concatenation, inserting info as is; with no info, STARTED
        /// yields {"MESSAGE_TYPE":"WLAN_HOSTED_NETWORK_EVENT_STARTED"}.
        /// </summary>
        private static String MessageToJson(MESSAGE_TYPE type, String info)
        {
            if (info == null)
                return "{\"MESSAGE_TYPE\":\"" + type + "\"}";
            return "{\"MESSAGE_TYPE\":\"" + type + "\", \"INFO\":\"" + info + "\"}";
        }
    }

}
