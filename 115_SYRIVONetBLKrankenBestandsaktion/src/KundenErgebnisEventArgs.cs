using System;

namespace SYRIVO.Net.BL.KrankenBestandsaktion
{
    /// <summary>
    /// Argumente für den Event <see cref="IBestandsAktionKranken">FertigStellenErgebnis</see>.
    /// </summary>
    public class KundenErgebnisEventArgs : EventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="KundenErgebnisEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="pdfName">Der Name der erzeugten PDF.</param>
        /// <param name="pdfDatei">Das byte-Array der erzeugten PDF.</param>
        /// <param name="csvDatei">Das byte-Array der erzeugten CSV.</param>
        public KundenErgebnisEventArgs(string pdfName, byte[] pdfDatei, byte[] csvDatei)
        {
            // The values are stored as given; null names or arrays are not checked.
            PdfName = pdfName;
            PdfDatei = pdfDatei;
            CsvDatei = csvDatei;
        }

        /// <summary>
        /// Ruft den Namen der erzeugten PDF ab.
        /// </summary>
        public string PdfName
        {
            get;
            private set;
        }

        /// <summary>
        /// Ruft das PDF-Datei-Byte-Array ab.
        /// </summary>
        public byte[] PdfDatei
        {
            get;
            private set;
        }

        /// <summary>
        /// Ruft das CSV-Datei-Byte-Array ab.
        /// </summary>
        public byte[] CsvDatei
        {
            get;
            private set;
        }
    }
}
