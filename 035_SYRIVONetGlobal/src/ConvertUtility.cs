using System;
using System.Globalization;

namespace SYRIVO.Net.Global
{
	/// <summary>
	/// Kopie der Konvertierfunktion aus dem Patternshared-Projekt, da CalneDex-Global nicht von der WPF-DLL abhängigkeiten soll 
	/// Stellt Konvertierfunktionen zu Verfügung
	/// </summary>
	public static class ConvertUtility
	{
		/// <summary>
		/// Wandelt einen String in den übergebenen Typ um
		/// </summary>
		/// <typeparam name="TValue">Typ auf den konvertiert werden soll</typeparam>
		public static bool TryConvertValue<TValue>(out TValue result, string value)
		{
			// Only FormatException maps to false; null input, overflow and unsupported types still
			// throw.
			try
			{
				result = ConvertValue<TValue>(value);
				
				return true;
			}
			catch(FormatException)
			{
				result = default(TValue);
				
				return false;
			}
		}
		/// <summary>
		/// Wandelt einen String in den übergebenen Typ um
		/// </summary>
		/// <typeparam name="TValue">Typ auf den konvertiert werden soll</typeparam>
		public static TValue ConvertValue<TValue>(string value)
		{
			Type typValue = typeof (TValue);

			if(typValue == typeof (string))
			{
				// Returned unchanged, including null.
				return (TValue) (object) value;
			}
			
			if (typValue == typeof (Uri))
			{
				return (TValue) (object) new Uri(value);
			}
			
			// For nullable targets the parsed value is boxed and unboxed to T?, so an empty string
			// still fails parsing rather than yielding null.
			if(typValue == typeof (bool) || typValue == typeof (bool?))
			{
				return (TValue) (object) bool.Parse(value);
			}
			
			if (typValue == typeof (DateTime) || typValue == typeof (DateTime?))
			{
				return (TValue) (object) DateTime.Parse(value, CultureInfo.InvariantCulture);
			}
			
			if (typValue == typeof(TimeSpan) || typValue == typeof(TimeSpan?))
			{
			    // "c" is the invariant constant format, e.g. "1.02:03:04" is 1 day 2 h 3 min 4 s.
			    return (TValue) (object) TimeSpan.ParseExact(value, @"c", null);
			}

			if(typValue == typeof(byte[]))
			{
				return (TValue) (object) Convert.FromBase64String(value);
			}
			
			if(typValue == typeof (byte) || typValue == typeof (byte?))
			{
				return (TValue) (object) byte.Parse(value, CultureInfo.InvariantCulture);
			}
			
			if(typValue == typeof (decimal) || typValue == typeof (decimal?))
			{
				// Invariant culture means "." is the decimal separator; "1,5" is not read as 1.5.
				return (TValue) (object) decimal.Parse(value, CultureInfo.InvariantCulture);
			}
			
			if (typValue == typeof (short) || typValue == typeof (short?))
			{
				return (TValue) (object) short.Parse(value, CultureInfo.InvariantCulture);
			}
			
			if (typValue == typeof (int) || typValue == typeof (int?))
			{
				return (TValue) (object) int.Parse(value, CultureInfo.InvariantCulture);
			}
			
			if (typValue == typeof (float) || typValue == typeof (float?))
			{
				return (TValue) (object) float.Parse(value, CultureInfo.InvariantCulture);
			}
			if (typValue == typeof (double) || typValue == typeof (double?))
			{
				return (TValue) (object) double.Parse(value, CultureInfo.InvariantCulture);
			}
			if (typValue == typeof (Guid) || typValue == typeof (Guid?))
			{
				return (TValue) (object) Guid.Parse(value);
			}
			
			throw new NotSupportedException(
				string.Format(@"Die Konvertierung ist nicht möglich, da der Rückgabetype {0} nicht unterstützt wird!", typValue.Name)
			);
		}
	}
}
