// Stands in for the Windows Native Wifi API (wlanapi.h) and IP Helper (iphlpapi.h) data types that
// the CaltaVan hotspot code reads and writes: hosted network states, reasons, settings,
// notifications, and the rows of the address and ARP tables. Only the members its callers use.
using System;
using System.Runtime.InteropServices;

namespace CaltaVan
{
    public enum WLAN_HOSTED_NETWORK_STATE
    {
        wlan_hosted_network_unavailable,
        wlan_hosted_network_idle,
        wlan_hosted_network_active
    }

    public enum WLAN_HOSTED_NETWORK_REASON
    {
        wlan_hosted_network_reason_success,
        wlan_hosted_network_reason_unknown,
        wlan_hosted_network_reason_no_options,
        wlan_hosted_network_reason_feature_not_available,
        wlan_hosted_network_reason_bad_parameters,
        wlan_hosted_network_reason_interface_unavailable
    }

    public enum WLAN_HOSTED_NETWORK_OPCODE
    {
        wlan_hosted_network_opcode_connection_settings = 0,
        wlan_hosted_network_opcode_enable = 3
    }

    public enum WLAN_OPCODE_VALUE_TYPE
    {
        wlan_opcode_value_type_query_only,
        wlan_opcode_value_type_set_by_group_policy,
        wlan_opcode_value_type_set_by_user,
        wlan_opcode_value_type_invalid
    }

    public enum WLAN_NOTIFICATION_CODE
    {
        wlan_hosted_network_state_change = 0x00001000,
        wlan_hosted_network_peer_state_change,
        wlan_hosted_network_radio_state_change
    }

    public enum WLAN_HOSTED_NETWORK_PEER_AUTH_STATE
    {
        wlan_hosted_network_peer_state_invalid,
        wlan_hosted_network_peer_state_authenticated
    }

    /// <summary>DOT11_SSID: length and up to 32 single-byte characters.</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct WLAN_HOSTED_NETWORK_SSID
    {
        public int uSSIDLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string ucSSID;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_CONNECTION_SETTINGS
    {
        public WLAN_HOSTED_NETWORK_SSID hostedNetworkSSID;
        public uint dwMaxNumberOfPeers;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_STATUS
    {
        public WLAN_HOSTED_NETWORK_STATE HostedNetworkState;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_NOTIFICATION_DATA
    {
        public int notificationSource;
        public int notificationCode;
        public Guid interfaceGuid;
        public int dataSize;
        public IntPtr pData;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_STATE_CHANGE
    {
        public WLAN_HOSTED_NETWORK_STATE OldState;
        public WLAN_HOSTED_NETWORK_STATE NewState;
        public WLAN_HOSTED_NETWORK_REASON StateChangeReason;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DOT11_MAC_ADDRESS
    {
        public byte one;
        public byte two;
        public byte three;
        public byte four;
        public byte five;
        public byte six;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_PEER_STATE
    {
        public DOT11_MAC_ADDRESS PeerMacAddress;
        public WLAN_HOSTED_NETWORK_PEER_AUTH_STATE PeerAuthState;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_HOSTED_NETWORK_DATA_PEER_STATE_CHANGE
    {
        public WLAN_HOSTED_NETWORK_PEER_STATE OldState;
        public WLAN_HOSTED_NETWORK_PEER_STATE NewState;
        public WLAN_HOSTED_NETWORK_REASON reason;
    }

    /// <summary>Row of the IPv4 address table: address in network byte order, interface index.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MIB_IPADDRROW
    {
        public int _address;
        public int _index;
    }

    /// <summary>Row of the ARP table: hardware address bytes, IPv4 address in network byte order.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MIB_IPNETROW
    {
        public byte mac0;
        public byte mac1;
        public byte mac2;
        public byte mac3;
        public byte mac4;
        public byte mac5;
        public int dwAddr;
    }
}
