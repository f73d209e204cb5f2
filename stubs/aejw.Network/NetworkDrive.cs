// Stands in for the aejw.Network network-drive helper, which no package registry serves here. On
// Windows it connects a share (optionally to a drive letter) through WNetAddConnection2. This machine
// has no Windows network: a share counts as connected when its folder can be reached as a path here
// (MONO_IOMAP=all maps the backslashes), otherwise the connection fails as the original does.
using System;
using System.IO;

namespace aejw.Network
{
    public class NetworkDrive
    {
        private bool _verbunden;

        /// <summary>Drive letter to map to ("" connects without a letter).</summary>
        public string LocalDrive { get; set; } = string.Empty;

        /// <summary>UNC path of the share.</summary>
        public string ShareName { get; set; } = string.Empty;

        /// <summary>Drop an existing connection of the same drive before connecting.</summary>
        public bool Force { get; set; }

        public void MapDrive(string benutzer, string passwort)
        {
            if (string.IsNullOrEmpty(ShareName))
                throw new ArgumentException("ShareName is empty.");
            if (_verbunden && !Force)
                throw new IOException("The share " + ShareName + " is already connected.");
            if (!Directory.Exists(ShareName))
                throw new IOException("The network path " + ShareName + " was not found.");
            _verbunden = true;
        }

        public void UnMapDrive()
        {
            if (!_verbunden)
                throw new IOException("The share " + ShareName + " is not connected.");
            _verbunden = false;
        }
    }
}
