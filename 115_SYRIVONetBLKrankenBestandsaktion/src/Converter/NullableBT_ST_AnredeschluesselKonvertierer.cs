/*
 * Converts between CSV text and a nullable salutation key for the IKonvertierer interface. Reading
 * first tries the enum member name case-insensitively, then falls back to prefix matches on German
 * salutation words. Writing maps each listed key back to its German word. Unmatched text reads as
 * null, and null or unlisted keys are written as empty text.
 */
using System;
using System.Globalization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.IO.Csv.Objecter.Converter;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Converter
{
	public class NullableBT_ST_AnredeschluesselKonvertierer : IKonvertierer<BT_ST_Anredeschluessel?>
	{
		public BT_ST_Anredeschluessel? TextZuFeld(string von)
		{
			BT_ST_Anredeschluessel anredeschluessel;
			if (Enum.TryParse(von, true, out anredeschluessel))
				return anredeschluessel;

			// Prefix matching ignores case in the current culture, so any text after the
			// salutation, such as a name, is ignored.
			if (von != null)
			{
				if (von.StartsWith("Fräulein", true, CultureInfo.CurrentCulture) || von.StartsWith("Fraeulein", true, CultureInfo.CurrentCulture))
					return BT_ST_Anredeschluessel.Fraeulein_5;

				// This check must stay before the plain "Herr" check, or "Herr und Frau Meier"
				// would match "Herr" and yield Herr_1.
				if (von.StartsWith("Herr und Frau", true, CultureInfo.CurrentCulture))
					return BT_ST_Anredeschluessel.HerrUndFrau_4;

				if (von.StartsWith("Firma", true, CultureInfo.CurrentCulture))
					return BT_ST_Anredeschluessel.Firma_3;

				if (von.StartsWith("Frau", true, CultureInfo.CurrentCulture))
					return BT_ST_Anredeschluessel.Frau_2;

				if (von.StartsWith("Herr", true, CultureInfo.CurrentCulture))
					return BT_ST_Anredeschluessel.Herr_1;

				if (von.StartsWith("ohne Anrede", true, CultureInfo.CurrentCulture))
					return BT_ST_Anredeschluessel.OhneAnrede_0;
			}

			return null;
		}

		public string FeldZuText(BT_ST_Anredeschluessel? von)
		{
			if (von != null)
				switch (von.Value)
				{
					case BT_ST_Anredeschluessel.Herr_1:
						return "Herr";

					case BT_ST_Anredeschluessel.Frau_2:
						return "Frau";

					case BT_ST_Anredeschluessel.Firma_3:
						return "Firma";

					case BT_ST_Anredeschluessel.HerrUndFrau_4:
						return "Herr und Frau";

					case BT_ST_Anredeschluessel.Fraeulein_5:
						return "Fräulein";

					case BT_ST_Anredeschluessel.OhneAnrede_0:
						return "ohne Anrede";
				}

			return string.Empty;
		}
	}
}
