/*
 * Accumulates totals across several balance rows: contributions, side costs, tax savings and
 * maturity payouts. The Add methods ignore null, and the first non-null value replaces a missing
 * total. The derived sums treat a missing total as 0. Beitragssumme and SummeNebenkosten change
 * only through their Add methods, while SteuerSpar can also be set directly.
 */
using System;

namespace SYRIVO.Net.BL.BavBasis.Bewertung
{
	public class BT_Zusammenfassung
	{
		public decimal? Pensionsrueckstellung { get; internal set; }

		public decimal? Beitragssumme { get; private set; }

		public decimal? SummeNebenkosten { get; private set; }

		public decimal? Aktivwert { get; internal set; }

		public decimal? SteuerSpar { get; set; }

		public decimal? Ablaufleistung { get; internal set; }

		public decimal SummeGewinnminderung
		{
			// Example: Pensionsrueckstellung 5000, contributions plus costs 3000 and Aktivwert
			// 2000 give 6000.
			get { return (Pensionsrueckstellung ?? 0.0m) + BeitragssummeUndNebenkosten - (Aktivwert ?? 0.0m); }
		}

		public decimal LiquiditaetGewinn
		{
			// Maturity payout plus tax savings, minus what was paid in for contributions and
			// costs.
			get { return (Ablaufleistung ?? 0.0m) + (SteuerSpar ?? 0.0m) - BeitragssummeUndNebenkosten; }
		}

		public decimal BeitragssummeUndNebenkosten
		{
			get { return (Beitragssumme ?? 0.0m) + (SummeNebenkosten ?? 0.0m); }
		}

		internal void AddNebenkosten(decimal? nebenkosten)
		{
			if (nebenkosten.HasValue)
			{
				if (SummeNebenkosten.HasValue)
				{
					SummeNebenkosten = SummeNebenkosten + nebenkosten;
				}
				else
				{
					SummeNebenkosten = nebenkosten;
				}
			}
		}

		internal void AddBeitragssumme(decimal? beitrag)
		{
			if (beitrag.HasValue)
			{
				if (Beitragssumme.HasValue)
				{
					Beitragssumme = Beitragssumme + beitrag;
				}
				else
				{
					Beitragssumme = beitrag;
				}
			}
		}

		internal void AddSteuerersparnis(decimal? steuerSpar)
		{
			if (steuerSpar.HasValue)
			{
				if (SteuerSpar.HasValue)
				{
					SteuerSpar = SteuerSpar + steuerSpar;
				}
				else
				{
					SteuerSpar = steuerSpar;
				}
			}
		}

		internal void AddAblauf(decimal? ablauf)
		{
			if (ablauf.HasValue)
			{
				// Rounds to tens, with halves going up in magnitude before adding. Example: 1234.5
				// becomes 1230, and 1235 becomes 1240.
				ablauf = Math.Round(ablauf.Value * 0.1M, MidpointRounding.AwayFromZero) * 10;
				if (Ablaufleistung.HasValue)
				{
					Ablaufleistung = Ablaufleistung + ablauf;
				}
				else
				{
					Ablaufleistung = ablauf;
				}
			}
		}
	}
}
