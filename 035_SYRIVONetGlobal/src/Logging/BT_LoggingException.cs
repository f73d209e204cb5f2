using System;

namespace SYRIVO.Net.Global.Logging
{
    /// <summary>
    /// Exceptionklasse Gehobenen um das Loggingverhalten zu streuen, so kann optional ein Fallback geschehen
    /// </summary>
	public class BT_LoggingException : Exception
	{
        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        /// <param name="_message">Fehlermeldung</param>
        /// <param name="_innerException">eigentliche Exception</param>
		public BT_LoggingException(String _message, Exception _innerException)
			: base(_message, _innerException)
		{
		}
	}
}
