// Stands in for the Windows Native Wifi API (wlanapi.dll, hosted network functions) and the IP
// Helper tables (iphlpapi.dll GetIpAddrTable, GetIpNetTable, FreeMibTable), which the CaltaVan
// hotspot code calls and which do not exist off Windows. The hosted network is kept in this
// process: settings, key, enable flag and state, with state-change notifications sent to the
// registered callbacks. The address table is built from this machine's interfaces, the ARP table
// from /proc/net/arp. Buffers handed out are freed with WlanFreeMemory / FreeMibTable as on Windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace CaltaVan
{
    public static class WlanApi
    {
        private const uint ERROR_SUCCESS = 0;
        private const uint ERROR_INVALID_HANDLE = 6;
        private const uint ERROR_INVALID_PARAMETER = 87;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        private const uint ERROR_INVALID_STATE = 5023;
        private const int WLAN_NOTIFICATION_SOURCE_HNWK = 0x80;

        public delegate void WLAN_NOTIFICATION_CALLBACK(ref WLAN_NOTIFICATION_DATA data, IntPtr context);

        private static readonly object sync = new object();
        private static int lastHandle;
        private static readonly Dictionary<IntPtr, WLAN_NOTIFICATION_CALLBACK> handles = new Dictionary<IntPtr, WLAN_NOTIFICATION_CALLBACK>();
        private static bool enabled;
        private static WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS? connectionSettings;
        private static string secondaryKey;
        private static bool keyIsPassPhrase;
        private static bool keyIsPersistent;
        private static WLAN_HOSTED_NETWORK_STATE state = WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_unavailable;

        /// <summary>
        /// Opens a client handle. Returns true on failure (a nonzero Windows result), false on
        /// success; client versions 1 and 2 are accepted.
        /// </summary>
        public static bool WlanOpenHandle(int clientVersion, IntPtr reserved, out int negotiatedVersion, out IntPtr clientHandle)
        {
            negotiatedVersion = 0;
            clientHandle = IntPtr.Zero;
            if (clientVersion != 1 && clientVersion != 2)
                return true;
            lock (sync)
            {
                clientHandle = new IntPtr(++lastHandle);
                handles[clientHandle] = null;
            }
            negotiatedVersion = clientVersion;
            return false;
        }

        public static uint WlanCloseHandle(IntPtr clientHandle, IntPtr reserved)
        {
            lock (sync)
                return handles.Remove(clientHandle) ? ERROR_SUCCESS : ERROR_INVALID_HANDLE;
        }

        /// <summary>
        /// Source 0x80 (hosted network) registers the callback for the handle, source 0 removes it.
        /// </summary>
        public static uint WlanRegisterNotification(IntPtr clientHandle, int notifSource, bool ignoreDuplicate, WLAN_NOTIFICATION_CALLBACK callback, IntPtr context, IntPtr reserved, out int previousNotifSource)
        {
            lock (sync)
            {
                previousNotifSource = 0;
                if (!handles.ContainsKey(clientHandle))
                    return ERROR_INVALID_HANDLE;
                if (handles[clientHandle] != null)
                    previousNotifSource = WLAN_NOTIFICATION_SOURCE_HNWK;
                handles[clientHandle] = (notifSource & WLAN_NOTIFICATION_SOURCE_HNWK) != 0 ? callback : null;
                return ERROR_SUCCESS;
            }
        }

        public static uint WlanHostedNetworkInitSettings(IntPtr clientHandle, out WLAN_HOSTED_NETWORK_REASON failReason, IntPtr reserved)
        {
            return Check(clientHandle, out failReason);
        }

        public static uint WlanHostedNetworkSetProperty(IntPtr clientHandle, WLAN_HOSTED_NETWORK_OPCODE opCode, uint dataSize, IntPtr data, out WLAN_HOSTED_NETWORK_REASON failReason, IntPtr reserved)
        {
            uint result = Check(clientHandle, out failReason);
            if (result != ERROR_SUCCESS)
                return result;
            lock (sync)
            {
                if (opCode == WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_enable && data != IntPtr.Zero && dataSize >= 4)
                {
                    enabled = Marshal.ReadInt32(data) != 0;
                    // Disabling stops a running network; enabling makes it available.
                    if (!enabled)
                        ChangeState(WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_unavailable);
                    else if (state == WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_unavailable)
                        ChangeState(WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_idle);
                    return ERROR_SUCCESS;
                }
                if (opCode == WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_connection_settings && data != IntPtr.Zero
                    && dataSize >= Marshal.SizeOf(typeof(WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS)))
                {
                    var settings = (WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS)Marshal.PtrToStructure(data, typeof(WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS));
                    if (settings.hostedNetworkSSID.uSSIDLength >= 1 && settings.hostedNetworkSSID.uSSIDLength <= 32 && settings.dwMaxNumberOfPeers > 0)
                    {
                        connectionSettings = settings;
                        return ERROR_SUCCESS;
                    }
                }
            }
            failReason = WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_bad_parameters;
            return ERROR_INVALID_PARAMETER;
        }

        /// <summary>
        /// Returns a copy of the connection settings (an empty SSID while none are set), to be
        /// freed with WlanFreeMemory.
        /// </summary>
        public static uint WlanHostedNetworkQueryProperty(IntPtr clientHandle, WLAN_HOSTED_NETWORK_OPCODE opCode, out uint dataSize, out IntPtr data, out WLAN_OPCODE_VALUE_TYPE valueType, IntPtr reserved)
        {
            WLAN_HOSTED_NETWORK_REASON reason;
            uint result = Check(clientHandle, out reason);
            dataSize = 0;
            data = IntPtr.Zero;
            valueType = WLAN_OPCODE_VALUE_TYPE.wlan_opcode_value_type_invalid;
            if (result != ERROR_SUCCESS)
                return result;
            lock (sync)
            {
                if (opCode == WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_enable)
                {
                    dataSize = 4;
                    data = Marshal.AllocHGlobal(4);
                    Marshal.WriteInt32(data, enabled ? 1 : 0);
                }
                else
                {
                    var settings = connectionSettings ?? new WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS { hostedNetworkSSID = new WLAN_HOSTED_NETWORK_SSID { ucSSID = "" } };
                    dataSize = (uint)Marshal.SizeOf(typeof(WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS));
                    data = Marshal.AllocHGlobal((int)dataSize);
                    Marshal.StructureToPtr(settings, data, false);
                }
                valueType = connectionSettings.HasValue ? WLAN_OPCODE_VALUE_TYPE.wlan_opcode_value_type_set_by_user : WLAN_OPCODE_VALUE_TYPE.wlan_opcode_value_type_query_only;
            }
            return ERROR_SUCCESS;
        }

        /// <summary>
        /// keyLength counts the characters of keyData to take (a trailing '\0' is dropped). A
        /// passphrase must have 8 to 63 characters.
        /// </summary>
        public static uint WlanHostedNetworkSetSecondaryKey(IntPtr clientHandle, uint keyLength, string keyData, bool isPassPhrase, bool persistent, out WLAN_HOSTED_NETWORK_REASON failReason, IntPtr reserved)
        {
            uint result = Check(clientHandle, out failReason);
            if (result != ERROR_SUCCESS)
                return result;
            string key = keyData == null ? "" : keyData.Substring(0, (int)Math.Min(keyLength, (uint)keyData.Length)).TrimEnd('\0');
            if (isPassPhrase ? key.Length < 8 || key.Length > 63 : key.Length == 0)
            {
                failReason = WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_bad_parameters;
                return ERROR_INVALID_PARAMETER;
            }
            lock (sync)
            {
                secondaryKey = key;
                keyIsPassPhrase = isPassPhrase;
                keyIsPersistent = persistent;
            }
            return ERROR_SUCCESS;
        }

        /// <summary>
        /// With no key set, the length is 0 and the key null. The length counts the terminator.
        /// </summary>
        public static uint WlanHostedNetworkQuerySecondaryKey(IntPtr clientHandle, out uint keyLength, out string keyData, out bool isPassPhrase, out bool persistent, out WLAN_HOSTED_NETWORK_REASON failReason, IntPtr reserved)
        {
            lock (sync)
            {
                keyData = secondaryKey;
                keyLength = secondaryKey == null ? 0 : (uint)secondaryKey.Length + 1;
                isPassPhrase = keyIsPassPhrase;
                persistent = keyIsPersistent;
            }
            return Check(clientHandle, out failReason);
        }

        /// <summary>Returns the status, to be freed with WlanFreeMemory.</summary>
        public static uint WlanHostedNetworkQueryStatus(IntPtr clientHandle, out IntPtr status, IntPtr reserved)
        {
            WLAN_HOSTED_NETWORK_REASON reason;
            status = IntPtr.Zero;
            uint result = Check(clientHandle, out reason);
            if (result != ERROR_SUCCESS)
                return result;
            status = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WLAN_HOSTED_NETWORK_STATUS)));
            lock (sync)
                Marshal.StructureToPtr(new WLAN_HOSTED_NETWORK_STATUS { HostedNetworkState = state }, status, false);
            return ERROR_SUCCESS;
        }

        /// <summary>
        /// Starts the network; it must be enabled and have an SSID and a key.
        /// </summary>
        public static uint WlanHostedNetworkForceStart(IntPtr clientHandle, out WLAN_HOSTED_NETWORK_REASON failReason, IntPtr reserved)
        {
            uint result = Check(clientHandle, out failReason);
            if (result != ERROR_SUCCESS)
                return result;
            lock (sync)
            {
                if (!enabled)
                    failReason = WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_interface_unavailable;
                else if (!connectionSettings.HasValue || secondaryKey == null)
                    failReason = WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_bad_parameters;
                else
                {
                    ChangeState(WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active);
                    return ERROR_SUCCESS;
                }
            }
            return ERROR_INVALID_STATE;
        }

        public static uint WlanHostedNetworkForceStop(IntPtr clientHandle, out WLAN_HOSTED_NETWORK_REASON failReason, IntPtr reserved)
        {
            uint result = Check(clientHandle, out failReason);
            if (result != ERROR_SUCCESS)
                return result;
            lock (sync)
            {
                if (state == WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active)
                    ChangeState(WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_idle);
            }
            return ERROR_SUCCESS;
        }

        public static void WlanFreeMemory(IntPtr memory)
        {
            if (memory != IntPtr.Zero)
                Marshal.FreeHGlobal(memory);
        }

        /// <summary>
        /// IPv4 address table of this machine: a row count, then one row per unicast address. With
        /// a missing or too small buffer the needed size is set and 122 (insufficient buffer) returned.
        /// </summary>
        public static int GetIpAddrTable(IntPtr table, ref int size, bool order)
        {
            var rows = new List<MIB_IPADDRROW>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (!nic.Supports(NetworkInterfaceComponent.IPv4))
                    continue;
                IPInterfaceProperties properties = nic.GetIPProperties();
                int index = properties.GetIPv4Properties().Index;
                foreach (UnicastIPAddressInformation address in properties.UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        rows.Add(new MIB_IPADDRROW { _address = BitConverter.ToInt32(address.Address.GetAddressBytes(), 0), _index = index });
                }
            }
            if (order)
                rows = rows.OrderBy(r => (uint)IPAddress.NetworkToHostOrder(r._address)).ToList();
            return WriteTable(rows, table, ref size);
        }

        /// <summary>
        /// ARP table of this machine, read from /proc/net/arp (entries with a hardware address).
        /// Same buffer rules as GetIpAddrTable.
        /// </summary>
        public static int GetIpNetTable(IntPtr table, ref int size, bool order)
        {
            var rows = new List<MIB_IPNETROW>();
            if (File.Exists("/proc/net/arp"))
            {
                foreach (string line in File.ReadAllLines("/proc/net/arp").Skip(1))
                {
                    string[] columns = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    IPAddress ip;
                    if (columns.Length < 4 || !IPAddress.TryParse(columns[0], out ip))
                        continue;
                    byte[] mac = columns[3].Split(':').Select(b => Convert.ToByte(b, 16)).ToArray();
                    if (mac.Length != 6 || mac.All(b => b == 0))
                        continue;
                    rows.Add(new MIB_IPNETROW { mac0 = mac[0], mac1 = mac[1], mac2 = mac[2], mac3 = mac[3], mac4 = mac[4], mac5 = mac[5], dwAddr = BitConverter.ToInt32(ip.GetAddressBytes(), 0) });
                }
            }
            if (order)
                rows = rows.OrderBy(r => (uint)IPAddress.NetworkToHostOrder(r.dwAddr)).ToList();
            return WriteTable(rows, table, ref size);
        }

        /// <summary>
        /// Frees a table buffer; the caller allocates it with Marshal.AllocCoTaskMem.
        /// </summary>
        public static void FreeMibTable(IntPtr memory)
        {
            if (memory != IntPtr.Zero)
                Marshal.FreeCoTaskMem(memory);
        }

        private static int WriteTable<T>(List<T> rows, IntPtr table, ref int size) where T : struct
        {
            int rowSize = Marshal.SizeOf(typeof(T));
            int needed = 4 + rows.Count * rowSize;
            if (table == IntPtr.Zero || size < needed)
            {
                size = needed;
                return ERROR_INSUFFICIENT_BUFFER;
            }
            Marshal.WriteInt32(table, rows.Count);
            for (int i = 0; i < rows.Count; i++)
                Marshal.StructureToPtr(rows[i], new IntPtr(table.ToInt64() + 4 + i * rowSize), false);
            return 0;
        }

        private static uint Check(IntPtr clientHandle, out WLAN_HOSTED_NETWORK_REASON failReason)
        {
            lock (sync)
            {
                if (handles.ContainsKey(clientHandle))
                {
                    failReason = WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success;
                    return ERROR_SUCCESS;
                }
            }
            failReason = WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_unknown;
            return ERROR_INVALID_HANDLE;
        }

        /// <summary>
        /// Sets the state and reports the change to every registered callback. Called under the lock.
        /// </summary>
        private static void ChangeState(WLAN_HOSTED_NETWORK_STATE newState)
        {
            if (state == newState)
                return;
            var change = new WLAN_HOSTED_NETWORK_STATE_CHANGE { OldState = state, NewState = newState, StateChangeReason = WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success };
            state = newState;
            int dataSize = Marshal.SizeOf(typeof(WLAN_HOSTED_NETWORK_STATE_CHANGE));
            IntPtr pData = Marshal.AllocHGlobal(dataSize);
            try
            {
                Marshal.StructureToPtr(change, pData, false);
                foreach (WLAN_NOTIFICATION_CALLBACK callback in handles.Values.Where(c => c != null).ToList())
                {
                    var data = new WLAN_NOTIFICATION_DATA { notificationSource = WLAN_NOTIFICATION_SOURCE_HNWK, notificationCode = (int)WLAN_NOTIFICATION_CODE.wlan_hosted_network_state_change, dataSize = dataSize, pData = pData };
                    callback(ref data, IntPtr.Zero);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pData);
            }
        }
    }
}
