/*
 * Converts CSV text to and from a nullable sex value. Reading tries the enum name first, then
 * German words or their first letter. Output uses the German words, and null or unlisted values
 * are written as empty text.
 */
using System;
using System.Globalization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Converter
{
	public class NullableBT_ST_GeschlechtKonvertierer : IKonvertierer<BT_ST_Geschlecht?>
	{
		public BT_ST_Geschlecht? TextZuFeld(string von)
		{
			BT_ST_Geschlecht geschlecht;
			if (Enum.TryParse(von, true, out geschlecht))
				return geschlecht;

			if (von != null)
			{
				// The one-letter prefix alone decides, so any text starting with m, such as
				// "maennlich", reads as male.
				if (von.StartsWith("männlich", true, CultureInfo.CurrentCulture) || von.StartsWith("m", true, CultureInfo.CurrentCulture))
					return BT_ST_Geschlecht.Maennlich_1;

				if (von.StartsWith("weiblich", true, CultureInfo.CurrentCulture) || von.StartsWith("w", true, CultureInfo.CurrentCulture))
					return BT_ST_Geschlecht.Weiblich_2;
			}

			return null;
		}

		public string FeldZuText(BT_ST_Geschlecht? von)
		{
			if (von != null)
				switch (von.Value)
				{
					case BT_ST_Geschlecht.Maennlich_1:
						return "männlich";

					case BT_ST_Geschlecht.Weiblich_2:
						return "weiblich";
				}

			return string.Empty;
		}
	}
}
