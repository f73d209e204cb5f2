/*
 * Declares platform-invoke entry points into GDI and kernel32, plus the index and technology
 * constants used with them. Callers pass a DeviceCap value, cast to int, as nIndex to
 * GetDeviceCaps on a device context they hold.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace RepDllNet
{
    public class Win32Dev
    {
        /// <summary>
        /// Values are the GDI GetDeviceCaps indices. HORZSIZE and VERTSIZE report millimetres,
        /// while the PHYSICAL entries report device pixels.
        /// </summary>
        public enum DeviceCap
        {
            DRIVERVERSION = 0,
            TECHNOLOGY = 2,
            HORZSIZE = 4,
            VERTSIZE = 6,
            HORZRES = 8,
            VERTRES = 10,
            BITSPIXEL = 12,
            PLANES = 14,
            NUMBRUSHES = 16,
            NUMPENS = 18,
            NUMMARKERS = 20,
            NUMFONTS = 22,
            NUMCOLORS = 24,
            PDEVICESIZE = 26,
            CURVECAPS = 28,
            LINECAPS = 30,
            POLYGONALCAPS = 32,
            TEXTCAPS = 34,
            CLIPCAPS = 36,
            RASTERCAPS = 38,
            ASPECTX = 40,
            ASPECTY = 42,
            ASPECTXY = 44,
            SHADEBLENDCAPS = 45,
            LOGPIXELSX = 88,
            LOGPIXELSY = 90,
            SIZEPALETTE = 104,
            NUMRESERVED = 106,
            COLORRES = 108,
            PHYSICALWIDTH = 110,
            PHYSICALHEIGHT = 111,
            PHYSICALOFFSETX = 112,
            PHYSICALOFFSETY = 113,
            SCALINGFACTORX = 114,
            SCALINGFACTORY = 115,
            VREFRESH = 116,
            DESKTOPVERTRES = 117,
            DESKTOPHORZRES = 118,
            BLTALIGNMENT = 119
        }

        /// <summary>
        /// Possible results of GetDeviceCaps with the TECHNOLOGY index.
        /// </summary>
        public enum DeviceTech
        {
            DT_PLOTTER = 0,			// Vector plotter
            DT_RASDISPLAY = 1,			// Raster display
            DT_RASPRINTER = 2,			// Raster printer
            DT_RASCAMERA = 3,			// Raster camera
            DT_CHARSTREAM = 4,			// Character-stream, PLP
            DT_METAFILE = 5,			// Metafile, VDM
            DT_DISPFILE = 6			    // Display-file
        }

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        /// <summary>
        /// The caller must give lpTempFileName enough capacity for the returned path. A zero result
        /// means failure, and a zero uUnique also creates the file.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetTempFileName")]
        public static extern uint GetTempFileName(string lpPathName, string lpPrefixString, uint uUnique, [Out] StringBuilder lpTempFileName);
    }
}
