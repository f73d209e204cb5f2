/*
 * Computes an annuity's end value or present value in place on a BT_RentenrechnungDaten, using a
 * per-period interest factor derived from the annual rate. With a given payment ("Rente") it
 * compounds to an end value and discounts that for the present value. With a given capital
 * ("Kapital") it inverts the same formula to get the payment. Any exception is caught, so callers
 * see failure only as null results.
 */
using System;
using System.Diagnostics;
using SYRIVO.Net.BL.MatheFunktionen.Rendite;

namespace SYRIVO.Net.BL.MatheFunktionen.Rentenrechnung
{
    public static class BT_RentenrechnungRechner
    {
        public static void RechneRente(BT_RentenrechnungDaten werte)
        {
            try
            {
                int perioden = werte.Rentenperiode.WandleInAnzahl();
                // The per-period factor is q = (1 + rate/100)^(1/perioden), which compounds back
                // to the annual rate. For example, 6 % with perioden 12 gives q ≈ 1.004868. The
                // calculation goes through double, so q has only double precision.
                decimal zinsFaktor2 = (decimal)Math.Pow((double)(1 + werte.ZinssatzRentenrechnung / 100), (double)1 / perioden);

                switch (werte.VorgabeRentenrechnung)
                {
                    case "Rente":
                        // Annuity-due end value R·q·(q^n − 1)/(q − 1), with n = years × perioden.
                        // A rate of 0 makes q − 1 zero, so the division throws and control goes to
                        // the catch.
                        werte.ErgebnisEndwertRentenrechnung = (werte.Vorgabewert * zinsFaktor2 * (BT_MatFkt.Pow(zinsFaktor2, werte.LaufzeitRentenrechnung * perioden) - 1)) / (zinsFaktor2 - 1);

                        // Payments at period end earn one period less interest, so dividing by q
                        // gives the ordinary-annuity value.
                        if (werte.ArtDerRente == "AuswahleintragNachschuessig")
                            werte.ErgebnisEndwertRentenrechnung = werte.ErgebnisEndwertRentenrechnung / zinsFaktor2;

                        if (werte.ArtDerBerechnung == "Endwert")
                        {
                            werte.ErgebnisEndwertRentenrechnung = Math.Round(werte.ErgebnisEndwertRentenrechnung ?? 0, 2);
                            return;
                        }

                        if (werte.ArtDerBerechnung == "Barwert")
                            werte.ErgebnisBarwertRentenrechnung = Math.Round((werte.ErgebnisEndwertRentenrechnung ?? 0) / BT_MatFkt.Pow(zinsFaktor2, werte.LaufzeitRentenrechnung * perioden), 2);
                        break;
                    case "Kapital":
                        // Gives the payment whose annuity-due end value equals the given capital.
                        werte.ErgebnisEndwertRentenrechnung = werte.Vorgabewert / zinsFaktor2 / (BT_MatFkt.Pow(zinsFaktor2, werte.LaufzeitRentenrechnung * perioden) - 1) * (zinsFaktor2 - 1);

                        if (werte.ArtDerRente == "AuswahleintragVorschuessig" && werte.ArtDerBerechnung == "Endwert")
                        {
                            werte.ErgebnisEndwertRentenrechnung = Math.Round((decimal)werte.ErgebnisEndwertRentenrechnung, 2);
                            // After rounding to 2 places only 0.00 is below 0.001, so a payment
                            // that rounds to zero becomes null and is reported as not computable.
                            if (Math.Abs((decimal) werte.ErgebnisEndwertRentenrechnung) < 0.1m / 100)
                                werte.ErgebnisEndwertRentenrechnung = null;
                        }

                        if (werte.ArtDerRente == "AuswahleintragNachschuessig")
                        {
                            werte.ErgebnisEndwertRentenrechnung = werte.ErgebnisEndwertRentenrechnung*zinsFaktor2;
                            werte.ErgebnisEndwertRentenrechnung = Math.Round(werte.ErgebnisEndwertRentenrechnung ?? 0, 2);
                            if (Math.Abs((decimal)werte.ErgebnisEndwertRentenrechnung) < 0.1m / 100)
                                werte.ErgebnisEndwertRentenrechnung = null;
                        }

                        if (werte.ArtDerBerechnung == "Barwert")
                        {
                            werte.ErgebnisBarwertRentenrechnung = Math.Round((decimal)werte.ErgebnisEndwertRentenrechnung * BT_MatFkt.Pow(zinsFaktor2, werte.LaufzeitRentenrechnung * perioden), 2);
                            if (Math.Abs((decimal)werte.ErgebnisBarwertRentenrechnung) < 0.1m / 100)
                                werte.ErgebnisBarwertRentenrechnung = null;
                        }

                        break;
                }

                
            }
            catch (Exception ex)
            {
                // Any failure clears the results to null, which the screen reports as not
                // computable.
                werte.ErgebnisEndwertRentenrechnung = null;
                werte.ErgebnisBarwertRentenrechnung = null;
                Trace.WriteLine(ex.ToString());
            }
           
          
        }
    }
}
