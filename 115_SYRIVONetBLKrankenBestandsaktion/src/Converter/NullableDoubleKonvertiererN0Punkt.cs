/*
 * Reads doubles in the current culture and writes them rounded to whole numbers followed by a dot,
 * so 2.6 becomes "3.".
 */
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Converter
{
	internal class NullableDoubleKonvertiererN0Punkt : IKonvertierer<double?>
	{
		public double? TextZuFeld(string von)
		{
			double d;
			if (double.TryParse(von, out d))
				return d;

			return null;
		}

		public string FeldZuText(double? von)
		{
			if (von != null)
				return von.Value.ToString("N0") + ".";

			return string.Empty;
		}
	}
}
