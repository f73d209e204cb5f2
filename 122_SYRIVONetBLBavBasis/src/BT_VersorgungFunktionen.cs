/*
 * Computes the benefit amounts of one pension commitment: the base amount of each benefit kind,
 * and the amount after a number of yearly increases. The constructor reads the commitment's
 * old-age, invalidity and widow benefits once, and the base-amount helpers use these stored
 * objects, picking one only by the runtime type of the argument. GetZusagebetragImJahr turns a
 * calendar year into an increase count and hands it to GetZusagebetragNachSteigerung. That method
 * applies the increase kind and reports an overflow as an error message plus a null result.
 */
using SYRIVO.Net.DM.Zendelio.Leben;
using System;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BavBasis
{
	public class BT_VersorgungFunktionen
	{
		public BT_VersorgungFunktionen(BT_Zusage zusage)
		{ 
			this.Zusage = zusage;
			this.Altersversorgung = zusage.GetVersorgung<BT_AltersVersorgung>(false);
			this.Invalidenversorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>(false);
			this.Witwenversorgung = zusage.GetVersorgung<BT_WitwenVersorgung>(false);
		}

		public BT_Zusage Zusage {get; set;}

		/// <summary>
		/// Set once in the constructor and read by the private base-amount methods, whichever
		/// benefit object a caller passes in.
		/// </summary>
		private BT_AltersVersorgung Altersversorgung { get; set; }
		private BT_InvalidenVersorgung Invalidenversorgung { get; set; }
		private BT_WitwenVersorgung Witwenversorgung { get; set; }

		public int GetAnzahlSteigerungen(BT_Versorgung versorgung)
		{
			if (versorgung == null || versorgung.Steigerung == null)
			{
				return 0;
			}

			int anzahlSteigerungen = 0;
			// Counts up to the commitment's old-age benefit start; otherwise the fixed count is
			// used, and a missing count means no increases.
			if (versorgung.Steigerung.BisAltersleistungsbeginn == true)
			{
				anzahlSteigerungen = versorgung.GetAnzahlSteigerungenBisAltersLeistungsBeginn(Zusage.AltersleistungsBeginn);
			}
			else
			{
				anzahlSteigerungen = versorgung.Steigerung.Anzahl ?? 0;
			}

			return anzahlSteigerungen;
		}

		public decimal? GetSteigerungsbasis(BT_Versorgung versorgung)
		{
			// The argument is not used: the basis is always the old-age base amount.
			decimal? basis = GetGrundbetragAlter();

			return basis;
		}

		/// <summary>
		/// Gibt die Versorgungsleistung (vor Anrechnung!) für ein bestimmtes Jahr aus.
		/// </summary>
		public decimal? GetZusagebetragImJahr(BT_Versorgung versorgung, int jahr)
		{
			if (versorgung == null)
			{
				return null;
			}

			BT_Steigerung steigerung = versorgung.Steigerung;
			if (steigerung == null || !steigerung.Beginn_DateTime.HasValue)
			{   // Grundbetrag = Zusagebetrag
				return GetGrundbetrag(versorgung);
			}

			int startJahr = steigerung.Beginn_DateTime.Value.Year;
			int anzahlSteigerungen = GetAnzahlSteigerungen(versorgung);
			// The start year counts as the first increase, capped by the total. Example: start
			// 2020, year 2022 and 5 increases gives min(3, 5) = 3; year 2019 gives 0 and the base
			// amount.
			int anzahlJahreSeitStart = Math.Min(jahr - startJahr + 1, anzahlSteigerungen);
			if (anzahlJahreSeitStart <= 0)
			{
				return GetGrundbetrag(versorgung);
			}

			decimal? zusage = GetZusagebetragNachSteigerung(versorgung, anzahlJahreSeitStart);

			// A null result from an overflow is passed on as null, so callers do not take it
			// for a valid amount.
			return zusage;
		}

		public decimal? GetZusagebetragNachSteigerung(BT_Versorgung versorgung, int anzahlSteigerungen)
		{
			SYRIVO.Net.Global.Meldung.IBT_Meldung meldung;
			return GetZusagebetragNachSteigerung(versorgung, anzahlSteigerungen, out meldung);
		}

		public decimal? GetZusagebetragNachSteigerung(BT_Versorgung versorgung, int anzahlSteigerungen, out IBT_Meldung meldung)
		{
			int festeWerte = 100;

			meldung = null;
			decimal? grundbetrag = GetGrundbetrag(versorgung);
			// A missing base amount is treated as 0, so the result is never null except on
			// overflow.
			decimal zusagebetrag = (grundbetrag.HasValue ? grundbetrag.Value : 0);

			decimal ergebnis = zusagebetrag;
			BT_Steigerung steigerung = versorgung.Steigerung;
			if (steigerung != null)
			{
				try
				{
					if (steigerung.Art == BT_ST_SteigerungArt.SteigerungInEur)
					{   // Steigerungsbetrag
						// Linear increase by a fixed amount. Example: base 1000, value 50 and 3
						// increases gives 1150.
						ergebnis = zusagebetrag + (steigerung.Wert ?? 0) * anzahlSteigerungen;
					}
					else if (steigerung.Art == BT_ST_SteigerungArt.SteigerungInProzentAltersleistung)
					{
						// Linear increase by a percentage of the old-age base amount. Example:
						// old-age 1000 and value 2 gives 20 per increase; a null basis or value
						// gives 0.
						decimal steigerungsBetrag = ((GetSteigerungsbasis(versorgung) * steigerung.Wert) / festeWerte) ?? 0;
						ergebnis = zusagebetrag + steigerungsBetrag * anzahlSteigerungen;
					}
					else if (steigerung.Art == BT_ST_SteigerungArt.SteigerungInProzent)
					{   // Exponentielle Steigerung: z.B. 7,12% von Betrag jedes Jahr
						// Compound increase. Example: base 1000, 2% and 2 increases gives 1000 *
						// 1.0404 = 1040.40. Converting a very large double result to decimal
						// throws OverflowException, which is caught below.
						double exponent = (double)(1.0m + (steigerung.Wert ?? 0) / 100m);
						ergebnis = zusagebetrag * (decimal)Math.Pow(exponent, anzahlSteigerungen);
					}
				}
				catch (OverflowException)
				{
					meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der berechnete Wert ist zu hoch. Bitte prüfen Sie die Eingaben.");
					return null;
				}
			}

			// Unknown increase kinds leave the base amount unchanged; every non-null result is
			// rounded to cents.
			return Math.Round(ergebnis, 2);
		}

		/// <summary>
		/// Gibt den Grundbetrag einer Versorgung zurück.
		/// </summary>
		public decimal? GetGrundbetrag(BT_Versorgung versorgung)
		{
			if (versorgung is BT_InvalidenVersorgung)
			{
				return GetGrundbetragInvaliden();
			}

			if (versorgung is BT_WitwenVersorgung)
			{
				return GetGrundbetragWitwen();
			}

			if (versorgung is BT_AltersVersorgung)
			{
				return GetGrundbetragAlter();
			}

			throw new NotImplementedException("Diese Versorgungsart wird noch nicht unterstützt: " + versorgung.GetType());
		}

		private decimal? GetGrundbetragAlter()
		{
			return Altersversorgung.Betrag;
		}

		private decimal? GetGrundbetragInvaliden()
		{
			int festerProzent = 100;
			decimal? ergebnis = null;

			if (Invalidenversorgung != null)
			{
				if (Invalidenversorgung.Prozentsatz.HasValue == true)
				{
					decimal prozent = festerProzent;
					// Example: old-age 1000 at 60% gives 600.00. A null old-age amount makes the
					// product null, which is then rounded as 0.
					ergebnis = (Altersversorgung.Betrag * Invalidenversorgung.Prozentsatz) / prozent;
					ergebnis = Math.Round(ergebnis ?? 0, 2);
				}
				else
				{
					ergebnis = Invalidenversorgung.Betrag;
				}
			}

			return ergebnis;
		}

		private decimal? GetGrundbetragWitwen()
		{
			int festerProzent = 100;
			decimal? ergebnis = null;

			if (Witwenversorgung.Prozentsatz.HasValue == true)
			{   // Prozentsatz von Invalidenrente
				if (Invalidenversorgung != null)
				{
					decimal prozent = festerProzent;
					// Based on the invalidity base amount, not the old-age amount. Example: 60% of
					// 600 gives 360.00; with no invalidity benefit the result stays null.
					ergebnis = (GetGrundbetragInvaliden() * Witwenversorgung.Prozentsatz) / prozent;
					ergebnis = Math.Round(ergebnis ?? 0, 2);
				}
			}
			else
			{
				ergebnis = Witwenversorgung.Betrag;
			}

			return ergebnis;
		}
	}
}
