using System;
using System.Globalization;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
	/// <summary>
	/// ArgumentGuard server for simple parameter validations.
	/// </summary>
    public static class BT_ArgumentGuard
	{
		/// <summary>
		/// Überprüft ob der wert null ist
		/// </summary>
		/// <param name="wert">Wert, der zur Überprüfung verwendet werden soll</param>
		/// <param name="argumentName">Parametername, der im Fehlerfall übergeben werden soll</param>
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireNotNull(object wert, string argumentName)
		{
            // This throws an ArgumentNullException that carries only the parameter name.
            // DebuggerStepThrough keeps the debugger out of these helper methods.
            if (wert == null)
               throw new System.ArgumentNullException(argumentName);
		}

		/// <summary>
		/// Überprüft, ob der Wert null oder empty ist
		/// </summary>
		/// <param name="wert">Wert, der zur Überprüfung verwendet werden soll</param>
		/// <param name="argumentName">Parametername, der im Fehlerfall übergeben werden soll</param>
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireNotNullOrEmpty(string wert, string argumentName)
		{
            // An empty string is rejected just like null, and both throw an ArgumentException. A
            // string made only of whitespace passes the check.
            if (string.IsNullOrEmpty(wert))
				throw new System.ArgumentException("Der Wert darf nicht null oder empty sein", argumentName);
		}

		/// <summary>
		/// Legt fest, dass der Wert im angegebenen Wertebereich zwischen minimalem und maximalen Wert liegt
		/// </summary>
		/// <typeparam name="T">Vergleichbarer Parametertype (IComparable)</typeparam>
		/// <param name="wert">Wert, der zur Überprüfung verwendet werden soll</param>
		/// <param name="minWert">Minimaler Wert des Wertebereichs</param>
		/// <param name="maxWert">Maximaler Wert des Wertebereichs</param>
		/// <param name="argumentName">Parametername, der im Fehlerfall übergeben werden soll</param>
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireRange<T>(T wert, T minWert, T maxWert, string argumentName) where T : System.IComparable<T>
		{
            // Both limits are inclusive. For example, with a range of 1 to 10, both 1 and 10 pass,
            // and 0 or 11 throws an ArgumentOutOfRangeException. A wert that is a null reference
            // throws a NullReferenceException when CompareTo is called.
            if (wert.CompareTo(minWert) < 0 || wert.CompareTo(maxWert) > 0)
				throw new ArgumentOutOfRangeException(argumentName, wert, 
					String.Format(CultureInfo.CurrentCulture, "Wert muss zwischen {0} und {1}", minWert, maxWert));
		}

		/// <summary>
		/// Legt fest, dass der Wert größer als der angegebenen Minimalwert ist
		/// </summary>
		/// <typeparam name="T">Vergleichbarer Parametertype (IComparable)</typeparam>
		/// <param name="wert">Wert, der zur Überprüfung verwendet werden soll</param>
		/// <param name="minWert">Minimalwert</param>
		/// <param name="argumentName">Parametername, der im Fehlerfall übergeben werden soll</param>
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireMinValue<T>(T wert, T minWert, string argumentName) where T : System.IComparable<T>
		{
			// A value equal to minWert passes, even though the message says "größer".
			if (wert.CompareTo(minWert) < 0)
				throw new ArgumentOutOfRangeException(argumentName, wert,
					String.Format(CultureInfo.CurrentCulture, "Der Wert muss größer sein als {0}", minWert));
		}

		/// <summary>
		/// Legt fest, dass der Wert kleiner als der angegebenen Maximalwert ist
		/// </summary>
		/// <typeparam name="T">Vergleichbarer Parametertype (IComparable)</typeparam>
		/// <param name="wert">Wert, der zur Überprüfung verwendet werden soll</param>
		/// <param name="maxWert">Maximalwert</param>
		/// <param name="argumentName">Parametername, der im Fehlerfall übergeben werden soll</param>
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireMaxValue<T>(T wert, T maxWert, string argumentName) where T : System.IComparable<T>
		{
			// A value equal to maxWert passes, even though the message says "kleiner".
			if (wert.CompareTo(maxWert) > 0)
				throw new ArgumentOutOfRangeException(argumentName, wert, String.Format(CultureInfo.CurrentCulture, "Wert muss kleiner sein als {0}", maxWert));
		}

		/// <summary>
		/// Legt fest, dass der Boolesche Wert true ist
		/// </summary>
		/// <param name="condition">Überprüfungswert</param>
		/// <param name="exceptionMessage">Message, die in der InvalidOperationException sein soll</param>
        [System.Diagnostics.DebuggerStepThrough]
        public static void RequireValidCondition(bool condition, string exceptionMessage)
		{
			// Unlike the other checks, this throws an InvalidOperationException, not an argument
			// exception.
			if (!condition)
				throw new InvalidOperationException(exceptionMessage);
		}
	}
}
