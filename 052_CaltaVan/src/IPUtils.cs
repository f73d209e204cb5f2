/*
 * Turns hosted-network peer MAC addresses into Peer records by polling the system ARP table.
 * GetPeer starts a LookupTask that retries the ARP search about once a second for up to 60
 * attempts, so a call can block for roughly a minute before giving up with null. Matching uses the
 * dash-separated uppercase hex form built by MacToString.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Net;
using System.ComponentModel;
using System.Threading.Tasks;
namespace CaltaVan
{
    public static class IPUtils
    {
        /// <summary>
        /// Returns a fixed placeholder text when no peer is found.
        /// </summary>
        public static String GetIpHostName(DOT11_MAC_ADDRESS macAddress)
        {
            Peer peer = GetPeer(macAddress);
            if (peer == null)
                return "unknow host name";
            else
                return peer.hostName;
        }

        public static Peer GetPeer(DOT11_MAC_ADDRESS macAddress)
        {
            String mac = MacToString(macAddress);
            LookupTask task = new LookupTask(mac);
            task.Start();
            return task.peer;
        }

        /// <summary>
        /// Two uppercase hex digits per byte joined by dashes, for example bytes 00 1A 2B 3C 4D 5E
        /// give "00-1A-2B-3C-4D-5E".
        /// </summary>
        public static String MacToString(DOT11_MAC_ADDRESS macAddress)
        {
            return macAddress.one.ToString("X2") + '-'
                            + macAddress.two.ToString("X2") + '-'
                            + macAddress.three.ToString("X2") + '-'
                            + macAddress.four.ToString("X2") + '-'
                            + macAddress.five.ToString("X2") + '-'
                            + macAddress.six.ToString("X2");
        }

        /// <summary>
        /// Reads the ARP table and returns a Peer for the row whose MAC text equals mac, with its
        /// IPv4 address and reverse-resolved host name, or null when no row matches.
        /// </summary>
        private static Peer GetPeerFromArpTable(String mac)
        {

            int dstLength = 0;
            int result = WlanApi.GetIpNetTable(IntPtr.Zero, ref dstLength, false);

            // The size query must report 0x7a, the Win32 insufficient-buffer code; any other
            // result throws.
            if (result != 0x7a)
            {
                throw new Win32Exception(result);
            }

            IntPtr tablePtr = IntPtr.Zero;
            try
            {
                tablePtr = Marshal.AllocCoTaskMem(dstLength);
                result = WlanApi.GetIpNetTable(tablePtr, ref dstLength, false);
                if (result != 0)
                {
                    throw new Win32Exception(result);
                }
                // get the number of entries in the table
                int entries = Marshal.ReadInt32(tablePtr);
                // Rows follow the leading 32-bit entry count.
                IntPtr rowPtr = new IntPtr(tablePtr.ToInt64() + Marshal.SizeOf(typeof(int)));
                MIB_IPNETROW[] rows = new MIB_IPNETROW[entries];
                for (int i = 0; i < entries; i++)
                {
                    rows[i] = (MIB_IPNETROW)Marshal.PtrToStructure(
                                                                new IntPtr(
                                                                    rowPtr.ToInt64() + (i * Marshal.SizeOf(typeof(MIB_IPNETROW)))),
                                                                    typeof(MIB_IPNETROW)
                                                              );
                }
                for (int i = 0; i < entries; i++)
                {
                    MIB_IPNETROW row = rows[i];
                    String m = row.mac0.ToString("X2") + '-'
                            + row.mac1.ToString("X2") + '-'
                            + row.mac2.ToString("X2") + '-'
                            + row.mac3.ToString("X2") + '-'
                            + row.mac4.ToString("X2") + '-'
                            + row.mac5.ToString("X2");

                    if (mac.Equals(m))
                    {
                        String remoteIp = new IPAddress(BitConverter.GetBytes(row.dwAddr)).ToString();
                        Peer peer = new Peer();
                        peer.macAddress = m;
                        peer.iPAddress = remoteIp;
                        // Reverse DNS lookup; Dns.GetHostEntry throws if the address cannot be
                        // resolved.
                        peer.hostName = Dns.GetHostEntry(remoteIp).HostName;
                        return peer;
                    }
                }

                return null;

            }
            finally
            {
                Marshal.FreeCoTaskMem(tablePtr);
            }
        }


        /// <summary>
        /// Polls GetPeerFromArpTable until a peer is found or MAX_TRAY attempts are used; peer is
        /// written by the background task.
        /// </summary>
        private class LookupTask
        {
            private const int MAX_TRAY = 60;
            private readonly String mac;
            public Peer peer;

            public LookupTask(String mac)
            {
                this.mac = mac;
            }
            /// <summary>
            /// Each attempt runs LookupMac on a new task, waits up to one second for it, then waits
            /// out the rest of a one-second delay started just before, so attempts are about a
            /// second apart. A lookup slower than that keeps running while the next attempt starts.
            /// </summary>
            public void Start()
            {
                int _lk = 0;
                while (peer == null)
                {
                    if (_lk >= MAX_TRAY)
                        break;
                    var task = new Task(LookupMac);
                    _lk++;
                    task.Start();

                    if (peer != null)
                        break;

                    var delay = Task.Delay(1000);
                    task.Wait(1000);
                    if (peer == null)
                        delay.Wait();
                }
            }

            /// <summary>
            /// Only a non-null result is stored, so a later empty search cannot clear a found peer.
            /// </summary>
            private void LookupMac()
            {
                Peer found = IPUtils.GetPeerFromArpTable(mac);
                if (found != null)
                    peer = found;
            }
        }
    }
}
