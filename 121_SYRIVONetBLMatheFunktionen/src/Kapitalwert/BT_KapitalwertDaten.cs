/*
 * Carries the nullable inputs and results of a present-value calculation: rate, year, payment
 * mode, duration and amount for the deposit side and the payout side, plus the computed present
 * and end values. The two payment lists are public fields with no initializer, so they stay null
 * until a caller assigns them.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.BL.MatheFunktionen.Kapitalwert
{
	public class BT_KapitalwertDaten
	{
		public string BerechnungsArt { get; set; }

		public int? Berechnungsjahr { get; set; }

		public decimal? Zinssatz { get; set; }

		public string EinzahlungsZahlweise { get; set; }

		public int? EinzahlungsDauerJahr { get; set; }

		public int? EinzahlungsDauerMonat { get; set; }

		public decimal? EinzahlungsHoehe { get; set; }

		public List<BT_Zahlung> Einzahlungen;

		public string AuszahlungsZahlweise { get; set; }

		public int? AuszahlungNachJahr { get; set; }

		public int? AuszahlungNachMonat { get; set; }

		public int? AuszahlungsDauerJahr { get; set; }

		public int? AuszahlungsDauerMonat { get; set; }

		public decimal? AuszahlungsHoehe { get; set; }

		public List<BT_Zahlung> Auszahlungen;

		public decimal? ErgebnisBarwert { get; set; }

		public decimal? ErgebnisEndwert { get; set; }

	}

}
