using System;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.IO.Xlsx {
	/// <summary>
	/// Ausnahme aufgrund von Problemen in der Xlsx-Datei.
	/// </summary>
	public class XlsxFileException : Exception {
		/// <summary>
		/// Keeps the original exception as the inner exception for diagnosis.
		/// </summary>
		public XlsxFileException(string nachricht, Exception innereException) : base(nachricht, innereException) {
		}

		public XlsxFileException(string nachricht) : base(nachricht) {
		}
	}
}
