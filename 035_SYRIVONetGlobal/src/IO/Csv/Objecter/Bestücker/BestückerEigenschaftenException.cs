namespace SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker
{
    using System;

    /// <summary>
    /// Wird von den Erzeugern von Csv-Inhalten, basierend auf konkreten Instanzen geworfen
    /// Stellt allgemeine Fehler bei der Abbildung von Instanzen nach Csv zur Verfügung.
    /// </summary>
    public class CsvException : Exception
    {
        /// <summary>
        /// Base exception for errors when mapping record instances to and from delimited text.
        /// </summary>
        public CsvException(string nachricht, Exception innereException) :
            base(nachricht, innereException)
        {
        }

        public CsvException(string nachricht) :
            base(nachricht)
        {
        }
    }

    /// <summary>
    /// Wird von den Bestückern von Objekten aus Csv-Dateien geworfen
    /// Spezialisiert für Fehlermeldungen bei der Verarbeitung von Csv oder Csv-Dateien
    /// </summary>
    public class CsvFileException : CsvException
    {
        /// <summary>
        /// Raised when the content of the text does not match the record type, for example a
        /// required column missing from the header.
        /// </summary>
        public CsvFileException(string nachricht, Exception innereException) :
            base(nachricht, innereException)
        {
        }

        public CsvFileException(string nachricht) :
            base(nachricht)
        {
        }
    }
}
