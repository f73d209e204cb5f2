/*
 * Computes an effective annual rate of return for a plan of deposits and payouts. RechneRendite
 * lays all payments onto a month grid and negates it, so deposits count negative and payouts
 * positive, then passes the grid to rendite. rendite searches the annual rates from 0.1 % to 150 %
 * for the point where matHelpBerech, a present value with simple interest within each year,
 * becomes zero. RechneRendite rounds the resulting percentage to two decimals into
 * ErgebnisRendite. It sets null when no root exists, the rate lies outside 0 to 150, or anything
 * throws.
 */
using System;
using System.Linq;
using System.Diagnostics;

namespace SYRIVO.Net.BL.MatheFunktionen.Rendite
{
    public class BT_RenditeRechner
    {
        /// <summary>
        /// Any exception is caught and traced, and ErgebnisRendite is cleared to null, so a
        /// failure reads as no result.
        /// </summary>
        static public void RechneRendite(BT_RenditeDaten werte)
        {
            try
            {
                // die Gesamtlaufzeit des Angebots ermitteln (in Monaten)
                int max_sparphase = werte.EinzahlungsDauerJahr.GetValueOrDefault()*12 + werte.EinzahlungsDauerMonat.GetValueOrDefault();
                // Month offsets count from 0. max_sparphase is the number of deposit months,
                // min_auszahlung is the first payout month counted from 1, and max_auszahlung is
                // the number of payout months. For example, payouts after 10 years lasting 5 years
                // give 121 and 60, so l is 181.
                int min_auszahlung = werte.AuszahlungNachJahr.GetValueOrDefault()*12 + werte.AuszahlungNachMonat.GetValueOrDefault() + 1;
                int max_auszahlung = werte.AuszahlungsDauerJahr.GetValueOrDefault()*12 + werte.AuszahlungsDauerMonat.GetValueOrDefault(); 
                // wir gehen mal von einer Zahlung / Monat aus ...
                int l = Math.Max(max_sparphase, min_auszahlung + max_auszahlung);


                // Single payments dated beyond the regular schedule extend the grid to their
                // month, computed as year*12+month.
                if (werte.Einzahlungen != null)
                    l = Enumerable.Concat(
                             werte.Einzahlungen.Select(z => z.ZahlungsDatum.Item1.GetValueOrDefault()*12 + z.ZahlungsDatum.Item2.GetValueOrDefault()),
                             new[] { l }
                        ).Max();

                if (werte.Auszahlungen != null)
                    l = Enumerable.Concat(
                             werte.Auszahlungen.Select(z => z.ZahlungsDatum.Item1.GetValueOrDefault()*12 + z.ZahlungsDatum.Item2.GetValueOrDefault()),
                             new[] { l }
                        ).Max();



                // The l+1 slots cover months 0 through l inclusive.
                decimal[] summe = new decimal[l + 1];


                if (werte.EinzahlungsZahlweise == "einmalzahlung")
                {
                    summe[0] += werte.EinzahlungsHoehe.GetValueOrDefault();
                }
                else
                {
                    // Deposits fall every 12/z months, starting at month 0 and staying below
                    // max_sparphase. A quarterly plan with z 4 books months 0, 3, 6 and so on.
                    int z = BT_MatFkt.WandleInAnzahl(werte.EinzahlungsZahlweise);   // ermittelt wie oft pro jahr es gezahlt wird

                    for (int i = 0; i < max_sparphase; i += 12 / z)
                        summe[i] += werte.EinzahlungsHoehe.GetValueOrDefault();
                }


                if (werte.AuszahlungsZahlweise == "einmalzahlung")
                {
                    // A one-off payout lands on month min_auszahlung-1, which is year*12+month of
                    // AuszahlungNach. Periodic payouts below start from that same month.
                    summe[min_auszahlung-1] -= werte.AuszahlungsHoehe.GetValueOrDefault();
                }
                else
                {
                    int z = BT_MatFkt.WandleInAnzahl(werte.AuszahlungsZahlweise);   // ermittelt wie oft pro jahr es gezahlt wird

                    for (int i = 0; i < max_auszahlung; i += 12 / z)
                        summe[min_auszahlung + i-1] -= werte.AuszahlungsHoehe.GetValueOrDefault();
                }


                if (werte.Einzahlungen != null)
                    foreach (BT_Zahlung z in werte.Einzahlungen)
                    {
                        int monat = z.ZahlungsDatum.Item1.GetValueOrDefault() * 12 + z.ZahlungsDatum.Item2.GetValueOrDefault();
                        // ZahlungsBetrag.Value throws on a null amount, and the catch then reports
                        // no result.
                        summe[monat] += z.ZahlungsBetrag.Value;
                    }



                if (werte.Auszahlungen != null)
                    foreach (BT_Zahlung z in werte.Auszahlungen)
                    {
                        int monat = z.ZahlungsDatum.Item1.GetValueOrDefault() * 12 + z.ZahlungsDatum.Item2.GetValueOrDefault();
                        summe[monat] -= z.ZahlungsBetrag.Value;
                    }


                // summe is passed by ref, so the code below works on whatever array the call
                // leaves in summe.
                BT_MatFkt.RundeBeitragspol(ref summe);



                // A fixed grid of 901 months, indices 0 to 900. A longer summe throws during the
                // copy below and ends as a null result. The zero padding lets matHelpBerech read
                // up to laufzeit*12, past l.
                double[] zwerte = new double[901];

                int k;
                for (k = 0; k < 901; k++)
                    zwerte[k] = 0;

                for (k = 0; k < summe.Length; k++)
                    zwerte[k] = -1 * Convert.ToDouble(summe[k]);

                // Rounds l up to whole years. For example, l 181 gives 15, and since 180 < 181 the
                // result becomes 16.
                int laufzeit = l / 12;


                if (laufzeit*12 < l)
                    laufzeit++;


                double erg = rendite(zwerte, laufzeit, 12);
                // The 999.99 that rendite returns when there is no sign change lands here, as does
                // any negative rate.
                if (erg > 150.0 || erg < 0.0)
                {
                    werte.ErgebnisRendite = null;
                }
                else
                {
                    werte.ErgebnisRendite = Convert.ToDecimal(Math.Round(erg, 2));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                werte.ErgebnisRendite = null;
            }
        }



        /// <summary>
        /// Brent-style root search for matHelpBerech over the annual rate, starting from the
        /// bracket 0.001 to 1.5. It returns the root times 100, a percentage, or 999.99 when the
        /// values at both ends have the same sign.
        /// </summary>
        public static double rendite(double[] w, int laufzeit, int zahlweise)
        {
            int filter = 0;
            double matnst, punktA, punktB, punktC, diff1, diff2, diff3;
            double machepsphase, eps, part1, part2, part3, part4, part5, part6;
            double diff, newval;
            double rndite = 0;

            machepsphase = 5.960465E-08;
            part1 = 1;
            eps = 0.0000000001;
            punktA = 0.001;
            punktB = 1.5;
            matnst = punktA;
            diff1 = matHelpBerech(w, laufzeit, zahlweise, matnst);
            matnst = punktB;
            diff2 = matHelpBerech(w, laufzeit, zahlweise, matnst);

            if (diff1 * diff2 > 0)
            {
                rndite = 999.99;
            }
            else
            {
                punktC = punktA;
                diff3 = diff1;
                diff = punktB - punktA;
                newval = diff;
                do
                {
                    // punktB is the current best estimate, punktC the other end of the bracket and
                    // punktA the previous estimate. diff1, diff2 and diff3 hold the function
                    // values at A, B and C.
                    if (filter != 1)
                    {
                        // When B and C lie on the same side of the root, C is reset to A,
                        // restoring a bracket that contains the root.
                        if (diff2 * diff3 > 0)
                        {
                            punktC = punktA;
                            diff3 = diff1;
                            diff = punktB - punktA;
                            newval = diff;
                        }
                        // Swaps the points so that B always has the smaller absolute function
                        // value.
                        if (Math.Abs(diff3) < Math.Abs(diff2))
                        {
                            punktA = punktB;
                            punktB = punktC;
                            punktC = punktA;
                            diff1 = diff2;
                            diff2 = diff3;
                            diff3 = diff1;
                        }
                        // part1 is the stopping tolerance, a part relative to |punktB| plus a
                        // fixed absolute part. part2 is half the distance from B to C.
                        part1 = 2 * machepsphase * Math.Abs(punktB) + 0.5 * eps;
                        part2 = 0.5 * (punktC - punktB);
                        if (Math.Abs(part2) > part1 && diff2 != 0)
                        {
                            // Falls back to bisection when the previous step was below tolerance
                            // or the function value did not shrink. Otherwise it tries a secant
                            // step when A equals C, and inverse quadratic interpolation when they
                            // differ.
                            if (Math.Abs(newval) < part1 || (Math.Abs(diff1) <= Math.Abs(diff2)))
                            {
                                diff = part2;
                                newval = diff;
                            }
                            else
                            {
                                if (punktA == punktC)
                                {
                                    part3 = diff2 / diff1;
                                    part4 = 2 * part2 * part3;
                                    part5 = 1 - part3;
                                }
                                else
                                {
                                    part5 = diff1 / diff3;
                                    part6 = diff2 / diff3;
                                    part3 = diff2 / diff1;
                                    part4 = part3 * (2 * part2 * part5 * (part5 - part6) - (punktB - punktA) * (part6 - 1));
                                    part5 = (part5 - 1) * (part6 - 1) * (part3 - 1);
                                }
                                if (part4 > 0)
                                {
                                    part5 = -part5;
                                }
                                part4 = Math.Abs(part4);
                                // Rejects the interpolated step if it would leave the bracket or
                                // would not be shorter than half the step before last, and bisects
                                // instead.
                                if (2 * part4 >= 3 * part2 * part5 - Math.Abs(part1 * part5) || part4 >= Math.Abs(0.5 * newval * part5))
                                {
                                    diff = part2;
                                    newval = diff;
                                }
                                else
                                {
                                    newval = diff;
                                    diff = part4 / part5;
                                }
                            }
                            punktA = punktB;
                            diff1 = diff2;
                            // Steps at least the tolerance toward C, so the next evaluation always
                            // moves to a new rate.
                            if (Math.Abs(diff) <= part1)
                            {
                                punktB = punktB + Math.Abs(part1) * Math.Sign(part2);
                            }
                            else
                            {
                                punktB = punktB + diff;
                            }
                            matnst = punktB;
                            diff2 = matHelpBerech(w, laufzeit, zahlweise, matnst);
                        }
                        else
                        {
                            // Converged: the result is the last evaluated rate, expressed as a
                            // percentage.
                            rndite = matnst * 100;
                            filter = 1;
                        }
                    }
                } while (filter != 1 || diff2 * (diff3 / Math.Abs(diff3)) > 0);
            }
            return rndite;
        }



        /// <summary>
        /// Net present value at annual rate matnst. w[0] counts at time zero, and for zahlweise 12
        /// each w[m] with m ≥ 1 falls in year ceil(m/12). Within a year, slot j earns simple
        /// interest for (zahlweise-j)/zahlweise of a year to year end. The year total is then
        /// discounted by (1+matnst)^year. So month 1 gets the factor 1+11/12·r and month 12 gets 1.
        /// </summary>
        public static double matHelpBerech(double[] w, int laufzeit, int zahlweise, double matnst)
        {
            int zaehl, filter2, i, j;
            double zwsumme, vwsumme;

            zwsumme = 0;
            vwsumme = 0;

            for (zaehl = 1; zaehl <= laufzeit; zaehl++)
            {
                i = (zaehl - 1) * zahlweise + 1;
                filter2 = zahlweise - 1;
                for (j = 1; j <= zahlweise; j++)
                {
                    zwsumme = zwsumme + w[i] * (1 + Convert.ToDouble(filter2) / Convert.ToDouble(zahlweise) * matnst);
                    filter2 = filter2 - 1;
                    i = i + 1;
                }
                vwsumme = vwsumme + zwsumme / Math.Pow(matnst + 1, Convert.ToDouble(zaehl));
                zwsumme = 0;
            }
            vwsumme = vwsumme + w[0];

            return vwsumme;
        }
    }
}
