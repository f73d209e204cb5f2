/*
 * Accumulates values into one-year buckets, each keyed by the bucket's closing date Termin.
 * AddWert either adds to an existing bucket or opens one aligned to a default date.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.SteuerRechner
{
	public class BT_TerminWert
	{
		internal static BT_TerminWert AddWert(List<BT_TerminWert> liste, System.DateTime termin, System.DateTime defaultTermin, decimal wert, decimal ?wertAG)
		{
			// A bucket covers the half-open year (Termin minus one year, Termin]. If several
			// match, the first is used.
			BT_TerminWert x = liste.FirstOrDefault(beitrag => beitrag.Termin.AddYears(-1) < termin && termin <= beitrag.Termin);

			if (x == null)
			{
				x = new BT_TerminWert() { Termin = defaultTermin, Wert = wert, WertAG = (wertAG != null ? (decimal)wertAG : 0) };
				// The default date is shifted by whole years until termin falls in its window. A
				// year-end default with termin in March two years later moves forward twice.
				while (x.Termin < termin)
				{
					x.Termin = x.Termin.AddYears(1);
				}

				while (termin <= x.Termin.AddYears(-1))
				{
					x.Termin = x.Termin.AddYears(-1);
				}

				liste.Add(x);
			}
			else
			{
				x.Wert = x.Wert + wert;
				// A null wertAG counts as 0.
				x.WertAG = x.WertAG + (wertAG != null ? (decimal)wertAG : 0);
			}

			return x;
		}

		public enum BT_Zeitraum
		{
			Kalenderjahr,
			MonatImKalenderjahr,
			Bilanzjahr,
			EinJahr,
		}

		public System.DateTime Termin { get; internal set; }
		public decimal Wert { get; internal set; }
		public decimal WertAG { get; internal set; }

		public void WertAufZehnerRunden()
		{
			// Decimal Math.Round rounds midpoints to even, so 125 becomes 120 and 135 becomes 140.
			// WertAG is not rounded.
			Wert = System.Math.Round(Wert / (decimal)10.0) * 10;
		}
	}
}
