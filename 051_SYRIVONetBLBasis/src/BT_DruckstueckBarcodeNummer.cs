using System;
using System.Reflection;
using System.Threading;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.Basis
{
    public class BT_DruckstueckBarcodeNummer
    {
        #region Konstanten

        /// <summary>
        /// Prefix placed before the tick count in every barcode number.
        /// </summary>
        private const string CalneDexCloudBarcodeKenner = "8888";
        
        #endregion Konstanten

        private static long letzteBarcodeTicks;

        /// <summary>
        /// Liefert die eindeutige Barcode-Nummer eines Druckstücks bezogen auf einen Zeitwert.
        /// </summary>
        public static string LiefereBarcodeNummerAusDateTime(DateTime dateTime)
        {
            try
            {
                // Ticks are 100-ns units, so two calls within the same tick give the same number;
                // for example 8888 followed by 638000000000000000.
                return CalneDexCloudBarcodeKenner + dateTime.Ticks.ToString();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Exceptions, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return string.Empty;
            }
        }

        /// <summary>
        /// Liefert die eindeutige Barcode-Nummer eines Druckstücks bezogen auf DateTime.Now.
        /// </summary>
        public static string LiefereBarcodeNummer()
        {
            try
            {
                // Uses local time, so a clock set back can repeat numbers from earlier runs.
                long ticks = DateTime.Now.Ticks;
                long letzte, neu;
                do
                {
                    letzte = Interlocked.Read(ref letzteBarcodeTicks);
                    neu = Math.Max(ticks, letzte + 1);
                }
                while (Interlocked.CompareExchange(ref letzteBarcodeTicks, neu, letzte) != letzte);
                return CalneDexCloudBarcodeKenner + neu.ToString();
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Exceptions, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return string.Empty;
            }
        }
        
    }
}
