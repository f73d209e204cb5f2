using System;

namespace SYRIVO.Net.Global
{
	///<summary>
	/// Erweiterungsklasse für das Integer
	///</summary>
	public static class IntErweiterung
	{
		///<summary>
		/// Anzahl der Dezimalstellen.
		///</summary>
		public static int GetDigitCount(this int number)
		{
			// Log10(0) is negative infinity, so zero is handled separately.
			if (number == 0)
				return 1;
			// E.g. -345 gives floor(log10 345)+1 = floor(2.54)+1 = 3. int.MinValue makes Math.Abs
			// throw OverflowException.
			return Convert.ToInt32(Math.Floor(Math.Log10(Math.Abs(number)) + 1));
		}
	}
}
