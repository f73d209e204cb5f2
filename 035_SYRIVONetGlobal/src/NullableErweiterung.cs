using System;

namespace SYRIVO.Net.Global
{
	///<summary>
	/// Erweiterungsklasse für Nullable-Werte (z. B. Geburtsdatum oder Geschlecht einer Person)
	///</summary>
	public static class NullableErweiterung
	{
		///<summary>
		/// true, wenn kein Wert gesetzt ist.
		///</summary>
		public static bool IsNotSet<T>(this T? _wert) where T : struct
		{
			return !_wert.HasValue;
		}
	}
}
