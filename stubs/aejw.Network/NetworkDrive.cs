// Stands in for aejw.Network.NetworkDrive (a third-party class that maps network shares through the
// Windows networking API, mpr.dll); no registry serves it. Windows-only at run time.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace aejw.Network
{
    /// <summary>
    /// Connects a share (\\server\share) to a local drive letter, or without one when LocalDrive is
    /// empty (e.g. a session to \\server\ipc$).
    /// </summary>
    public class NetworkDrive
    {
        private const int RESOURCETYPE_DISK = 0x1;
        private const int RESOURCETYPE_ANY = 0x0;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NETRESOURCE _netResource, string _passwort, string _benutzer, int _flags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(string _name, int _flags, bool _force);

        /// <summary>Local drive ("Z:"); empty connects without a drive letter.</summary>
        public string LocalDrive { get; set; }

        /// <summary>Share to connect, e.g. \\server\share.</summary>
        public string ShareName { get; set; }

        /// <summary>When true, an existing connection of the drive or share is dropped first.</summary>
        public bool Force { get; set; }

        /// <summary>
        /// Connects the share with the given account; throws Win32Exception when Windows refuses.
        /// </summary>
        public void MapDrive(string _benutzer, string _passwort)
        {
            string lokal = string.IsNullOrEmpty(LocalDrive) ? null : LocalDrive;
            if (Force)
                WNetCancelConnection2(lokal ?? ShareName, 0, true);

            NETRESOURCE ressource = new NETRESOURCE
            {
                dwType = lokal == null ? RESOURCETYPE_ANY : RESOURCETYPE_DISK,
                lpLocalName = lokal,
                lpRemoteName = ShareName
            };
            int ergebnis = WNetAddConnection2(ressource, _passwort, _benutzer, 0);
            if (ergebnis != 0)
                throw new Win32Exception(ergebnis);
        }
    }
}
