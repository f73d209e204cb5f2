namespace SYRIVO.Net.Global.IO.Csv
{
    using System.Text;

    /// <summary>
    /// Zeichenkodierung der Csv-Dateien: geschrieben wird Windows-1252 (so speichert Excel
    /// "CSV (Trennzeichen-getrennt)"); gelesen wird nach Byte-Order-Mark (UTF-8/UTF-16), sonst
    /// UTF-8, wenn die Bytes gültiges UTF-8 sind, sonst Windows-1252.
    /// </summary>
    internal static class CsvKodierung
    {
        /// <summary>
        /// Kodierung zum Schreiben.
        /// </summary>
        internal static Encoding Schreiben
        {
            get { return Encoding.GetEncoding(1252); }
        }

        /// <summary>
        /// Wandelt die Bytes einer Csv-Datei in Text.
        /// </summary>
        internal static string Lesen(byte[] ba)
        {
            if (ba.Length >= 3 && ba[0] == 0xEF && ba[1] == 0xBB && ba[2] == 0xBF)
            {
                return new UTF8Encoding(false).GetString(ba, 3, ba.Length - 3);
            }
            if (ba.Length >= 2 && ba[0] == 0xFF && ba[1] == 0xFE)
            {
                return Encoding.Unicode.GetString(ba, 2, ba.Length - 2);
            }
            if (ba.Length >= 2 && ba[0] == 0xFE && ba[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode.GetString(ba, 2, ba.Length - 2);
            }
            try
            {
                return new UTF8Encoding(false, true).GetString(ba);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding(1252).GetString(ba);
            }
        }
    }
}
