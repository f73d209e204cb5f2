/*
 * Rounds the BUZ inclusion percentage to two decimals. For BUZ combinations it then clamps the
 * value between the tariff's percentage bounds and, optionally, the bounds that the yearly BU
 * pension sets relative to TempVersicherungssumme. RundenUndBegrenzen is the single entry point,
 * and it stores the flag in a field before rounding and clamping because BegrenzeBuz reads it from
 * there.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Basis
{
    /// <summary>
    /// Stellt eine Rechtsklasse für den 6 Einschleßer dar.
    /// </summary>
    internal class EinschlussProzentZvs
    {
        #region Attribute

        private bool _mitSummenbegernzungen;

        #endregion

        #region Properties

        public decimal ProzBuz { get; set; }

        #endregion

        #region internoe Methode

        /// <summary>
        /// Alle internen Methoden zusammengefasst in eine 
        /// </summary>
        public void RundenUndBegrenzen(Tarifproperties properties, IZvKombination kombo, bool mitSummenbegrenzungen = true)
        {
            _mitSummenbegernzungen = mitSummenbegrenzungen;


            Runden();
            Begrenzen(properties, kombo);
        }


        /// <summary>
        /// Alle Prozentsätze werden auf 2 Nachkommastellen gerundet.
        /// </summary>
        private void Runden()
        {
            ProzBuz = Math.Round(ProzBuz, 2);
        }

        /// <summary>
        /// Alle Einschlussprozentsätze werden zwischen die mitgelieferten Grenzen geklemmt
        /// </summary> 
        private void Begrenzen(Tarifproperties properties, IZvKombination kombo)
        {
            // Combinations without BUZ are only rounded.
            if (kombo.Buz)
            {
                BegrenzeBuz(properties);
            }
        }

        private void BegrenzeBuz(Tarifproperties properties)
        {
            var _tarifBegrenzungen = properties.Begrenzungen;


            ProzBuz = Math.Min(ProzBuz, _tarifBegrenzungen.RMaxProz);
            if (_mitSummenbegernzungen)
            {
                // This is the percentage of the sum that yields the maximum monthly pension over
                // twelve months. Subtracting 0.005 before rounding pulls the cap downward: a raw
                // 17.149 becomes 17.144 and rounds to 17.14 instead of 17.15. A
                // TempVersicherungssumme of zero makes decimal.Divide throw DivideByZeroException.
                var summe1 = decimal.Divide(100, properties.TempVersicherungssumme)*_tarifBegrenzungen.RMaxsum*12;

                summe1 = Math.Round(summe1 - 0.005m, 2);
                ProzBuz = Math.Min(ProzBuz, summe1);
            }
            ProzBuz = Math.Max(ProzBuz, _tarifBegrenzungen.RMinProz);
            if (_mitSummenbegernzungen)
            {
                decimal summe2 = decimal.Divide(100, properties.TempVersicherungssumme) * _tarifBegrenzungen.RMinsum * 12;
                // The minimum is rounded upward in the same way: a raw 2.341 becomes 2.3459999 and
                // rounds to 2.35.
                summe2 = Math.Round(summe2 + 0.0049999m, 2);

                // The minimum from RMinsum may lift the value above the sum-based cap, so RMaxProz
                // is applied again last and always holds.
                ProzBuz = Math.Max(ProzBuz, summe2);
                //Es gelten grundsätzlich die vorher gesetzen Begrenzungen
                ProzBuz = Math.Min(ProzBuz, _tarifBegrenzungen.RMaxProz);
            }
        }

        #endregion

    }
}
