/*
 * Computes one compound-interest result in place on the passed data, either the end value or the
 * present value depending on ZielDerBerechnung. The "AuswahleintragVorschuessig" type uses a
 * separate discount-based formula. Results are rounded to two places, and a result near zero or
 * any failure becomes null.
 */
using System;

namespace SYRIVO.Net.BL.MatheFunktionen.Zinsrechnung
{
    public static class BT_ZinsrechnungRechner
    {
        public static void RechneZinsen(BT_ZinsrechnungDaten werte)
        {
            try
            {
                // A missing rate counts as 0; a rate of 5 becomes 0.05.
                decimal ZinssatzDezimal = (werte.ZinssatzZinsrechnung ?? 0) / 100;

                if (werte.ArtDerVerzinsung == "AuswahleintragVorschuessig")
                {
                    // End value is K / (1 - i)^n; for K=1000, i=0.05, n=2: 1000 / 0.9025 =
                    // 1108.03. The present value multiplies instead. The tiny addend pushes exact
                    // midpoints upward before Math.Round, which otherwise rounds them to even.
                    if (werte.ZielDerBerechnung == "Endwert")
                    { werte.ErgebnisEndwert = Math.Round((werte.Kapital ?? 0) / (BT_MatFkt.Pow(1 - ZinssatzDezimal, werte.LaufzeitZinsrechnung ?? 0)) + 0.00001M, 2); }
                    else
                    { werte.ErgebnisBarwert = Math.Round((werte.Kapital ?? 0) * (BT_MatFkt.Pow(1 - ZinssatzDezimal, werte.LaufzeitZinsrechnung ?? 0)) + 0.00001M, 2); }
                }
                else
                {
                    // End value is K * (1 + i)^n, so 1000 at 5% for 2 years gives 1102.50; the
                    // present value divides instead, so 1000 / 1.1025 gives 907.03.
                    if (werte.ZielDerBerechnung == "Endwert")
                    { werte.ErgebnisEndwert = Math.Round((werte.Kapital ?? 0) * (BT_MatFkt.Pow(1 + ZinssatzDezimal, werte.LaufzeitZinsrechnung ?? 0)) + 0.00001M, 2); }
                    else
                    { werte.ErgebnisBarwert = Math.Round((werte.Kapital ?? 0) / (BT_MatFkt.Pow(1 + ZinssatzDezimal, werte.LaufzeitZinsrechnung ?? 0)) + 0.00001M, 2); }
                }

                // Results with magnitude below 0.001, for example from a capital of 0, become
                // null; the result that was not computed keeps its incoming value.
                if (Math.Abs(werte.ErgebnisEndwert ?? 0) < 0.001M)
                { werte.ErgebnisEndwert = null; }
                if (Math.Abs(werte.ErgebnisBarwert ?? 0) < 0.001M)
                { werte.ErgebnisBarwert = null; }
            }
            catch (Exception ex)
            {
                // Any failure is traced and the requested result is cleared to null, so callers
                // must check it for null.
                System.Diagnostics.Trace.WriteLine(ex);
                // Guards the case where werte itself was null and caused the exception; other
                // failures, such as decimal overflow from a very large capital, clear only the
                // requested result.
                if (werte != null)
                {
                    if (werte.ZielDerBerechnung == "Endwert")
                    { werte.ErgebnisEndwert = null; }
                    else
                    { werte.ErgebnisBarwert = null; }
                }
            }

        }
    }
}
