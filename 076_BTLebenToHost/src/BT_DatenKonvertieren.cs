using System;
using System.Globalization;

namespace BT_LebenToHost
{
    /// <summary>
    /// Umwandlung der Host-Daten in den Zeichensatz des Hosts (EBCDIC, deutsche Codepage 273)
    /// </summary>
    public static class BT_DatenKonvertieren
    {
        private static readonly byte[] m_tabelle = ErzeugeTabelle();

        private static byte[] ErzeugeTabelle()
        {
            byte[] t = new byte[256];
            for (int i = 0; i < 256; i++)
                t[i] = 0x3F;
            t[0] = 0x00;
            string zeichen = " !\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~\u00C4\u00D6\u00DC\u00E4\u00F6\u00FC\u00DF\u00A7";
            byte[] ebcdic = { 0x40, 0x4F, 0x7F, 0x7B, 0x5B, 0x6C, 0x50, 0x7D, 0x4D, 0x5D, 0x5C, 0x4E, 0x6B, 0x60, 0x4B, 0x61,
                              0x7A, 0x5E, 0x4C, 0x7E, 0x6E, 0x6F, 0xB5, 0x63, 0xEC, 0xFC, 0x5F, 0x6D, 0x79, 0x43, 0xBB, 0xDC, 0x59,
                              0x4A, 0xE0, 0x5A, 0xC0, 0x6A, 0xD0, 0xA1, 0x7C };
            for (int i = 0; i < zeichen.Length; i++)
                t[zeichen[i]] = ebcdic[i];
            for (int i = 0; i < 10; i++)
                t['0' + i] = (byte)(0xF0 + i);
            for (int i = 0; i < 26; i++)
            {
                int basis = i < 9 ? 0xC1 + i : i < 18 ? 0xD1 + i - 9 : 0xE2 + i - 18;
                t['A' + i] = (byte)basis;
                t['a' + i] = (byte)(basis - 0x40);
            }
            return t;
        }

        /// <summary>
        /// Wandelt die ersten _laenge Bytes (ASCII/Latin-1) in EBCDIC um
        /// </summary>
        public static byte[] ascii_to_ebcdic(byte[] _buffer, int _laenge)
        {
            byte[] ergebnis = new byte[_laenge];
            for (int i = 0; i < _laenge; i++)
                ergebnis[i] = m_tabelle[_buffer[i]];
            return ergebnis;
        }

        /// <summary>
        /// Zahl als gezonte Dezimalzahl in EBCDIC: _maxlaenge Ziffern, davon _maxnachkomma
        /// Nachkommastellen ohne Komma; bei negativem Wert trägt die letzte Ziffer die Zone D.
        /// </summary>
        public static byte[] double_to_ebcdic_fixed(double _wert, int _maxlaenge, int _maxnachkomma)
        {
            decimal betrag = Math.Round(Math.Abs((decimal)_wert) * (decimal)Math.Pow(10, _maxnachkomma), MidpointRounding.AwayFromZero);
            string ziffern = betrag.ToString("0", CultureInfo.InvariantCulture).PadLeft(_maxlaenge, '0');
            ziffern = ziffern.Substring(ziffern.Length - _maxlaenge);
            byte[] ergebnis = new byte[_maxlaenge];
            for (int i = 0; i < _maxlaenge; i++)
                ergebnis[i] = (byte)(0xF0 + (ziffern[i] - '0'));
            if (_wert < 0 && _maxlaenge > 0)
                ergebnis[_maxlaenge - 1] = (byte)(0xD0 | (ergebnis[_maxlaenge - 1] & 0x0F));
            return ergebnis;
        }

        /// <summary>
        /// Zahl als Text mit Punkt als Dezimaltrenner, _nachkommastellen Nachkommastellen und
        /// mindestens _vorkommastellen Vorkommastellen, mit Präfix und Suffix
        /// </summary>
        public static string doubleToString(double _wert, string _praefix, string _suffix, int _nachkommastellen, int _vorkommastellen)
        {
            string format = new string('0', Math.Max(1, _vorkommastellen));
            if (_nachkommastellen > 0)
                format += "." + new string('0', _nachkommastellen);
            return _praefix + _wert.ToString(format, CultureInfo.InvariantCulture) + _suffix;
        }
    }
}
