/*
 * Drives a Windows hosted wireless network through native WLAN calls made by one lazily created
 * shared instance, which the public static methods reach through GetInstance. Several entry points
 * first run HealthCheck, which re-runs Init after a failed one, configures the SSID and passphrase
 * when either is missing, and writes the expected address into the registry; they then start, stop
 * or query the network and report through a HotspotInfo whose error is 0 on success. Native
 * notification callbacks keep a lock-guarded list of joined peers and raise HotspotMessenger
 * events. The static SSID, password and port settings should be assigned before use, since Setup
 * and getPrefix read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Net;
using System.Security.Cryptography;
using System.ComponentModel;
using CaltaVan;
using System.Net.NetworkInformation;
using Microsoft.Win32;
namespace CaltaVan
{
    public class Hotspot
    {
        private const int WLAN_CLIENT_VERSION = 2;
        private const uint ERROR_SUCCESS = 0;
        private const string ERR_NO_OPTION = "no_option_specified";
        private const string DEFAULT_IP = "192.168.173.1";
        private const string FALLBACK_IP = "192.168.137.1";
        private const string REG_USER_ROOT = "HKEY_LOCAL_MACHINE";
        private const string REG_SUB_KEY = @"System\CurrentControlSet\services\SharedAccess\Parameters";
        private const string REG_KEY_NAME = @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\services\SharedAccess\Parameters";
        private const string REG_VALUE_NAME = "StandaloneDhcpAddress";
        /// <summary>
        /// Alphabet of 21 letters that HashPwd indexes into; its length is the modulus used for
        /// each letter.
        /// </summary>
        private const string HASH_BASE = "abcdefghkmnprstuvwxyz";
        

        /// <summary>
        /// Shared instance created on first use by GetInstance; its constructor opens the WLAN
        /// handle.
        /// </summary>
        private static Hotspot hotspot;
        public static String HotspotDefaultPassword
        {
            get { return hotspotDefaultPassword; }
            // Stores the value after HashPwd replaces each "#id#" with a six-letter code derived
            // from this machine's first active adapter, so the getter returns the expanded text,
            // not what was assigned.
            set { hotspotDefaultPassword = HashPwd(value); }
        }
        public static String DefaultSSID
        {
            get { return hotspotDefaultSSID; }
            // Replaces "#host#" with the local host name at assignment time; a null value throws
            // here because Replace is called on it.
            set { hotspotDefaultSSID = value.Replace("#host#", Dns.GetHostEntry("localhost").HostName); }
        }

        public static String DefaultPort
        {
            get { return hotspotDefaultPort; }
            set { hotspotDefaultPort = value; }
        }

        /// <summary>
        /// Native WLAN client handle from WlanOpenHandle; IntPtr.Zero until Init opens one.
        /// </summary>
        private IntPtr clientHandle = IntPtr.Zero;
        private int negotiatedVersion = 0;
        /// <summary>
        /// Set when opening the handle or initialising hosted-network settings fails; HealthCheck
        /// re-runs Init while it is true.
        /// </summary>
        private bool featureNotAvailable;

        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable and is not
        /// collected while notifications can still arrive.
        /// </summary>
        private WlanApi.WLAN_NOTIFICATION_CALLBACK wlanNotificationCallback;
        /// <summary>
        /// Peers seen as authenticated since the last reset; written from the native notification
        /// callback and read by callers, so every access locks on the list itself.
        /// </summary>
        private List<Peer> jointedPeers = new List<Peer>();

        private static String hotspotDefaultPassword;
        private static String hotspotDefaultSSID;
        private static String hotspotDefaultPort;
        /// <summary>
        /// Ensures the network is running: after a passing health check it reads the state and
        /// force-starts only when the state text equals the idle name, then, if the start set no
        /// error, rereads the state and fills SSID, address, prefix, port and current passphrase.
        /// </summary>
        public static HotspotInfo RequireHotspot()
        {
            HotspotInfo info = GetInstance().HealthCheck(true);
            if (info.error != 0)
                return info;
            GetInstance().GetStatus(ref info);
            if (WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_idle.ToString().Equals(info.status))
                GetInstance().Start(ref info);
            if (info.error == 0)
            {
                GetInstance().GetStatus(ref info);
                GetInstance().GetSSID(ref info);
                info.ip = GetHotspotIPFromRegistry();
                info.prefix = getPrefix();
                info.port = hotspotDefaultPort;
                GetInstance().GetCurrentPassword(ref info);
            }
            return info;
        }

        /// <summary>
        /// Same reporting as RequireHotspot but never starts the network; GetCurrentPassword can
        /// still set error after the health check reset it to 0.
        /// </summary>
        public static HotspotInfo GetAllInfos()
        {
            HotspotInfo info = GetInstance().HealthCheck(true);
            if (info.error != 0)
                return info;
            GetInstance().GetStatus(ref info);
            GetInstance().GetSSID(ref info);
            info.ip = GetHotspotIPFromRegistry();
            info.prefix = getPrefix();
            info.port = hotspotDefaultPort;
            GetInstance().GetCurrentPassword(ref info);
            return info;
        }

        /// <summary>
        /// Health check, then force-start; the instance Start first clears the peer list and
        /// force-stops, so an already active network is restarted.
        /// </summary>
        public static HotspotInfo Start()
        {
            HotspotInfo info = GetInstance().HealthCheck(true);
            if (info.error != 0)
                return info;
            GetInstance().Start(ref info);
            return info;
        }

        /// <summary>
        /// Health check, then force-stop, with the peer list cleared first.
        /// </summary>
        public static HotspotInfo Stop()
        {
            HotspotInfo info = GetInstance().HealthCheck(true);
            if (info.error != 0)
                return info;
            GetInstance().Stop(ref info);
            return info;
        }

        /// <summary>
        /// Configures without a health check: a non-null ssid becomes the stored default (with
        /// "#host#" expanded) before Setup enables the network and writes SSID and passphrase; a
        /// null ssid keeps the current default.
        /// </summary>
        public static HotspotInfo Setup(String ssid)
        {
            if (ssid != null)
                DefaultSSID = ssid;

            HotspotInfo info = new HotspotInfo();
            GetInstance().Setup(DefaultSSID, ref info);
            return info;

        }

        /// <summary>
        /// Returns a snapshot copy, so later joins or leaves do not change the list a caller holds.
        /// </summary>
        public static List<Peer> GetPeers()
        {
            return GetInstance().GetJointedPeers();
        }
        /// <summary>
        /// Only peersCount is filled; every other field keeps its default.
        /// </summary>
        public static HotspotInfo GetJointedPeersCount()
        {
            return new HotspotInfo() { peersCount = GetInstance().GetPeersCount() } ;
        }

        /// <summary>
        /// Writes DEFAULT_IP as a string value under the SharedAccess parameters key in
        /// HKEY_LOCAL_MACHINE, which needs write access to that hive.
        /// </summary>
        public static void SetDefaultHotspotIP()
        {
            Registry.SetValue(REG_KEY_NAME, REG_VALUE_NAME, DEFAULT_IP, RegistryValueKind.String);
        }
        /// <summary>
        /// The registry value is returned only while some Wi-Fi adapter currently holds DEFAULT_IP;
        /// otherwise FALLBACK_IP is returned whatever the registry says. A missing value yields
        /// null in the first case.
        /// </summary>
        private static String GetHotspotIPFromRegistry()
        {

            object ro = Registry.GetValue(REG_KEY_NAME, REG_VALUE_NAME, null);
            string ip = ro != null ? ro.ToString() : null ;
            if (!isDefaultIP()) {
                return FALLBACK_IP;
            }
            return ip;
        }

        /// <summary>
        /// Rewrites the stored password as the hosted-network key after a health check; fails with
        /// error 2 if no default password has been assigned.
        /// </summary>
        public static HotspotInfo ResetHotspotPassword()
        {
            HotspotInfo info = GetInstance().HealthCheck(true);
            if (info.error != 0)
                return info;
            GetInstance().ResetPwd(ref info);
            return info;
        }

        /// <summary>
        /// The HotspotInfo Init returns is discarded here; a failure only shows through
        /// featureNotAvailable, which later health checks act on.
        /// </summary>
        public Hotspot()
        {
            Init();
        }
        private static Hotspot GetInstance()
        {
            if (hotspot == null)
            {
                hotspot = new Hotspot();
            }
            return hotspot;
        }
        /// <summary>
        /// Opens the WLAN handle, registers for hosted-network notifications and initialises
        /// hosted-network settings. Returns null on success, otherwise a HotspotInfo with error 30
        /// when the handle could not be opened, the native fail reason when initialisation fails,
        /// or 31 for an exception.
        /// </summary>
        private HotspotInfo Init()
        {
            wlanNotificationCallback = new WlanApi.WLAN_NOTIFICATION_CALLBACK(OnWlanNotification);

            try
            {
                uint result;

                // A true return from WlanOpenHandle is taken as the feature being unavailable,
                // ending Init with error 30 before any notification is registered.
                featureNotAvailable = WlanApi.WlanOpenHandle(WLAN_CLIENT_VERSION, IntPtr.Zero, out negotiatedVersion, out clientHandle) != false;
                if (featureNotAvailable)
                {
                    return new HotspotInfo()
                    {
                        error = 30,
                        message = WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_feature_not_available.ToString()
                    };
                }

                RegisterNotification(true, wlanNotificationCallback);

                WLAN_HOSTED_NETWORK_REASON failReason;

                result = WlanApi.WlanHostedNetworkInitSettings(clientHandle, out failReason, IntPtr.Zero);
                // Either a non-zero return code or a fail reason other than success counts as
                // failure; the handle is closed and featureNotAvailable set so the next health
                // check re-runs Init.
                if (result != ERROR_SUCCESS || failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
                {

                    featureNotAvailable = true;
                    WlanApi.WlanCloseHandle(clientHandle, IntPtr.Zero);
                    return new HotspotInfo()
                    {
                        error = (int)failReason,
                        message = "Init hotspot failed: " + failReason.ToString()
                    };
                }



            }
            catch (Exception e)
            {
                // Unregistering and closing only happen if the handle was opened before the
                // exception.
                if (clientHandle != IntPtr.Zero)
                {
                    RegisterNotification(false, wlanNotificationCallback);
                    WlanApi.WlanCloseHandle(clientHandle, IntPtr.Zero);
                }
                return new HotspotInfo()
                {
                    error = 31,
                    message = "Init hotspot failed with exception: " + e.Message
                };
            }
            return null;
        }

        /// <summary>
        /// Calls the static Stop, which runs a health check and force-stops, before closing the
        /// handle.
        /// </summary>
        public void Dispose()
        {
            Stop();

            if (clientHandle != IntPtr.Zero)
            {
                WlanApi.WlanCloseHandle(clientHandle, IntPtr.Zero);
            }
        }

        /// <summary>
        /// 0x80 selects hosted-network notifications when registering; 0 asks for no source, which
        /// removes the registration. The previous source value is read and ignored.
        /// </summary>
        private void RegisterNotification(bool register, WlanApi.WLAN_NOTIFICATION_CALLBACK callback)
        {
            int previousNotifType;

            int notifSource = register ? 0x80 : 0;

            WlanApi.WlanRegisterNotification(clientHandle, notifSource, true, callback, IntPtr.Zero, IntPtr.Zero, out previousNotifType);
        }


        /// <summary>
        /// Brings the instance to a usable state and returns a HotspotInfo with ssid, password, ip,
        /// prefix and port filled. With retry set after a failed Init it re-runs Init and returns
        /// that result if the feature is still unavailable. A missing SSID or passphrase triggers
        /// Setup with the default SSID, and a registry address other than DEFAULT_IP is rewritten
        /// and reread. error is set to 0 at the end whatever the earlier steps wrote.
        /// </summary>
        private HotspotInfo HealthCheck(bool retry)
        {
            HotspotInfo info = new HotspotInfo();
            if (featureNotAvailable && retry)
            {
                // Init returns null on success; a fresh HotspotInfo then carries on into the
                // checks below.
                info = Init() ?? new HotspotInfo();
                if (featureNotAvailable)
                    return info;
            }

            GetInstance().GetSSID(ref info);
            GetInstance().GetCurrentPassword(ref info);
            if (info.ssid == null || info.password == null)
            {
                GetInstance().Setup(null, ref info);
            }
            info.ip = GetHotspotIPFromRegistry();
            // If no Wi-Fi adapter holds DEFAULT_IP yet, the reread still yields FALLBACK_IP even
            // after the registry is written.
            if (!DEFAULT_IP.Equals(info.ip))
            {
                SetDefaultHotspotIP();
                info.ip = GetHotspotIPFromRegistry();
            }
            info.prefix = getPrefix();
            info.port = hotspotDefaultPort;
            info.error = 0;
            return info;
        }

        private List<Peer> GetJointedPeers()
        {
            // The copy is made under the lock so the notification callback cannot change the list
            // while it is copied.
            lock (jointedPeers) return new List<Peer>(this.jointedPeers);
        }

        private int GetPeersCount(){
            lock (jointedPeers) return this.jointedPeers.Count;
        }
        /// <summary>
        /// Reads the current hosted-network state and stores its enum name in info.status, which
        /// RequireHotspot compares with the idle name; the native status block is freed once the
        /// state is copied out.
        /// </summary>
        private void GetStatus(ref HotspotInfo info)
        {
            if (info == null)
                info = new HotspotInfo();

            IntPtr pStatus = (IntPtr)0;
            WlanApi.WlanHostedNetworkQueryStatus(clientHandle, out pStatus, IntPtr.Zero);

            IntPtr ptr = new IntPtr(pStatus.ToInt64());
            WLAN_HOSTED_NETWORK_STATUS status = (WLAN_HOSTED_NETWORK_STATUS)Marshal.PtrToStructure(ptr, typeof(WLAN_HOSTED_NETWORK_STATUS));

           
            string s = status.HostedNetworkState.ToString();

            info.status = s;

            if (ptr != IntPtr.Zero)
            {
                WlanApi.WlanFreeMemory(ptr);
            }
            return;
        }

        private void GetSSID(ref HotspotInfo info)
        {
            String ssid;
            QueryConnectionSettings(clientHandle, out ssid);
            info.ssid = ssid;
        }

        /// <summary>
        /// Clears the peer list and calls the static Stop before ForceStart; only the return code
        /// decides failure, and then error and message take the fail reason.
        /// </summary>
        private void Start(ref HotspotInfo info)
        {
            ResetHotspotService();
            // This is the static Stop, so it runs a full health check and force-stop; its
            // HotspotInfo is discarded.
            Stop();

            uint result;

            WLAN_HOSTED_NETWORK_REASON failReason;

            result = WlanApi.WlanHostedNetworkForceStart(clientHandle, out failReason, IntPtr.Zero);
            if (result != ERROR_SUCCESS)
            {
                info.error = (int)failReason;
                info.message = failReason.ToString();
                return;
            }

        }

        /// <summary>
        /// Clears the peer list first, then force-stops; failure is judged on the return code
        /// alone.
        /// </summary>
        private void Stop(ref HotspotInfo info)
        {
            ResetHotspotService();

            uint result;

            WLAN_HOSTED_NETWORK_REASON failReason;

            result = WlanApi.WlanHostedNetworkForceStop(clientHandle, out failReason, IntPtr.Zero);
            if (result != ERROR_SUCCESS)
            {
                info.error = (int)failReason;
                info.message = failReason.ToString();
                return;
            }
        }

        /// <summary>
        /// Enables the hosted network, writes connection settings with the SSID and a 100-peer
        /// limit, then sets the stored password as a persistent passphrase. Each stage stops on
        /// failure with the fail reason as error; a null ssid falls back to GetDefaultSSID.
        /// </summary>
        private void Setup(String ssid, ref HotspotInfo info)
        {
            ResetHotspotService();

            if (ssid == null)
                ssid = GetDefaultSSID();

            uint result;
            WLAN_HOSTED_NETWORK_REASON failReason;

            // The enable flag is copied into unmanaged memory as a bool and freed right after the
            // call.
            var enable = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(bool))); Marshal.StructureToPtr(true, enable, false);
            result = WlanApi.WlanHostedNetworkSetProperty(clientHandle, WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_enable, (uint)Marshal.SizeOf(typeof(bool)), enable, out failReason, IntPtr.Zero);
            Marshal.FreeHGlobal(enable);
            if (result != ERROR_SUCCESS || failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
            {
                info.error = (int)failReason;
                info.message = failReason.ToString();
                return;
            }

            uint con_len = (uint)Marshal.SizeOf(typeof(WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS));
            var ptr = Marshal.AllocHGlobal((int)con_len);

            WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS connection_settings = new WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS();
            connection_settings.dwMaxNumberOfPeers = 100;
            connection_settings.hostedNetworkSSID = new WLAN_HOSTED_NETWORK_SSID();
            connection_settings.hostedNetworkSSID.ucSSID = ssid;
            connection_settings.hostedNetworkSSID.uSSIDLength = ssid.Length;
            Marshal.StructureToPtr(connection_settings, ptr, false);

            // The settings buffer is freed right after the call; the passphrase step runs only if
            // this succeeded, and the check below then covers whichever call ran last.
            result = WlanApi.WlanHostedNetworkSetProperty(clientHandle, WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_connection_settings, con_len, ptr, out failReason, IntPtr.Zero);
            Marshal.FreeHGlobal(ptr);
            if (result == ERROR_SUCCESS)
            {
                // A terminating NUL is appended and counted in the length passed with the key, so
                // an 8-character password is sent with length 9. The two true arguments mark it as
                // a passphrase and as persistent.
                string passphrase = hotspotDefaultPassword + '\0';
                result = WlanApi.WlanHostedNetworkSetSecondaryKey(clientHandle, (uint)passphrase.Length, passphrase, true, true, out failReason, IntPtr.Zero);
            }

            if (result != ERROR_SUCCESS || failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
            {
                info.error = (int)failReason;
                info.message = failReason.ToString();
                return;
            }
            info.error = 0;
        }


        private void ResetPwd(ref HotspotInfo info)
        {

            if (hotspotDefaultPassword == null)
            {
                info.error = 2;
                info.message = "reset password failed: password is null";
                return;
            }
            WLAN_HOSTED_NETWORK_REASON failReason;
            // Same NUL-terminated form and flags as in Setup.
            string passphrase = hotspotDefaultPassword + '\0';
            uint result = WlanApi.WlanHostedNetworkSetSecondaryKey(clientHandle, (uint)passphrase.Length, passphrase, true, true, out failReason, IntPtr.Zero);
            if (result != ERROR_SUCCESS || failReason != WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success)
            {
                info.error = (int)failReason;
                info.message = failReason.ToString();
                return;
            }
            info.error = 0;

        }
        /// <summary>
        /// Queries the current secondary key; on failure error and message are set, yet password is
        /// still assigned whatever the out parameter holds.
        /// </summary>
        private void GetCurrentPassword(ref HotspotInfo info)
        {
            WLAN_HOSTED_NETWORK_REASON failReason;
            uint keyLength;
            string passphrase;
            bool isPassPhrase;
            bool isPersistent;
            uint result = WlanApi.WlanHostedNetworkQuerySecondaryKey(clientHandle, out keyLength, out passphrase, out isPassPhrase, out isPersistent, out failReason, IntPtr.Zero);

            if (result != ERROR_SUCCESS)
            {
                info.error = (int)failReason;
                info.message = "query secondary key failed: " + failReason.ToString();
            }

            info.password = passphrase;

        }

        /// <summary>
        /// Only empties the tracked peer list; the native network is not touched.
        /// </summary>
        private void ResetHotspotService()
        {
            lock (jointedPeers) jointedPeers.Clear();
        }

        /// <summary>
        /// Uses DefaultSSID when set, otherwise a fixed text ending in "@" followed by the local
        /// host name.
        /// </summary>
        private static String GetDefaultSSID()
        {
            if (DefaultSSID != null)
                return DefaultSSID;
            return "selteno@" + Dns.GetHostEntry("localhost").HostName;
        }

        /// <summary>
        /// Hashes the MAC text of the first adapter that is up with SHA-256 over its UTF-16 bytes,
        /// folds the 32 hash bytes into six byte sums, maps each sum to a HASH_BASE letter, and
        /// substitutes the six letters for every "#id#" in configuredPwd. The same machine and
        /// adapter order give the same code.
        /// </summary>
        private static String HashPwd(String configuredPwd)
        {
            String unifiedMac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                .Select(nic => nic.GetPhysicalAddress().ToString())
                .FirstOrDefault();
            UnicodeEncoding ue = new UnicodeEncoding();

            // convert our string to a byte array

            byte[] messageByteArray = ue.GetBytes(unifiedMac);

            // Now hash it...

            SHA256Managed Hashing = new SHA256Managed();
            byte[] hashValue = Hashing.ComputeHash(messageByteArray);

            byte[] sum = new byte[6];
            StringBuilder sb = new StringBuilder();

            int i;
            for (i = 0; i < hashValue.Length; i++)
            {
                // Byte i goes to sum i % 6, so sums 0 and 1 take six bytes and the rest five. An
                // addition that would pass 255 is skipped rather than wrapped: a sum of 200
                // meeting byte 80 stays 200.
                if ((sum[i % 6] + hashValue[i]) <= 255)
                    sum[i % 6] += hashValue[i];
            }

            for (i = 0; i < sum.Length; i++)
            {
                // Each sum picks HASH_BASE[sum % 21]; for example 200 % 21 = 11 gives 'p'.
                sb.Append(HASH_BASE[Math.Abs(sum[i]) % HASH_BASE.Length]);
            }

            return configuredPwd.Replace("#id#", sb.ToString());

        }

        /// <summary>
        /// Reads the connection-settings property, copies out the SSID and frees the native buffer;
        /// the returned value type is ignored by GetSSID.
        /// </summary>
        private static WLAN_OPCODE_VALUE_TYPE QueryConnectionSettings(IntPtr handle, out String ssid)
        {
            UInt32 dataSize;
            IntPtr pConnectSetting;
            WLAN_OPCODE_VALUE_TYPE opCode;

            WlanApi.WlanHostedNetworkQueryProperty(handle, WLAN_HOSTED_NETWORK_OPCODE.wlan_hosted_network_opcode_connection_settings, out dataSize, out pConnectSetting, out opCode, IntPtr.Zero);

            WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS connection_settings = (WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS)Marshal.PtrToStructure(pConnectSetting, typeof(WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS));
            ssid = connection_settings.hostedNetworkSSID.ucSSID;
            WlanApi.WlanFreeMemory(pConnectSetting);
            return opCode;
        }

        /// <summary>
        /// Called by native WLAN code for hosted-network events. State changes map to started,
        /// stopped, disabled (unavailable after active) or unavailable events; peer changes add
        /// authenticated peers, remove peers whose state turns invalid, and report anything else,
        /// including missing data, as an unknown peer change. Radio state changes are ignored.
        /// </summary>
        private void OnWlanNotification(ref WLAN_NOTIFICATION_DATA data, IntPtr context)
        {
            switch (data.notificationCode)
            {
                case (int)WLAN_NOTIFICATION_CODE.wlan_hosted_network_state_change:

                    // The payload is only marshalled when present; a state-change notification
                    // without data is dropped.
                    if (data.dataSize > 0 && data.pData != IntPtr.Zero)
                    {
                        WLAN_HOSTED_NETWORK_STATE_CHANGE state = (WLAN_HOSTED_NETWORK_STATE_CHANGE)Marshal.PtrToStructure(data.pData, typeof(WLAN_HOSTED_NETWORK_STATE_CHANGE));
                        switch (state.NewState)
                        {

                            case WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active:
                                OnHostedNetworkStarted();
                                break;
                            case WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_idle:
                                OnHostedNetworkStopped();
                                break;
                            case WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_unavailable:
                                if (state.OldState == WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active)
                                    OnHostedNetworkDisabled();
                                else
                                    OnHostedNetworkUnavailable();
                                break;

                        }
                    }

                    break;
                case (int)WLAN_NOTIFICATION_CODE.wlan_hosted_network_peer_state_change:
                    if (data.dataSize > 0 && data.pData != IntPtr.Zero)
                    {
                        WLAN_HOSTED_NETWORK_DATA_PEER_STATE_CHANGE state = (WLAN_HOSTED_NETWORK_DATA_PEER_STATE_CHANGE)Marshal.PtrToStructure(data.pData, typeof(WLAN_HOSTED_NETWORK_DATA_PEER_STATE_CHANGE));

                        if (state.NewState.PeerAuthState == WLAN_HOSTED_NETWORK_PEER_AUTH_STATE.wlan_hosted_network_peer_state_authenticated)
                        {
                            OnPeerJoin(state.NewState);
                        }
                        else
                        {

                            if (state.NewState.PeerAuthState == WLAN_HOSTED_NETWORK_PEER_AUTH_STATE.wlan_hosted_network_peer_state_invalid)
                            {
                                OnPeerLeave(state.NewState);
                            }
                            else
                            {
                                OnPeerOtherChange(state.reason);
                            }
                        }
                    }
                    else
                    {
                        OnPeerOtherChange(WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_unknown);
                    }
                    break;
                case (int)WLAN_NOTIFICATION_CODE.wlan_hosted_network_radio_state_change:
                    break;
            }
        }

        private void OnHostedNetworkStarted()
        {
            HotspotMessenger.Notify(HotspotMessenger.MESSAGE_TYPE.WLAN_HOSTED_NETWORK_EVENT_STARTED);
        }
        private void OnHostedNetworkStopped()
        {
            HotspotMessenger.Notify(HotspotMessenger.MESSAGE_TYPE.WLAN_HOSTED_NETWORK_EVENT_STOPPED);
        }
        private void OnHostedNetworkUnavailable()
        {
            HotspotMessenger.Notify(HotspotMessenger.MESSAGE_TYPE.WLAN_HOSTED_NETWORK_EVENT_UNAVAILABLE);
        }
        private void OnHostedNetworkDisabled()
        {
            HotspotMessenger.Notify(HotspotMessenger.MESSAGE_TYPE.WLAN_HOSTED_NETWORK_EVENT_DISABLED);
        }
        /// <summary>
        /// Records only the MAC, in the same text form used for lookups; a repeated join for the
        /// same MAC adds another entry.
        /// </summary>
        private void OnPeerJoin(WLAN_HOSTED_NETWORK_PEER_STATE state)
        {
            Peer peer = new Peer();
            peer.macAddress = IPUtils.MacToString(state.PeerMacAddress) ;
            Console.WriteLine(peer.macAddress + " join");
            lock (jointedPeers) jointedPeers.Add(peer);
        }
        /// <summary>
        /// Removes the first entry with a matching MAC; the break is needed because removing inside
        /// foreach would make the next enumeration step throw.
        /// </summary>
        private void OnPeerLeave(WLAN_HOSTED_NETWORK_PEER_STATE state)
        {
            String mac = IPUtils.MacToString( state.PeerMacAddress) ;
            lock (jointedPeers)
            foreach (var p in jointedPeers)
            {
                if (p.macAddress.Equals(mac))
                {
                    jointedPeers.Remove(p);
                    Console.WriteLine(mac + " leave");
                    break;
                }
            }
        }
        /// <summary>
        /// The reason is not passed on; only a generic unknown-peer event is raised.
        /// </summary>
        private void OnPeerOtherChange(WLAN_HOSTED_NETWORK_REASON reason)
        {
            HotspotMessenger.Notify(HotspotMessenger.MESSAGE_TYPE.WLAN_HOSTED_NETWORK_EVENT_PEER_UNKNOWN);
        }


    
        /// <summary>
        /// Finds the IPv4 address bound to the virtual miniport adapter: the first GetIpAddrTable
        /// call only learns the buffer size, the second fills it, and the rows are walked to return
        /// the first whose interface index matches a miniport index, or null if none.
        /// </summary>
        private static String GetHotspotIPFromIPTable()
        {
            int[] hotspotIPIndeies = GetHotspotIPIndex();
            if (hotspotIPIndeies.Length < 1)
                return null;

            IntPtr pointer = IntPtr.Zero;
            int addrTableSize = 0;

            WlanApi.GetIpAddrTable(IntPtr.Zero, ref addrTableSize, false);

            pointer = Marshal.AllocHGlobal(addrTableSize);

            try
            {
                int result = WlanApi.GetIpAddrTable(pointer, ref addrTableSize, false);
                if (result != 0)
                {
                    throw new System.ComponentModel.Win32Exception(result);
                }

                int rowSize = Marshal.SizeOf(typeof(MIB_IPADDRROW));

                //也可以把第一个int变成structure，但是没必要
                int numberOfEntries = Marshal.ReadInt32(pointer);
                // Rows start right after the 4-byte entry count.
                int firstRowPointer = (int)pointer + 4;

                for (int i = 0; i < numberOfEntries; i++)
                {
                    IntPtr rowPointer = (System.IntPtr)(firstRowPointer + i * rowSize);
                    MIB_IPADDRROW addrRow = (MIB_IPADDRROW)Marshal.PtrToStructure(rowPointer, typeof(MIB_IPADDRROW));

                    // The address is swapped to host order so IPToString reads the first octet
                    // from the high byte.
                    String ip = IPToString(IPAddress.NetworkToHostOrder(addrRow._address));
                    foreach (int j in hotspotIPIndeies)
                    {
                        if (addrRow._index == j)
                        {
                            return ip;
                        }
                    }



                }

                return null;

            }
            finally
            {
                if (pointer != IntPtr.Zero)
                    Marshal.FreeHGlobal(pointer);
            }

        }

        /// <summary>
        /// Collects IPv4 interface indexes of adapters whose description contains the virtual
        /// miniport name; empty when none is present, which makes the caller return null.
        /// </summary>
        private static int[] GetHotspotIPIndex()
        {
            ArrayList indexList = new ArrayList();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.Supports(NetworkInterfaceComponent.IPv4))
                {
                    var ip = nic.GetIPProperties();
                    var ipv4 = ip.GetIPv4Properties();

                    if (ipv4 != null)
                    {
                        if (nic.Description.Contains("Microsoft Virtual WiFi Miniport Adapter"))
                        {
                            indexList.Add(ipv4.Index);
                        }

                    }
                }
            }

            int[] ai = new int[indexList.Count];
            indexList.CopyTo(ai);
            return ai;
        }



        private static String IPToString(int ipaddr)
        {
            return String.Format("{0}.{1}.{2}.{3}", (ipaddr >> 24) & 0x000000ff,
                                                            (ipaddr >> 16) & 0x000000ff,
                                                            (ipaddr >> 8) & 0x000000ff,
                                                            (ipaddr >> 0) & 0x000000ff);
        }

        /// <summary>
        /// Blocks until a key is pressed.
        /// </summary>
        private static void _waite()
        {
            Console.Write("\nPress any key to exit . . . ");
            Console.ReadKey(true);
        }

        /// <summary>
        /// Prints nothing for success, the fixed option error text for no_options, and the reason
        /// name otherwise.
        /// </summary>
        private static void printErr(WLAN_HOSTED_NETWORK_REASON reason)
        {
            switch (reason)
            {
                case WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_success:
                    break;
                case WLAN_HOSTED_NETWORK_REASON.wlan_hosted_network_reason_no_options:
                    Console.WriteLine("ERROR:" + ERR_NO_OPTION);
                    break;
                default:
                    Console.WriteLine("ERROR:" + reason);
                    break;
            }
        }

        /// <summary>
        /// True when any Wi-Fi adapter has DEFAULT_IP among its IPv4 unicast addresses.
        /// </summary>
        private static bool isDefaultIP()
        {
            bool isDefault = false;
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                {
                    foreach (var ip in nic.GetIPProperties().UnicastAddresses)
                    {
                        if ((System.Net.Sockets.AddressFamily.InterNetwork == ip.Address.AddressFamily))
                        {
                            isDefault = isDefault || ip.Address.ToString().Equals(DEFAULT_IP);
                        }
                    }
                }
            }
            return isDefault;
        }

        /// <summary>
        /// Maps the configured port to a two-letter prefix, with a separate set when a Wi-Fi
        /// adapter holds DEFAULT_IP: port 18447 gives "eo" in that case and "ep" otherwise. Ports
        /// outside the five listed yield an error text with the flag and port; a null port throws
        /// at the first Equals.
        /// </summary>
        private static String getPrefix()
        {
            if (isDefaultIP())
            {
                if (hotspotDefaultPort.Equals("8447"))
                    return "em";
                else if (hotspotDefaultPort.Equals("18447"))
                    return "eo";
                else if (hotspotDefaultPort.Equals("28447"))
                    return "eq";
                else if (hotspotDefaultPort.Equals("38447"))
                    return "es";
                else if (hotspotDefaultPort.Equals("48447"))
                    return "eu";
            }

            if (hotspotDefaultPort.Equals("8447"))
                return "en";
            else if (hotspotDefaultPort.Equals("18447"))
                return "ep";
            else if (hotspotDefaultPort.Equals("28447"))
                return "er";
            else if (hotspotDefaultPort.Equals("38447"))
                return "et";
            else if (hotspotDefaultPort.Equals("48447"))
                return "ev";

            return "error: DefaultIP " + isDefaultIP() + "@" + hotspotDefaultPort;

        }

    }
}
