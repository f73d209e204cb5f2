/*
 * Reads decimals in the current culture and writes them with two decimals and group separators;
 * null and zero are both written as empty text.
 */
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Converter
{
	internal class NullableDecimalKonvertierer : IKonvertierer<decimal?>
	{
		public decimal? TextZuFeld(string von)
		{
			decimal d;
			if (decimal.TryParse(von, out d))
				return d;

			return null;
		}

		public string FeldZuText(decimal? von)
		{
			if (von != null && von.Value != 0)
				return von.Value.ToString("N2");

			return string.Empty;
		}
	}
}
