using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace RepDllNet
{
    /// <summary>
    /// Schriftdaten für das Einbetten in die PDF-Ausgabe. Unter Windows liefert GDI (GetFontData)
    /// die TrueType-Datei der ausgewählten Schrift; auf anderen Systemen wird die TrueType-Datei
    /// anhand ihrer Namenstabelle (Familie und Schnitt) in den Schriftverzeichnissen gesucht.
    /// </summary>
    public static class Win32
    {
        [DllImport("gdi32.dll")]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        private static extern uint GetFontData(IntPtr hdc, uint dwTable, uint dwOffset, [Out] byte[] lpvBuffer, uint cbData);

        private const uint GDI_ERROR = 0xFFFFFFFF;

        private static readonly object sync = new object();

        /// <summary>voller Name (klein) -> Datei, Familie|Schnitt (klein) -> Datei</summary>
        private static Dictionary<string, string> fontFiles;

        /// <summary>Inhalt der TrueType-Datei der Schrift, null wenn keine gefunden wurde.</summary>
        public static byte[] CallGetFontData(Graphics g, Font fnt)
        {
            if (fnt == null)
                return null;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && g != null)
            {
                byte[] data = GdiFontData(g, fnt);
                if (data != null)
                    return data;
            }
            string file = FindFontFile(fnt.FontFamily.Name, (fnt.Style & FontStyle.Bold) != 0, (fnt.Style & FontStyle.Italic) != 0);
            return (file != null) ? File.ReadAllBytes(file) : null;
        }

        private static byte[] GdiFontData(Graphics g, Font fnt)
        {
            IntPtr hdc = g.GetHdc();
            IntPtr hfont = fnt.ToHfont();
            IntPtr old = SelectObject(hdc, hfont);
            try
            {
                uint size = GetFontData(hdc, 0, 0, null, 0);
                if (size == GDI_ERROR || size == 0)
                    return null;
                byte[] buffer = new byte[size];
                if (GetFontData(hdc, 0, 0, buffer, size) == GDI_ERROR)
                    return null;
                return buffer;
            }
            finally
            {
                SelectObject(hdc, old);
                DeleteObject(hfont);
                g.ReleaseHdc(hdc);
            }
        }

        /// <summary>
        /// Sucht die Datei zu Familie und Schnitt; ohne passenden Schnitt den normalen Schnitt der
        /// Familie, ohne die Familie eine serifenlose Ersatzschrift.
        /// </summary>
        public static string FindFontFile(string Familie, bool Fett, bool Kursiv)
        {
            Dictionary<string, string> index = FontIndex();
            string fam = (Familie ?? "").Trim().ToLowerInvariant();
            string schnitt = Fett ? (Kursiv ? "bold italic" : "bold") : (Kursiv ? "italic" : "regular");
            string file;
            if (index.TryGetValue(fam + "|" + schnitt, out file))
                return file;
            if (Kursiv && index.TryGetValue(fam + "|" + (Fett ? "bold oblique" : "oblique"), out file))
                return file;
            if (index.TryGetValue((fam + " " + schnitt).Replace(" regular", ""), out file))
                return file;
            if (!Fett && !Kursiv && index.TryGetValue(fam + "|book", out file))
                return file;
            if (index.TryGetValue(fam + "|regular", out file) || index.TryGetValue(fam + "|book", out file)
                || index.TryGetValue(fam, out file))
                return file;
            foreach (string ersatz in new[] { "liberation sans", "dejavu sans", "arial", "freesans" })
            {
                if (ersatz == fam)
                    continue;
                if (index.TryGetValue(ersatz + "|" + schnitt, out file) || index.TryGetValue(ersatz + "|regular", out file)
                    || index.TryGetValue(ersatz + "|book", out file))
                    return file;
            }
            return null;
        }

        private static Dictionary<string, string> FontIndex()
        {
            lock (sync)
            {
                if (fontFiles != null)
                    return fontFiles;
                Dictionary<string, string> index = new Dictionary<string, string>();
                List<string> dirs = new List<string>();
                string win = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
                if (!string.IsNullOrEmpty(win))
                    dirs.Add(win);
                dirs.Add("/usr/share/fonts");
                dirs.Add("/usr/local/share/fonts");
                string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                if (!string.IsNullOrEmpty(home))
                    dirs.Add(Path.Combine(home, ".fonts"));
                foreach (string dir in dirs)
                {
                    if (!Directory.Exists(dir))
                        continue;
                    string[] files;
                    try
                    {
                        files = Directory.GetFiles(dir, "*.ttf", SearchOption.AllDirectories);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        continue;
                    }
                    Array.Sort(files, StringComparer.Ordinal);
                    foreach (string f in files)
                    {
                        string family, sub, full;
                        if (!ReadNames(f, out family, out sub, out full))
                            continue;
                        family = family.ToLowerInvariant();
                        sub = sub.ToLowerInvariant();
                        AddFirst(index, family + "|" + sub, f);
                        AddFirst(index, full.ToLowerInvariant(), f);
                        AddFirst(index, family, f);
                    }
                }
                fontFiles = index;
                return fontFiles;
            }
        }

        private static void AddFirst(Dictionary<string, string> index, string key, string file)
        {
            if (key.Length > 0 && !index.ContainsKey(key))
                index.Add(key, file);
        }

        /// <summary>Liest Familie (1), Schnitt (2) und vollen Namen (4) aus der 'name'-Tabelle.</summary>
        internal static bool ReadNames(string file, out string family, out string sub, out string full)
        {
            family = sub = full = "";
            try
            {
                using (FileStream fs = File.OpenRead(file))
                using (BinaryReader br = new BinaryReader(fs))
                {
                    uint version = ReadU32(br);
                    if (version != 0x00010000 && version != 0x74727565)    // TrueType, 'true'
                        return false;
                    int numTables = ReadU16(br);
                    fs.Seek(6, SeekOrigin.Current);
                    long nameOffset = -1;
                    for (int i = 0; i < numTables; i++)
                    {
                        uint tag = ReadU32(br);
                        ReadU32(br);
                        uint offset = ReadU32(br);
                        ReadU32(br);
                        if (tag == 0x6E616D65)     // 'name'
                            nameOffset = offset;
                    }
                    if (nameOffset < 0)
                        return false;
                    fs.Seek(nameOffset, SeekOrigin.Begin);
                    ReadU16(br);
                    int count = ReadU16(br);
                    int stringOffset = ReadU16(br);
                    string[] win = new string[5];
                    string[] mac = new string[5];
                    for (int i = 0; i < count; i++)
                    {
                        int platform = ReadU16(br);
                        int encoding = ReadU16(br);
                        int language = ReadU16(br);
                        int nameId = ReadU16(br);
                        int length = ReadU16(br);
                        int offset = ReadU16(br);
                        if (nameId != 1 && nameId != 2 && nameId != 4)
                            continue;
                        bool isWin = platform == 3 && (language & 0x3FF) == 0x09;   // Englisch
                        bool isMac = platform == 1 && language == 0;
                        if (!isWin && !isMac)
                            continue;
                        long back = fs.Position;
                        fs.Seek(nameOffset + stringOffset + offset, SeekOrigin.Begin);
                        byte[] raw = br.ReadBytes(length);
                        fs.Seek(back, SeekOrigin.Begin);
                        if (isWin && win[nameId] == null)
                            win[nameId] = Encoding.BigEndianUnicode.GetString(raw);
                        else if (isMac && mac[nameId] == null)
                            mac[nameId] = Encoding.GetEncoding("iso-8859-1").GetString(raw);
                    }
                    family = win[1] ?? mac[1] ?? "";
                    sub = win[2] ?? mac[2] ?? "";
                    full = win[4] ?? mac[4] ?? "";
                    return family.Length > 0;
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private static int ReadU16(BinaryReader br)
        {
            byte[] b = br.ReadBytes(2);
            if (b.Length < 2)
                throw new EndOfStreamException();
            return (b[0] << 8) | b[1];
        }

        private static uint ReadU32(BinaryReader br)
        {
            byte[] b = br.ReadBytes(4);
            if (b.Length < 4)
                throw new EndOfStreamException();
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }
    }
}
