/*
 * Reads integers that may contain the current culture's group separators and writes them with
 * separators; zero and null are both written as empty text.
 */
using System.Globalization;
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Converter
{
	internal class NullableIntKonvertierer : IKonvertierer<int?>
	{
		public int? TextZuFeld(string von)
		{
			int d;
			// AllowThousands lets "1,234" read as 1234 in en-US, which matches the N0 output
			// written by FeldZuText.
			if (int.TryParse(von, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d))
				return d;

			return null;
		}

		public string FeldZuText(int? von)
		{
			if (von != null && von.Value != 0)
				return von.Value.ToString("N0");

			return string.Empty;
		}
	}
}
