/*
 * Carries the inputs and the result of a rate-of-return calculation: payment frequency, duration
 * and amount for pay-ins and for pay-outs, plus the computed rate. The scalar values are nullable,
 * so an unset value stays null.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.BL.MatheFunktionen.Rendite
{
    public class BT_RenditeDaten
    {
        #region Für Popup 

        public string EinzahlungsZahlweise { get; set; }
        public int? EinzahlungsDauerJahr { get; set; }
        public int? EinzahlungsDauerMonat { get; set; }
        public decimal? EinzahlungsHoehe { get; set; }
        public string AuszahlungsZahlweise { get; set; }
        public int? AuszahlungNachJahr { get; set; }
        public int? AuszahlungNachMonat { get; set; }
        public int? AuszahlungsDauerJahr { get; set; }
        public int? AuszahlungsDauerMonat { get; set; }
        public decimal? AuszahlungsHoehe { get; set; }
        public decimal? ErgebnisRendite { get; set; }

        #endregion

        /// <summary>
        /// These are public fields, not properties, and neither list has an initializer, so both
        /// stay null until a caller assigns them.
        /// </summary>
        public List<BT_Zahlung> Einzahlungen;
        public List<BT_Zahlung> Auszahlungen;
    }
}
