using System;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Native
{
    /// <summary>
    /// Signals unreadable spreadsheet content; the loaders turn it into a functional error instead
    /// of a technical one.
    /// </summary>
    internal class XlsxFileException : Exception
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="XlsxFileException"/>-Klasse.
        /// </summary>
        /// <param name="nachricht">Die Nachricht des Excetions.</param>
        /// <param name="innereException">Die innere Exception.</param>
        public XlsxFileException(string nachricht, Exception innereException)
            : base(nachricht, innereException)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="XlsxFileException"/>-Klasse.
        /// </summary>
        /// <param name="nachricht">Die Nachricht des Excetions.</param>
        public XlsxFileException(string nachricht)
            : base(nachricht)
        {
        }
    }
}
