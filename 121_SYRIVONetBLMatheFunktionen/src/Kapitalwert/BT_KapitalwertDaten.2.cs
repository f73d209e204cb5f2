/*
 * Carries the inputs and results of the present-value and end-value calculation done by
 * BT_KapitalwertRechner.RechneKapitalwert. Durations and start times come as year and month pairs
 * that the calculator combines as year*12+month. The Zahlweise strings are compared against
 * "keinezahlung" and "einmalzahlung", and any other value is passed to BT_MatFkt.WandleInAnzahl.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.MatheFunktionen.Effektivzins;

namespace SYRIVO.Net.BL.MatheFunktionen.Kapitalwert
{
    public class BT_KapitalwertDaten
    {
        #region "Eingabe"

        /// <summary>
        /// Yearly rate in percent; null or 0 makes the calculator set both results to null.
        /// </summary>
        public decimal? Zinssatz { get; set; }

        public string BerechnungsArt { get; set; }

        public string EinzahlungsZahlweise { get; set; }

        public int? EinzahlungsDauerJahr { get; set; }

        public int? EinzahlungsDauerMonat { get; set; }

        public decimal? EinzahlungsHoehe { get; set; }

        /// <summary>
        /// Each entry's ZahlungsDatum year and month become month index year*12+month; for
        /// Auszahlungen the index is year*12+month-1, with a missing month read as 1.
        /// </summary>
        public List<BT_Zahlung> Einzahlungen { get; set; }

        /// <summary>
        /// Together with AuszahlungNachMonat, this sets the month from which the regular or
        /// one-time payout is booked.
        /// </summary>
        public int? AuszahlungNachJahr { get; set; }

        public int? AuszahlungNachMonat { get; set; }

        public string AuszahlungsZahlweise { get; set; }

        public int? AuszahlungsDauerJahr { get; set; }

        public int? AuszahlungsDauerMonat { get; set; }

        public int? Berechnungsjahr { get; set; }

        public decimal? AuszahlungsHoehe { get; set; }

        public List<BT_Zahlung> Auszahlungen { get; set; }

        public int? SynergiewirkungPhotovoltaik { get; set; }

        public int? SynergiewirkungGetrennteAnlage { get; set; }

        public decimal? EndwertStorno { get; set; }

        #endregion

        #region "Ausgabe"

        /// <summary>
        /// Set by the calculator; a value below 0.001 in magnitude is reported as null.
        /// </summary>
        public decimal? ErgebnisBarwert { get; set; }

        public decimal? ErgebnisEndwert { get; set; }

        #endregion
    }
}
