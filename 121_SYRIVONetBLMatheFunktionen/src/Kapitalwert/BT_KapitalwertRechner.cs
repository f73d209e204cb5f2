/*
 * Turns a monthly cash-flow schedule into a present value and, when a target year is given,
 * compounds that value forward to an end value. RechneKapitalwert places every deposit on one
 * month-indexed array as a positive amount and every payout as a negative amount. It then copies
 * that array into a 901-slot double array and passes it to barwert_alternativberechnung. That
 * method folds the months into years and discounts each year. Both results are written back onto
 * the passed BT_KapitalwertDaten.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.MatheFunktionen.Effektivzins;

namespace SYRIVO.Net.BL.MatheFunktionen.Kapitalwert
{
    public class BT_KapitalwertRechner
    {
        public static void RechneKapitalwert(BT_KapitalwertDaten werte)
        {
            #region Variablen als Daten sichern
            // Length of the regular deposit period in months; the regular deposit loop stops
            // before this index.
            int groesterBetragMonate = (werte.EinzahlungsDauerJahr ?? 0) * 12 + (werte.EinzahlungsDauerMonat ?? 0);
            // Month index at which the one-time payout or the regular payouts start.
            int einzahlungsstart = (werte.AuszahlungNachJahr ?? 0) * 12 + (werte.AuszahlungNachMonat ?? 0);
            int auszahlungsdauer = (werte.AuszahlungsDauerJahr ?? 0) * 12 + (werte.AuszahlungsDauerMonat ?? 0);

            int groesterBetrag;

            // The array must reach both ends; e.g. payouts after 2 years lasting 12 months give
            // 24+1+12=37, so 38 slots.
            groesterBetrag = Math.Max(groesterBetragMonate, (einzahlungsstart + 1) + auszahlungsdauer);

            int bis_jahr = (werte.Berechnungsjahr ?? 0) * 12 + 1;

            if (werte.Zinssatz == null || werte.Zinssatz == 0)
            {
                werte.ErgebnisBarwert = null;
                werte.ErgebnisEndwert = null;
                return;
            }
            #endregion

            #region Einzahlungsdelta
            // Each listed deposit can push the last index further; e.g. year 1, month 3 needs
            // index 15.
            if (werte.Einzahlungen != null)
                groesterBetrag =
                    (werte.Einzahlungen
                        .Select(z => (z.ZahlungsDatum.Item1 ?? 0)*12 + (z.ZahlungsDatum.Item2 ?? 0))
                    ).Concat(new[] {groesterBetrag}).Max();
            #endregion

            #region Auszahlungsdelta
            // Payout dates are shifted one month earlier, so year 1, month 3 maps to index 14.
            if (werte.Auszahlungen != null)
                groesterBetrag =
                    (werte.Auszahlungen
                        .Select(z => (z.ZahlungsDatum.Item1 ?? 0) * 12 + (z.ZahlungsDatum.Item2 ?? 1) - 1)
                    ).Concat(new[] { groesterBetrag }).Max();
            #endregion

            #region Barwert?
            if (werte.BerechnungsArt == "Barwert")
                bis_jahr = Math.Max(groesterBetrag + 1, 1);
            #endregion

            decimal[] betragsmonat = new decimal[groesterBetrag + 1];

            #region Einzahlungen verbuchen
            int einzahlungsschritt, i, i1;
            if (werte.EinzahlungsZahlweise != "keinezahlung")
            {
                if (werte.EinzahlungsZahlweise == "einmalzahlung")
                    betragsmonat[0] = (betragsmonat[0] + (werte.EinzahlungsHoehe ?? 0));
                else
                {
                    einzahlungsschritt = BT_MatFkt.WandleInAnzahl(werte.EinzahlungsZahlweise);
                    // The count from WandleInAnzahl is turned into a step of 12/count months; e.g.
                    // 4 gives months 0, 3, 6, 9 within a 12-month period.
                    for (i = 0; i < groesterBetragMonate; i += 12/einzahlungsschritt)
                        betragsmonat[i] = (betragsmonat[i] + (werte.EinzahlungsHoehe ?? 0));
                }
            }

            if (werte.Einzahlungen != null)
                foreach (BT_Zahlung z in werte.Einzahlungen)
                {
                    int i2 = (z.ZahlungsDatum.Item1 ?? 0)*12 + (z.ZahlungsDatum.Item2 ?? 0);
                    betragsmonat[i2] += z.ZahlungsBetrag ?? 0;
                }
            #endregion

            #region Auszahlungen verbuchen
            int auszahlungsschritt;
            if (werte.AuszahlungsZahlweise != "keinezahlung")
            {
                if (werte.AuszahlungsZahlweise == "einmalzahlung")
                    betragsmonat[einzahlungsstart] -= werte.AuszahlungsHoehe.Value;
                else
                {
                    auszahlungsschritt = BT_MatFkt.WandleInAnzahl(werte.AuszahlungsZahlweise);
                    for (i1 = einzahlungsstart; i1 < auszahlungsdauer + einzahlungsstart; i1 += 12/auszahlungsschritt)
                        betragsmonat[i1] -= werte.AuszahlungsHoehe.Value;
                }
            }

            if (werte.Auszahlungen != null)
                foreach (BT_Zahlung z in werte.Auszahlungen)
                {
                    int i3 = (z.ZahlungsDatum.Item1 ?? 0)*12 + (z.ZahlungsDatum.Item2 ?? 1) - 1;
                    betragsmonat[i3] -= z.ZahlungsBetrag ?? 0;
                }
            #endregion

            decimal[] betragspolinvers = new decimal[bis_jahr];

            for (int k = 0; k < Math.Min(betragsmonat.Length, betragspolinvers.Length); k++)
                betragspolinvers[k] = betragsmonat[k];
            BT_MatFkt.Reverse(ref betragspolinvers);

            // The schedule fills the front of this array and the rest stays zero, so betragsmonat
            // may hold at most 901 months.
            double[] betragspol = new double[901];

            #region Monatsbeträge übertragen
            for (int j1 = 0; j1 < 901; j1++)
               betragspol[j1] = 0;

            for (int j2 = 0; j2 < betragsmonat.Length;j2++)
               betragspol[j2] = Convert.ToDouble(betragsmonat[j2]);
            #endregion

            // With no target year given, the largest month index, rounded up to whole years, is
            // passed as the term.
            werte.ErgebnisBarwert = barwert_alternativberechnung((werte.Berechnungsjahr ?? (groesterBetrag + 11) / 12), 12,(double) ((double) (werte.Zinssatz ?? 0)), betragspol);

            // An end value is only computed for a positive target year and a non-zero present
            // value; it compounds once per year, e.g. 1000 at 5% for 2 years gives 1102.50.
            if ((werte.Berechnungsjahr ?? 0) > 0)
            {
                if (Math.Abs(werte.ErgebnisBarwert ?? 0) > 0)
                {
                    werte.ErgebnisEndwert = werte.ErgebnisBarwert;
                    for (int m = 0; m < (werte.Berechnungsjahr ?? 0); m++)
                        werte.ErgebnisEndwert = (werte.ErgebnisEndwert * Convert.ToDecimal(1.0 + ((double) (werte.Zinssatz ?? 0) /100.0)));
                }
            }
            // Values below 0.001 in magnitude are reported as null rather than as zero.
            if (Math.Abs(werte.ErgebnisBarwert ?? 0) < 0.001m)
                werte.ErgebnisBarwert = null;
            if (Math.Abs(werte.ErgebnisEndwert ?? 0) < 0.001m)
                werte.ErgebnisEndwert = null;
        }

        /// <summary>
        /// Computes the present value for laufzeit years, with unterjahr payments per year and zins
        /// in percent. Slot 0 of beitrpol is taken without interest or discount. Year n adds up
        /// beitrpol[(n-1)*unterjahr+1] to beitrpol[n*unterjahr], and each amount is charged simple
        /// interest for the rest of that year, so at 6% month 1 is multiplied by
        /// 1+0.06*11/12=1.055. The sum for year n is then discounted by (1+w)^-n.
        /// </summary>
        public static decimal barwert_alternativberechnung(int laufzeit, int unterjahr, double zins, double[] beitrpol)
        {
            int n = 0;
            int s = 0;

            double w = 0.0;
            double x = 0.0;
            double abz = 0.0;
            decimal barwert = 0;
            double dBarwert1 = 0;

            double[] hhBeitrpol;
            // Only 100 yearly slots exist, so laufzeit must stay below 100, and beitrpol needs at
            // least laufzeit*unterjahr+1 entries.
            hhBeitrpol = new double[100];

            w = zins / 100.0;
            x = 1.0 + w;
            abz = 1.0 / x;
            // A laufzeit of zero or less skips the whole calculation, so the method returns 0.
            if (laufzeit > 0)
            {
                for (n = 0; n <= laufzeit; n++)
                {
                    hhBeitrpol[n] = 0.0;
                }
                //berechnung der monatsbeiträge im jahr
                if (unterjahr > 1)
                {
                    hhBeitrpol[0] = beitrpol[0];
                    for (n = 1; n <= laufzeit; n++)
                    {
                        for (s = 1; s <= unterjahr; s++)
                        {
                            hhBeitrpol[n] = hhBeitrpol[n] + (beitrpol[((n - 1) * unterjahr) + s] * (1 + w * ((unterjahr - s) / (double)(unterjahr))));
                        }
                    }
                }
                else
                {
                    for (n = 0; n <= laufzeit; n++)
                    {
                        hhBeitrpol[n] = beitrpol[n];
                    }
                }
                for (n = 0; n <= laufzeit; n++)
                {
                    dBarwert1 = hhBeitrpol[n] * Math.Pow(abz,n);
                    barwert = barwert + Convert.ToDecimal(dBarwert1);
                }
                // Rounding happens only after all years are summed, so individual years are not
                // rounded.
                barwert = Math.Round(barwert, 2);                         // runden auf 2 Stellen
            }

            return barwert;
        }
    }
}
