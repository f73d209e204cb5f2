namespace SYRIVO.Net.Global.IO.Csv
{
    using System;
    using System.Text;

    /// <summary>
    /// Schreibt Zeilen als Csv-Text: Felder durch das Trennzeichen getrennt, jede Zeile mit CR/LF
    /// abgeschlossen. Felder mit Trennzeichen, Anführungszeichen oder Zeilenumbruch werden in
    /// Anführungszeichen gesetzt (Anführungszeichen darin verdoppelt).
    /// </summary>
    public class CsvSchreiber : ICsvSchreiber
    {
        private const char c_Anführungszeichen = '"';

        /// <summary>
        /// Das Trennzeichen der Felder.
        /// </summary>
        public char Trennzeichen { get; private set; }

        public CsvSchreiber(char trennzeichen)
        {
            if (trennzeichen == c_Anführungszeichen || trennzeichen == '\r' || trennzeichen == '\n')
            {
                throw new ArgumentException("Ungültiges Csv-Trennzeichen.", "trennzeichen");
            }
            Trennzeichen = trennzeichen;
        }

        public byte[] CsvSchreiben(IZeilen zeilen)
        {
            if (zeilen == null) throw new ArgumentNullException("zeilen");

            return CsvKodierung.Schreiben.GetBytes(CsvText(zeilen));
        }

        /// <summary>
        /// Liefert den Csv-Text der Zeilen.
        /// </summary>
        public string CsvText(IZeilen zeilen)
        {
            if (zeilen == null) throw new ArgumentNullException("zeilen");

            var text = new StringBuilder();
            foreach (IZeile zeile in zeilen)
            {
                bool erstesFeld = true;
                if (zeile != null && zeile.Spalten != null)
                {
                    foreach (ISpalte spalte in zeile.Spalten)
                    {
                        if (!erstesFeld)
                        {
                            text.Append(Trennzeichen);
                        }
                        erstesFeld = false;
                        text.Append(maskiere(spalte == null ? null : spalte.Wert));
                    }
                }
                text.Append("\r\n");
            }
            return text.ToString();
        }

        private string maskiere(string wert)
        {
            if (string.IsNullOrEmpty(wert))
            {
                return string.Empty;
            }
            if (wert.IndexOf(Trennzeichen) >= 0 || wert.IndexOf(c_Anführungszeichen) >= 0 || wert.IndexOf('\r') >= 0 || wert.IndexOf('\n') >= 0)
            {
                return c_Anführungszeichen + wert.Replace("\"", "\"\"") + c_Anführungszeichen;
            }
            return wert;
        }
    }
}
